using System.Collections;
using UnityEngine;

/// <summary>
/// The loading panel of the first launch: it shows for a moment, then the menu slides in.
/// </summary>
public class Loading : MonoBehaviour {
	public static Loading loadScript;
	public GameObject loadingObj;

	private void Awake() {
		loadScript = this;
	}

	public void ShowLoading(bool bShow) {
		loadingObj.SetActive(bShow);
		if (bShow) {
			StartCoroutine(HideLoading());
		}
	}

	IEnumerator HideLoading() {
		yield return new WaitForSeconds(2f);
		loadingObj.SetActive(false);
		Menu.menuScript.PlayShowAnimation();
	}
}
