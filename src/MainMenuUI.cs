/*
 * Runs the main menu. Awake decides whether the remove-ads button shows, initializes Unity Ads and
 * starts a connection check. Start registers the menu with Game_Controller, hides its dialogs and
 * starts the music. Named button clicks open dialogs, links or the level screen after a 0.1 second
 * delay. The enable flag pairs the top bar's ChangeButton calls: one runs on disable and one on
 * the next enable, while the very first enable skips it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
public class MainMenuUI : MonoBehaviour {

	public GameObject SettingDialouge;
	public GameObject ExitDialouge;
	public GameObject removeAdsButton;
	public GameObject Daily_Panel;
	private bool enable;
	public GameObject Video_Dialouge;
	void OnEnable()
	{
		if (enable) {
						Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton ();
						enable = false;
						Debug.Log ("OnEnalbe called ");
				}

		if (GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView != null) {
						GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView.Hide ();
		
				}
	}
	
	void OnDisable()
	{
		Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton ();
		enable = true;
	}


	void Awake(){

		// A stored removeAds of 1 hides the button. With no key, 0 is saved and the button is
		// shown.
		if (PlayerPrefs.HasKey ("removeAds")) {

			PlayerPrefs.SetInt ("removeAds", PlayerPrefs.GetInt ("removeAds"));
			if(PlayerPrefs.GetInt ("removeAds")==1)
				removeAdsButton.SetActive(false);
		} else {
				PlayerPrefs.SetInt("removeAds",0);
				removeAdsButton.SetActive(true);
		}

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		
		if (Advertisement.isSupported) {
			// Initialize SDK with the game ID.
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			
		} else {
			Debug.Log("Platform not supported");
		}
		StartCoroutine(CheckForConnection());
		
		
	}
	void Start () {
		Singleton<Game_Controller>.Instance.ref_MainMenuUI = this;
		Video_Dialouge.SetActive (false);
		SettingDialouge.SetActive (false);
		ExitDialouge.SetActive (false);
		Singleton<Game_Controller>.Instance.ref_soundController.Play_backGroundMusic ();
		
	} 
		
	void ShowChart(){
		
		
		Debug.Log ("showing chart boost ");
		
		
	}
	
	public void ButtonClicked(string name)
	{
		StartCoroutine(butttonClick(name));
	}
	void showInterstitail(){
		
	}
	IEnumerator butttonClick(string  name)
	{
		// Exit skips the button sound but still waits the 0.1 seconds.
		if(name!="Exit")
			Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		yield return new WaitForSeconds(0.1f);
		switch(name)
		{
		case "Play":
			ActionHandler.setUIScreen(2);
			break;
		case "MoreApps":
            showInterstitail();
			
			break;
		case "RateUs":
			showInterstitail();
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.mainapp&hl=en");

			break;
		case "Setting":
			
				SettingDialouge.SetActive(true);
			
			break;
		case "FreeCoins":
			Video_Dialouge.SetActive(true);
			break;
		case "Exit":
			
			ExitDialouge.SetActive(true);
			break;
		// The daily reward shows the banner, unlike the other panels here, which hide it.
		case "Daily_Reward":
			if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null){
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Show();
			}
			Daily_Panel.SetActive(true);
			
			break;
		case "Game_Featured":
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.featuredgame");
			break;

		}
		
	}
	
	
		/// <summary>
		/// Waits a fixed 8 seconds of game time in 0.1 second steps, then checks once whether the
		/// ping finished and only logs the result.
		/// </summary>
		IEnumerator CheckForConnection() {
			
		Ping png = new Ping("8.8.8.8");
		float startTime = Time.time;
		while ((Time.time < startTime + 8f))
		{
			yield return new WaitForSeconds(0.1f); 
		}
		if(png.isDone){
			
			print("Connected!");
		}	   
		else
		{
			print("Not Connected!");
			
		}
		
		
	}
	
	
}
