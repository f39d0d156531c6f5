/*
 * Plays the store's equip and clip-purchase sounds through one audio source; Awake keeps the
 * instance in a static field that GameR.gameSoundRes reads.
 */
using UnityEngine;

/// <summary>
/// The store's sounds.
/// </summary>
public class GameSoundResR : MonoBehaviour {
	public static GameSoundResR gameSoundRes;
	public AudioSource audioSource;
	public AudioClip equipClip;
	public AudioClip buyBulletClip;

	private void Awake() {
		gameSoundRes = this;
	}

	public void PlayEquip() {
		audioSource.PlayOneShot(equipClip);
	}

	public void PlayBuyBullet() {
		audioSource.PlayOneShot(buyBulletClip);
	}
}
