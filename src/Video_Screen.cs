/*
 * Grants a reward for watching a video. When the dialog is enabled it tries to play a rewarded
 * video; if one was started it adds 100 gold and shows a success message, and otherwise it shows a
 * failure message. BACK closes the dialog after the click sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Video_Screen : MonoBehaviour {

	public Text heading_Dialouge;
	public Text description_Dialouge;
	void OnEnable () {
		if (Video_Status ()) {

			heading_Dialouge.text = "Congrats";
			description_Dialouge.text = "100 Coins Rewarded Succesfully!";

			// Gold is added inside OnEnable as soon as Video_Status returns true.
			Singleton<Game_Controller>.Instance.ref_Store_Inventory.Set_Total_Gold (100);
		} else {
			heading_Dialouge.text = "Failed";
			description_Dialouge.text = "Video Is Not Available Please Try Again Later Thanks!";
		}
	}
	void Start () {
	
	}
	public bool Video_Status () {

		// Unity Ads is checked first, and the Admob rewarded video is checked only when that is
		// not ready. Either way, the Admob script plays the video.
		if (Advertisement.IsReady ("rewardedVideo") || GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().rewardBasedVideo.IsLoaded ()) {
			GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().show_custom_Video ();
			return true;
		} else {
			return false;
		}
	}

	public void ButtonClicked (string name) {
		StartCoroutine (butttonClick (name));
	}

	IEnumerator butttonClick (string name) {
		
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		yield return new WaitForSeconds (0.1f);
		
		switch (name) {
			
		case ("BACK"):
			gameObject.SetActive (false);
			break;
		}
	}
}
