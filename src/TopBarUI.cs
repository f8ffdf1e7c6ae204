/*
 * Shows gold and gems from PlayerPrefs on the top bar and routes its buttons to screens through
 * Game_Controller. The bar redraws on ActionHandler.ref_UpdateUI while enabled. Presses are
 * ignored while Constants.isDialougeScreen is set; otherwise they play the click sound and act 0.1
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TopBarUI : MonoBehaviour {

	public GameObject BackButton;
	public GameObject ExitButton;

	public Text Gold_text;
	public Text Gems_Text;
	void OnEnable () {

		// The handler is added only while the bar is enabled and removed in OnDisable, so a
		// disabled bar gets no redraws and re-enabling does not add a second handler.
		ActionHandler.ref_UpdateUI += UpdateTopbar;

	}

	void OnDisable () {
		ActionHandler.ref_UpdateUI -= UpdateTopbar;
	}

	public void UpdateTopbar () {
		Gold_text.text = PlayerPrefs.GetInt ("Gold",0).ToString ();
		Gems_Text.text = PlayerPrefs.GetInt ("Gems", 0).ToString ();
	}

	void Start () {

		Singleton<Game_Controller>.Instance.ref_TopBarUI = this;
		// Draws the stored values at startup without waiting for an update event.
		UpdateTopbar ();
	}

	//ButtonsClicked
	public void ButtonClicked (string name) {

		// This flag is set by Store_ScreenUI.popUP_Status while the purchase dialog is open.
		if (Constants.isDialougeScreen) {
			return;
		}
		
		StartCoroutine (butttonClick (name));
	}

	IEnumerator butttonClick (string name) {
		
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		yield return new WaitForSeconds (0.1f);
		
		switch (name) {
			
		case ("Back"):
			
			Singleton<Game_Controller>.Instance.ref_UIScreens.BackPressed ();
			break;
		case("Store"):
			Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen (3);
			break;
		case("IAP"):
			Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen (4);
			break;
		
		case("Exit"):
			
			// Forwards "Exit" to the main menu, then requests and shows a banner and shows an
			// interstitial.
			Singleton<Game_Controller>.Instance.ref_MainMenuUI.ButtonClicked(name);
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
			if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>()!=null) {
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Show();
			}
			if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>()!=null) {
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			}
			
			break;
		case ("MoreApps"):
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Apps+Publisher");
			break;
		// These two names are accepted but do nothing.
		case ("Achivements"):
			break;
		case ("LeaderBoard"):
			break;

		}
	}

	public void ChangeButton () {
		// Exactly one of Exit and Back is shown after each call, decided by Exit's own active
		// state.
		if (!ExitButton.activeSelf) {
			ExitButton.SetActive (true);
			BackButton.SetActive (false);
		} else {
			ExitButton.SetActive (false);
			BackButton.SetActive (true);
		}
	}
}
