/*
 * Shows the level-complete reward and credits it. On enable it fills the reward text and tells
 * Game_Controller to unlock the next level; then, on the first Start, it adds the reward to gold
 * and freezes game time. Nothing else in this class assigns reward, so it stays 0 until setValues
 * replaces it with 260. Because OnEnable runs before Start, Start credits 260. AchievementChecker
 * keeps the high score, the achievement counters and the running points in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompletePanel : MonoBehaviour {
	
	public Text ref_reward;
	
	private int reward; 
	
	void OnEnable()
	{
		setValues();
		Singleton<Game_Controller>.Instance.unlockNextLevel();
	}
	void setValues()
	{
		if(reward == 0)
		{
			reward = 260;
		}
		ref_reward.text = reward.ToString();
	}
	
	
	// Use this for initialization
	void Start () {
		
		// With no store inventory, the gold is added straight to the Gold key, starting from 0 if
		// the key is absent.
		if(Singleton<Game_Controller>.Instance.ref_Store_Inventory != null)
		{
			Singleton<Game_Controller>.Instance.ref_Store_Inventory.Set_Total_Gold(reward);
		}
		else
		{
			PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold", 0)+reward);
		}
		// Freezing time stops scaled-time updates, and WaitForSeconds in coroutines does not
		// advance until timeScale is raised again.
		Time.timeScale =0.0f;
	}
		
	void AchievementChecker(){
		if (PlayerPrefs.GetInt ("Score") > PlayerPrefs.GetInt ("HighScore"))
						PlayerPrefs.SetInt ("HighScore", PlayerPrefs.GetInt ("Score"));
		
		// Writing the counter back with its own value, or 0, makes sure the key exists before the
		// checks below read it.
		PlayerPrefs.SetInt("AcheivedScoreCounter",(PlayerPrefs.HasKey("AcheivedScoreCounter")? 
		                                           PlayerPrefs.GetInt("AcheivedScoreCounter"): 0));
		scoreAcheivements ();
		
		PlayerPrefs.SetInt ("AcheivedLevelCounter", (PlayerPrefs.HasKey ("AcheivedLevelCounter") ? 
		                                             PlayerPrefs.GetInt ("AcheivedLevelCounter") : 0));
		
		levelAcheivements ();

		if(PlayerPrefs.HasKey("Points"))PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points")+PlayerPrefs.GetInt("Score"));
		else PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Score"));
	}
	
	/// <summary>
	/// The checks run in ascending order and only ever raise the counter, so one call can climb
	/// several tiers. With 2600 gold and a counter of 0, it goes to 1, then 2, then 3, and stops at
	/// 3.
	/// </summary>
	void scoreAcheivements()
	{
		if (Singleton<Game_Controller>.Instance.ref_Store_Inventory.Get_Total_Gold() >= 1500 && PlayerPrefs.GetInt("AcheivedScoreCounter") <1 )
		{
			PlayerPrefs.SetInt("AcheivedScoreCounter", 1);
		}
		if (Singleton<Game_Controller>.Instance.ref_Store_Inventory.Get_Total_Gold() >= 2000 && PlayerPrefs.GetInt("AcheivedScoreCounter") <2 )
		{
			PlayerPrefs.SetInt("AcheivedScoreCounter", 2);
		}
		if (Singleton<Game_Controller>.Instance.ref_Store_Inventory.Get_Total_Gold() >= 2500 && PlayerPrefs.GetInt("AcheivedScoreCounter") <3 )
		{
			PlayerPrefs.SetInt("AcheivedScoreCounter", 3);
		}
		if (Singleton<Game_Controller>.Instance.ref_Store_Inventory.Get_Total_Gold() >= 3000 && PlayerPrefs.GetInt("AcheivedScoreCounter") < 4 )
		{
			PlayerPrefs.SetInt("AcheivedScoreCounter", 4);
		}
		if (Singleton<Game_Controller>.Instance.ref_Store_Inventory.Get_Total_Gold() >= 3500 && PlayerPrefs.GetInt("AcheivedScoreCounter") <5 )
		{
			PlayerPrefs.SetInt("AcheivedScoreCounter", 5);
		}
	}
	
	/// <summary>
	/// Only missions 1 to 3 count. A selected_Level of 12 lifts a counter below 2 up to 2, passing
	/// through 1 on the way.
	/// </summary>
	void levelAcheivements()
	{
		if ((Singleton<Game_Controller>.Instance.selected_Mission == 1 || Singleton<Game_Controller>.Instance.selected_Mission == 2  || Singleton<Game_Controller>.Instance.selected_Mission == 3) 
		    && Singleton<Game_Controller>.Instance.selected_Level >= 5 && PlayerPrefs.GetInt("AcheivedLevelCounter") < 1)
		{
			PlayerPrefs.SetInt("AcheivedLevelCounter", 1);
		}
		if ((Singleton<Game_Controller>.Instance.selected_Mission == 1 || Singleton<Game_Controller>.Instance.selected_Mission == 2 || Singleton<Game_Controller>.Instance.selected_Mission == 3) 
		    && Singleton<Game_Controller>.Instance.selected_Level >= 10 && PlayerPrefs.GetInt("AcheivedLevelCounter") < 2)
		{
			PlayerPrefs.SetInt("AcheivedLevelCounter", 2);
		}
		if ((Singleton<Game_Controller>.Instance.selected_Mission == 1 || Singleton<Game_Controller>.Instance.selected_Mission == 2 || Singleton<Game_Controller>.Instance.selected_Mission == 3) 
		    && Singleton<Game_Controller>.Instance.selected_Level >= 15 && PlayerPrefs.GetInt("AcheivedLevelCounter") < 3)
		{
			PlayerPrefs.SetInt("AcheivedLevelCounter", 3);
		}
		if ((Singleton<Game_Controller>.Instance.selected_Mission == 1 || Singleton<Game_Controller>.Instance.selected_Mission == 2 || Singleton<Game_Controller>.Instance.selected_Mission == 3) 
		    && Singleton<Game_Controller>.Instance.selected_Level >= 20 && PlayerPrefs.GetInt("AcheivedLevelCounter") < 4)
		{
			PlayerPrefs.SetInt("AcheivedLevelCounter", 4);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
