/*
 * Holds one audio source for menu music and one for one-shot effects, and registers itself with
 * Game_Controller at Start so other scripts reach it there. Every play call first asks Constants,
 * which sits on the same Game_Controller, whether that kind of sound is on.
 */
using UnityEngine;

/// <summary>
/// Plays the menu music and the game's sounds, each only while Constants has it switched on.
/// </summary>
public class Sound_Controller : MonoBehaviour {

	public AudioSource ref_AudioSourceBG;
	public AudioSource ref_AudioSourceFX;

	public AudioClip ref_buttonClip;
	public AudioClip ref_levelCompleteClip;
	public AudioClip ref_whistleClip;
	public AudioClip ref_musicClip;

	void Start () {
		Singleton<Game_Controller>.Instance.ref_soundController = this;
	}

	public void _BtnSound () {
		playSound (ref_buttonClip);
	}

	public void playGameComplete () {
		playSound (ref_levelCompleteClip);
	}

	public void play_whistle_fishes () {
		playSound (ref_whistleClip);
	}

	void playSound (AudioClip clip) {
		if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status ()) {
			ref_AudioSourceFX.PlayOneShot (clip);
		}
	}

	public void Play_backGroundMusic () {
		// Constants._Set_Music_Status calls this after each change, so turning music off stops the
		// BG source at once, and turning it on starts the source if it is idle.
		if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status ()) {
			ref_AudioSourceBG.clip = ref_musicClip;
			if (!ref_AudioSourceBG.isPlaying) {
				ref_AudioSourceBG.Play ();
			}
		} else {
			ref_AudioSourceBG.Stop ();
		}
	}
}
