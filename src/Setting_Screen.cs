/*
 * Drives a settings panel. It shows the stored sensitivity on a slider and writes slider changes
 * back through Game_Controller's ref_Constants. It sets the sound and music buttons to the on or
 * off sprite from their stored status. An Admob banner is shown while the panel is enabled and
 * hidden when it is disabled or closed. Button presses go through a coroutine that plays the click
 * sound and waits 0.1 seconds before acting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Setting_Screen : MonoBehaviour {

	public GameObject Sound_btn;
	public GameObject Music_btn;
	public Sprite OnSprite;
	public Sprite OffSprite;

	public Slider sensitivity_Slider;
	bool enable;

	void OnEnable(){

		// The value is loaded each time the panel opens, so the slider reflects changes made while
		// the panel was hidden.
		sensitivity_Slider.value = Singleton<Game_Controller>.Instance.ref_Constants._Get_Sensitivity_Bar ();

		// The banner is shown only if bannerView is non-null after RequestBanner returns.
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
		if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView!=null) {
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Show();
		}

	}
	void OnDisable(){
		if (GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView != null) {
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
		}
	}

	void Start () {
		// Sets both button sprites once at startup so they match the stored statuses before any
		// click.
		ChangeSprite ();
	
	}
	
	public void Set_Sensitivity () {
	
		// Stores the slider's current value as it stands, with no clamping beyond the slider's own
		// range.
		Singleton<Game_Controller>.Instance.ref_Constants._Set_Sensitivity_Bar (sensitivity_Slider.value);

	}

	//ButtonsClicked
	public void ButtonClicked (string name) {
	
		Debug.Log ("name is " + name);
		StartCoroutine (butttonClick (name));
	}

	IEnumerator butttonClick (string name) {
		
		// The click sound plays first and the action follows 0.1 seconds later, so the sound
		// starts before the panel can be deactivated.
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		yield return new WaitForSeconds (0.1f);
		
		switch (name) {
			
		case ("OK"):
			
			if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView!=null) {
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
			}
			
			// Deactivating the panel also runs OnDisable, which hides the banner again.
			gameObject.SetActive(false);
			break;
		case ("Sound"):
			// Passes 1 to the setter when the getter reports true and 0 otherwise, then redraws
			// both sprites from the stored result.
			if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status ()) {
				Singleton<Game_Controller>.Instance.ref_Constants._Set_Sound_Status (1);
			} else {
				Singleton<Game_Controller>.Instance.ref_Constants._Set_Sound_Status (0);
			}
			ChangeSprite ();
			break;

		case ("Music"):
			if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status ()) {
				Singleton<Game_Controller>.Instance.ref_Constants._Set_Music_Status (1);
			} else {
				Singleton<Game_Controller>.Instance.ref_Constants._Set_Music_Status (0);
			}
			ChangeSprite ();
			break;
		}
	}

	/// <summary>
	/// Music and sound buttons share the same pair of sprites, and each picks its sprite from its
	/// own stored status.
	/// </summary>
	void ChangeSprite () {
		if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status ()) {
			Music_btn.GetComponent<Image> ().sprite = OnSprite;
		} else {
			Music_btn.GetComponent<Image> ().sprite = OffSprite;
		}

		if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status ()) {
			Sound_btn.GetComponent<Image> ().sprite = OnSprite;
		} else {
			Sound_btn.GetComponent<Image> ().sprite = OffSprite;	
		}
	}
}
