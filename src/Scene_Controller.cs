/*
 * Sets up the chosen level and spawns its enemies wave by wave. Start registers the controller
 * with Game_Controller, picks the level's LevelMeta and shows the total enemy count; start_Game
 * then launches the first wave. Each enemie_Died call counts the kill, starts the next wave once
 * the current one is fully killed, and schedules Game_Complete 3 s after the last enemy dies.
 * Spawn positions are taken from the level's enemy entries in order, wrapping around.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Scene_Controller : MonoBehaviour {

	
	[Header("Enemies")]
	public GameObject[] ref_enemies_List;
	public GameObject ref_Player;

	public Transform[] ref_Player_Hit_Pts;
	int hit_Index;
	public PlayerWeapons ref_playerWeapon;
	public FPSPlayer ref_FPSPlayer;

	public MissionMetas[] ref_modes;
	public bool isMock;
	public int currentLevel;
	LevelMeta ref_currentLevelMeta;
	
	public GameMode selectedMode;
	public GameType SelectedType;
	int default_Length;
	int selected_enemyIndex;
	int enemeis_Counter;
	int[] total_waves;
	int total_enemies;
	[HideInInspector]
	public int ref_totalEnemies;
	int waves_Counter = 1;
	public Text ref_selectedLevel;
	public Text totalEnemies_text;
	public Text ref_enemies_dead;
	int enemies_dead;
	[HideInInspector]
	public bool is_GameComplete;

	// Use this for initialization
	void Awake () {
	
	}

	void Start () {
		Singleton<Game_Controller>.Instance.ref_Scene_Controller = this;
		setLevel ();
		int total = 0;
		// Sums the wave sizes for the display; for example, waves {3, 4, 5} show " / 12".
		for (int i = 0; i < ref_currentLevelMeta.ref_desire_Level.ref_total_Waves.Length; i++) {
			total += ref_currentLevelMeta.ref_desire_Level.ref_total_Waves [i];
		}

		totalEnemies_text.text = " / " + total.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void start_Game(){
		ref_selectedLevel.text = "Level "+ Singleton<Game_Controller>.Instance.selected_Level;
		StartCoroutine ("generate_Enemies", default_Length);	
	}

	void setLevel(){
		if (isMock) {
			// Mock mode always uses mode 1 with the inspector's currentLevel as a zero-based
			// index, and skips the wave, timer and enemy setup of the normal path.
			ref_currentLevelMeta = ref_modes[1].ref_levelMetas[currentLevel];
			ref_currentLevelMeta.transform.gameObject.SetActive (true);
		}
		else  {
			// The mission number indexes ref_modes directly, while levels are 1-based and so are
			// shifted down by one.
			ref_currentLevelMeta = ref_modes[Singleton<Game_Controller>.Instance.selected_Mission].ref_levelMetas[Singleton<Game_Controller>.Instance.selected_Level-1];		
			ref_currentLevelMeta.ref_World.SetActive(true);

			// Hands the level's time to UIController as its oxygen value.
			Singleton<Game_Controller>.Instance.ref_UIController.oxygen_Value = ref_currentLevelMeta.ref_LevelTime;


			total_waves = ref_currentLevelMeta.ref_desire_Level.ref_total_Waves;
			selected_enemyIndex = ref_currentLevelMeta.ref_selected_enemyIndex;
			// this is first Set of Waves
			default_Length = total_waves[waves_Counter - 1];

			foreach (int item in total_waves) {
				this.total_enemies += item;
			}
			Debug.Log("Total Enemies are "+ total_enemies);
			Debug.Log("Default Enemies are "+ default_Length);
				
				}
		
	}
	int enemy_Seq_Index = 0;

	/// <summary>
	/// Spawns one enemy per second of scaled time, using ref_enemies_List[selected_enemyIndex] for
	/// every enemy of the level.
	/// </summary>
	IEnumerator generate_Enemies(int length){



		for (int i = 0; i < length; i++) {

			yield return new WaitForSeconds(1);
			Transform ref_startingPt = ref_currentLevelMeta.ref_desire_Level.ref_TotalEnemeis[enemy_Seq_Index].ref_desire_enemy_Meta.ref_StartingPOS;
			// GetComponentsInChildren includes the root's own Transform, so each position array
			// begins with the root.
			Transform[] ref_Petroling_POS = ref_currentLevelMeta.ref_desire_Level.ref_TotalEnemeis[enemy_Seq_Index].ref_desire_enemy_Meta.ref_Petroling_POS_Root.GetComponentsInChildren<Transform>();
			Transform[] ref_Hiding_POS =  ref_currentLevelMeta.ref_desire_Level.ref_TotalEnemeis[enemy_Seq_Index].ref_desire_enemy_Meta.ref_Hiding_POS_Root.GetComponentsInChildren<Transform>();
			Transform[] ref_Fake_Targets_POS =  ref_currentLevelMeta.ref_desire_Level.ref_TotalEnemeis[enemy_Seq_Index].ref_desire_enemy_Meta.ref_Fake_Targets_POS_Root.GetComponentsInChildren<Transform>();


			GameObject ref_obj =  Instantiate(ref_enemies_List[selected_enemyIndex],ref_startingPt.position,Quaternion.identity) as GameObject;
			ref_obj.GetComponent<Movement_Test>().ref_Petroling_POS = ref_Petroling_POS;
			ref_obj.GetComponent<Movement_Test>().ref_Hiding_POS = ref_Hiding_POS;
			ref_obj.GetComponent<Movement_Test>().ref_Fake_Targets_POS = ref_Fake_Targets_POS;
			Debug.Log("Enmey Meta Index is"+enemy_Seq_Index);
			enemy_Seq_Index ++;
		
			// enemy_Seq_Index persists across waves, so each later wave continues from where the
			// previous one stopped and wraps back to the first entry.
			if(enemy_Seq_Index >= ref_currentLevelMeta.ref_desire_Level.ref_TotalEnemeis.Length){

				enemy_Seq_Index = 0;
			}
			
		}
	}

	/// <summary>
	/// Hands out hit points round-robin; with three points, successive calls return indices 0, 1,
	/// 2, 0.
	/// </summary>
	public Transform get_Player_hit_PT(){
		Transform selected_PT = ref_Player_Hit_Pts [hit_Index];

		hit_Index++;

		if(hit_Index >= ref_Player_Hit_Pts.Length){
			
			hit_Index = 0;			
		}


		return selected_PT;

	}


	public Transform[] get_hit_points(){
		return ref_Player_Hit_Pts;
	}

	public void enemie_Died(){
		enemies_dead ++;
		ref_enemies_dead.text = enemies_dead.ToString ();
		enemeis_Counter++;
		// total_enemies counts down the remaining enemies; reaching zero marks the game complete.
		total_enemies--;
		if(enemeis_Counter == default_Length){
			Debug.Log("condition 1 is true");
			}
		if(total_enemies > default_Length){
				Debug.Log("condition 2 is true");
			
					}
		if(waves_Counter < total_waves.Length ){
				Debug.Log("condition 3 is true");
			}
		
		Debug.Log("total_enemies Enemies are "+ total_enemies);
		Debug.Log("default Enemies are "+ default_Length);
		if(total_enemies <= 0)
		{
			is_GameComplete = true;
			Invoke("Game_Complete",3f);
		}
		

		// The next wave starts only when every enemy of the current wave has died and more waves
		// remain. For example, with waves {3, 4}, the third death resets the counter and spawns 4
		// more.
		if (enemeis_Counter == default_Length && waves_Counter < total_waves.Length) {
			enemeis_Counter = 0;

			waves_Counter++;

			default_Length = total_waves[waves_Counter-1];

			Debug.Log("JANAB generate Wave NO"+waves_Counter);
			Debug.Log("Enemeis to generate"+default_Length);

			StartCoroutine("generate_Enemies", default_Length);

		
		} 



	}

	/// <summary>
	/// Does nothing if no UIController is registered.
	/// </summary>
	public void Game_Complete(){

		if (Singleton<Game_Controller>.Instance.ref_UIController != null) {
			
			Singleton<Game_Controller>.Instance.ref_UIController.GameCompleted();
		}
	}

	public enum GameMode{
		None,Mode1,Mode2
	}

	public enum GameType{
		None,MissionBase,Timebase
	}

}
