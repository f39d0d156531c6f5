using UnityEngine;

/// <summary>
/// Holds the completion flags of the sliding screens: a flag is false while its screen slides
/// and true once the slide ends, so every show and hide waits for the others.
/// </summary>
public class UIManager : MonoBehaviour {
	public static UIManager Instance;
	public bool storeComplete = true;
	public bool weaponComplete = true;
	public bool mapComplete = true;
	public bool setComplete = true;
	public bool defneseComplete = true;
	public bool shopComplete = true;
	public bool menuComplete = true;
	public bool levelComplete = true;

	private void Awake() {
		Instance = this;
	}
}
