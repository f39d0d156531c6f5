using UnityEngine;

/// <summary>
/// A message on its own panel, hidden again after a moment.
/// </summary>
public class ShowMessage : MonoBehaviour {
	public static ShowMessage msg;
	public GameObject msgObj;
	public UILabel msgLabel;
	float hideTime;

	private void Awake() {
		msg = this;
	}

	public void showMsg(string text) {
		msgLabel.text = text;
		msgObj.SetActive(true);
		hideTime = Time.time + 2f;
	}

	void Update() {
		if (msgObj.activeSelf && Time.time >= hideTime) {
			msgObj.SetActive(false);
		}
	}
}
