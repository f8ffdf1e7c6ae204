using UnityEngine;
using UnityEngine.UI;

public class Splash_settings1 : MonoBehaviour {

	public AudioClip ref_audio;

	public Image ref_inmg;
	public AudioSource ref_source;
	// Use this for initialization
	void Start () {
		Invoke ("play_sound", 0.5f);
	}

	void play_sound(){
		
	
		ref_source.PlayOneShot (ref_audio);
			
	}

		
	
	// Update is called once per frame
	void Update () {

		// Fill grows 0.006 per frame, so speed depends on frame rate. From zero, reaching 0.8
		// takes 134 frames.
		if (ref_inmg.fillAmount >= 0.8f) {

			
			Application.LoadLevel("Main_MenuS 1");

		} else {
			
			ref_inmg.fillAmount +=  0.006f;
			
		}
	}
}
