using System.Collections;
using UnityEngine;

/// <summary>
/// A message on its own panel, hidden again after a moment.
/// </summary>
public class ShowMessage : MonoBehaviour {
	public static ShowMessage msg;
	public GameObject msgObj;
	public UILabel msgLabel;

	private void Awake() {
		msg = this;
	}

	public void showMsg(string text) {
		msgLabel.text = text;
		msgObj.SetActive(true);
		StartCoroutine(HideMsg());
	}

	IEnumerator HideMsg() {
		yield return new WaitForSeconds(2f);
		msgObj.SetActive(false);
	}
}
