using UnityEngine;

/// <summary>
/// On every button: a click keeps the button's name, then NGUI sends the panel's response
/// method, which reads it.
/// </summary>
public class BtnClick : MonoBehaviour {
	public static string btnname;

	public void OnClick() {
		btnname = gameObject.name;
	}
}
