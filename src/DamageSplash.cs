using UnityEngine;
using UnityEngine.UI;

public class DamageSplash : MonoBehaviour {

	public Image[] rf_imgs;

	/// <summary>
	/// On each enable, fades the images from full alpha toward 0.1 over 3 s, ignoring timeScale.
	/// The object is disabled at 2 s, before the fade ends.
	/// </summary>
	void OnEnable(){

		for (int i = 0; i < rf_imgs.Length; i++) {

			rf_imgs [i].GetComponent<Image> ().CrossFadeAlpha (1.0f, 0.0f, true);
			rf_imgs [i].GetComponent<Image> ().CrossFadeAlpha (0.1f, 3.0f, true);

		}

		Invoke ("DisableMe", 2.0f);

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void DisableMe(){

		gameObject.SetActive (false);

	}

}
