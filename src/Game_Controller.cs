/*
 * Holds shared references to the scene's controllers and UI panels, the selected mission and
 * level, and the unlock progress kept in PlayerPrefs. Other scripts register themselves into its
 * fields and read the selection from it. Unlocked missions are stored under one key, and each
 * mission's unlocked level count under a key built from its number, with 1 as the default for
 * both.
 */
using UnityEngine;

public class Game_Controller : Singleton<Game_Controller> {

	public WeaponsHandler ref_weaponsHandler;
	public UIController ref_UIController;
	public RotatingExample ref_RotatingExample;
	public Tutorial_Act ref_gameFailedVideo;
	public Scene_Controller ref_Scene_Controller;
	public Sound_Controller ref_soundController;
	public Constants ref_Constants;
	public UIScreens ref_UIScreens;

	// For each type of Ui Panel
	public Mission_SelectionUI ref_Mission_SelectionUI;
	public Level_SelectionUI ref_Level_SelectionUI;
	public Store_Inventroy ref_Store_Inventory;
	public Store_ScreenUI ref_Store_ScreenUI;
	public MainMenuUI ref_MainMenuUI;
	public TopBarUI ref_TopBarUI;
	public UI_helpingHand ref_UIHelpingHand;
	public GamePlayCanvasPanel ref_GamePlayCanvas;


	// Loading Stuff
	public int selected_Mission = 1;
	public int selected_Level = 1;
	

	public int totalMissions;
	public int totalLevels;
	public int total_Guns = 5;
	public int default_gun = 1;


	int getAailableMissions(){

		return PlayerPrefs.GetInt ("UnlockedMissions", 1);

	}
	int getTotalMissions(){
		
		
		return  totalMissions;
	}

	int getAvailableLevels(){

		int getLevels = PlayerPrefs.GetInt ("Mission" + selected_Mission + "Levels", 1);

		// Caps the stored count at totalLevels; for example, a stored 7 with totalLevels 5 returns
		// 5.
		if(getLevels >= getTotalLevels ()){

			getLevels = getTotalLevels ();
		}

		return getLevels;

	}
	int getTotalLevels(){



		return  totalLevels;
	}


	void unlockNextMission(){

		int misssionno = PlayerPrefs.GetInt ("UnlockedMissions", 1);

		
			misssionno ++;

			// Caps the count at the number of missions listed on the selection screen, so
			// ref_Mission_SelectionUI must be set.
			if (misssionno >= Singleton<Game_Controller>.Instance.ref_Mission_SelectionUI.ref_total_missions.Length) {
				misssionno = Singleton<Game_Controller>.Instance.ref_Mission_SelectionUI.ref_total_missions.Length;
			}
		
		PlayerPrefs.SetInt("UnlockedMissions",misssionno);

	

		
	
}


	public void unlockMissionNO(int index){


		PlayerPrefs.SetInt ("UnlockedMissions", index);
	}


	public void unlockNextLevel(){
	
		Debug.Log (" SELECTED LEVEL IS "+selected_Level+"Total Level"+getAvailableLevels());

		// Level 5 of the newest unlocked mission opens the next mission. The per-level unlock
		// below still opens the level after it.
		if(selected_Level == 5 && selected_Mission == getAailableMissions() && selected_Mission < getTotalMissions()){

			unlockNextMission();

		}
		// Only clearing the highest unlocked level advances progress; replaying an earlier level
		// changes nothing. For example, in mission 2 with level 3 of 5 unlocked, clearing level 3
		// stores 4 under mission 2's key.
		if(selected_Level == getAvailableLevels()){

			Debug.Log("selected_Level"+selected_Level+"getTotalLevels"+getTotalLevels()+"selected_Mission"+selected_Mission+"avaialbe Missions"+getAailableMissions()+"selected_Mission"+selected_Mission+"Get Total MIssion"+getTotalMissions());
			// The last level of the newest mission unlocks the next mission instead of storing a
			// higher level count.
			if(selected_Level == getTotalLevels() && selected_Mission == getAailableMissions() && selected_Mission < getTotalMissions()){

				unlockNextMission();

			}	else if(selected_Level >= getTotalLevels()){

				selected_Level = getTotalLevels();

				PlayerPrefs.SetInt("Mission"+selected_Mission+"Levels",selected_Level);

			}
			else {

				PlayerPrefs.SetInt("Mission"+selected_Mission+"Levels",selected_Level+1);


			}
			

		}


	}

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
