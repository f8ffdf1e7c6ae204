/*
 * Runs the level-picker screen. On enable it reads from PlayerPrefs how many levels the selected
 * mission has unlocked, then enables or locks each level button. A level click highlights that
 * button, shows its gold, cash and description rewards, and stores the choice in Game_Controller.
 * Start registers this screen and the level count with Game_Controller and selects level 1. The
 * Next button shows an interstitial when the ad component is found, then swaps the level screen
 * and top bar for the loading screen. Level numbers are 1-based, so they index ref_total_levels
 * and Rewarded_Texts minus one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Level_SelectionUI : MonoBehaviour {

	[System.Serializable]
	public class Levels_Meta
	{
		public GameObject ref_level;
		public GameObject ref_lockImg;
	}

	public GameObject LevelScreen;
	public Sprite NormalSprite;
	public Sprite ClickedSprite;
	public GameObject LoadingScreen;
	public GameObject Topbar;
	public Levels_Meta[] ref_total_levels;

	[System.Serializable]
	public class Level_Reward_Texts
	{
		public string Name;
		public string L_Gold_Reward;
		public string L_Cash_Reward;
		public string L_Reward_Description;
	}
	
	public Level_Reward_Texts[] Rewarded_Texts; 

	int availableLevels;
	int selectedMission;
	int LevelClicked;
	int  pre_level_Cliked;
	int  current_level_Cliked;
	public Text Level_Gold_Reward;
	public Text Level_Cash_Reward;
	public Text Level_Reward_Description;



	// Use this for initialization
	void Start () {
		LoadingScreen.SetActive(false);

		current_level_Cliked = pre_level_Cliked = 1;
		changeSprite (current_level_Cliked);

		// The gold reward is (13 + 2n) * 20, so level 1 gives 300 and level 5 gives 460.
		Level_Gold_Reward.text = ""+((13+(2*current_level_Cliked))*20);
		Level_Cash_Reward.text = ""+Rewarded_Texts [current_level_Cliked -1].L_Cash_Reward;
		Level_Reward_Description.text = ""+Rewarded_Texts [current_level_Cliked -1].L_Reward_Description;


		Singleton<Game_Controller>.Instance.ref_Level_SelectionUI = this;
		 Singleton<Game_Controller>.Instance.totalLevels = ref_total_levels.Length;
	}
	void OnEnable()
	{
		current_level_Cliked = 1;
		Singleton<Game_Controller>.Instance.selected_Level = 1;
		selectedMission = Singleton<Game_Controller>.Instance.selected_Mission;
		availableLevels =getAvailableLevels(selectedMission);
		unlockedLevels();

	}
	void OnDisable(){
		if (GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView != null) {
						GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView.Hide ();
						
				}
	}

	void unlockedLevels()
	{
		for(int i=0;i< ref_total_levels.Length ; i ++)
		{
			// With availableLevels at 3, indices 0 to 2 get a live button and a hidden lock, while
			// the rest are disabled and show the lock.
			if(i < availableLevels)
			{
				ref_total_levels[i].ref_level.GetComponent<Button>().enabled = true;
				ref_total_levels[i].ref_lockImg.transform.gameObject.SetActive(false);
			}
			else
			{
				ref_total_levels[i].ref_level.GetComponent<Button>().enabled = false;
				ref_total_levels[i].ref_lockImg.transform.gameObject.SetActive(true);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	int getAvailableLevels(int selectedMission)
	{
		// The key embeds the mission number, for example Mission2Levels. It defaults to 1, so a
		// mission with nothing stored opens just its first level.
		return PlayerPrefs.GetInt("Mission"+selectedMission+"Levels", 1);
	}
	
	public void ButtonClicked(int levelNO)
	{
		StartCoroutine(butttonClick(levelNO));
	}
	IEnumerator butttonClick(int level_NO)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		yield return new WaitForSeconds(0.1f);
		changeSprite(level_NO);
		// current_level_Cliked already equals level_NO here, because changeSprite set it.
		Level_Gold_Reward.text = ""+((13+(2*current_level_Cliked))*20);
		Level_Cash_Reward.text = ""+Rewarded_Texts [level_NO-1].L_Cash_Reward;
		Level_Reward_Description.text =""+ Rewarded_Texts [level_NO-1].L_Reward_Description;
		LevelClicked = level_NO;
		Singleton<Game_Controller>.Instance.selected_Level = level_NO;
	}

	/// <summary>
	/// The previous highlight is reset to NormalSprite before the new button gets ClickedSprite. A
	/// levelno outside 1 to Length throws an index error.
	/// </summary>
	void changeSprite(int levelno){
		pre_level_Cliked = current_level_Cliked;
		ref_total_levels[pre_level_Cliked-1].ref_level.GetComponent<Image>().sprite = NormalSprite;
		current_level_Cliked = levelno;
		ref_total_levels[current_level_Cliked-1].ref_level.GetComponent<Image>().sprite = ClickedSprite;
	}

		
	public void BasicButtonClick(string  name)
	{
		StartCoroutine(BasicButtonClicked(name));
	}
	void showInterstitail(){
		
	}
	IEnumerator BasicButtonClicked(string name)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		yield return new WaitForSeconds(0.1f);
		switch(name)
		{

		case "Next":
					if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>() != null)
					{
						GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
					}
					LevelScreen.SetActive(false);
					Topbar.SetActive(false);
					LoadingScreen.SetActive(true);
					break;

		}
	}
}
