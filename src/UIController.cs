/*
 * Runs the level's on-screen interface: tutorial pages, menu buttons, oxygen countdown, health
 * bar, ammo text, and the fire, jump, zoom and weapon buttons. Start registers it with
 * Game_Controller and takes the weapon and player from the scene controller half a second later.
 * When oxygen or health runs out, it hides ref_objs_To_Hide, shows ref_fake_World and starts the
 * cutscene, which ends by calling GameFailed. GameFailed and GameCompleted share ref_gameStatus,
 * so only the first outcome shows its panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{

	public Slider ref_sliderValue;
	public GameObject ref_map,HUD,ref_level_paused,ref_level_failed,ref_level_comp;
	public GameObject ref_rotPlayer;
	public Smooth_Camera_Movement ref_mouse_look;
	public GameObject ref_tutorial;
	public GameObject ref_mov_tut,ref_rot_tut,ref_medi_tut,ref_switch_tut,ref_fire_tut,ref_pause_tut,ref_starting_popup;
	private bool can_Click = true;
	/// <summary>
	/// Seconds of oxygen left; it starts draining 8 s after the level loads.
	/// </summary>
	public float oxygen_Value;
	public Image ref_crossHair;
	public AudioSource ref_oxygenSoud;

	public GameObject ref_skip,ref_LoadingScreen;
	/// <summary>
	/// Cleared by the first failure path to run, so the cutscene is started at most once.
	/// </summary>
	private bool can_call_Status = true;
	/// <summary>
	/// Index 0 is the pause panel, 1 the level-complete panel and 2 the level-failed panel.
	/// </summary>
	public GameObject[] ref_gameStatusPanel;
	public GameObject[] ref_objs_To_Hide;
	public GameObject ref_fake_World;

	[HideInInspector]
	public bool can_Jump;

	public GameObject ref_painObj;
	public Text ref_ammos_Info;

	public Image ref_HealthBar;
	private bool canFire;
	private float lastFireTime;
	private PlayerWeapons ref_playerWeapon;
	public Image ref_OxygenBar;
	public Text ref_timer;
	private int time;
	public Text ref_availble_HealthTEXT;
	private FPSPlayer ref_FPSPlayer;

	private int game_count,weaponIndex;
	public GameObject[] ref_basicUI;
	public GameObject ref_damgaeFader;

	public GameObject ref_movPlayer;

	/// <summary>
	/// GameCompleted and GameFailed both set this to Complete, and each returns at once when it
	/// already is.
	/// </summary>
	public GameStatus ref_gameStatus;
	public enum GameStatus
	{
		None,
		Running,
		Complete
	}

	
	void Awake(){
		
		
		if(Singleton<Game_Controller>.Instance.ref_soundController!=null)
		{
			Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.Stop();
		}
	}

	void Start()
	{

		ref_map.SetActive (false);
		HUD.SetActive (false);
		ref_movPlayer.SetActive(false);
		ref_mouse_look.enabled = false;
		Singleton<Game_Controller>.Instance.ref_UIController = this;
		 weaponIndex = 0;
		ref_HealthBar.color = Color.green;
		update_Health ();

		// Until this runs, ref_playerWeapon and ref_FPSPlayer are null. FireG returns early in
		// that case, while reset_HealthBAR and weaponChange would throw.
		Invoke("set_Basic_Refrences",0.5f);

		// The saved count defaults to 1 and start_tutorial adds 1 each time. The tutorial
		// therefore shows on the first two runs (1 to 2, then 2 to 3) and not after.
		game_count = PlayerPrefs.GetInt("Game_Count",1);
		if (game_count <= 2) 
		{
			start_tutorial();
		}
	}

	void disableObjectsForGameFail_VIDEO()
	{
		foreach (GameObject go in ref_objs_To_Hide) {
			go.SetActive(false);
		}
	}
	void start_tutorial()
	{
		game_count++;
		PlayerPrefs.SetInt("Game_Count",game_count);
		ref_starting_popup.SetActive(false);
		ref_tutorial.SetActive(true);
	}
	void set_Basic_Refrences()
	{
		set_sensivityValue();
		if(Singleton<Game_Controller>.Instance.ref_Scene_Controller!=null)
		{
			ref_playerWeapon = Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_playerWeapon;
			ref_FPSPlayer = Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_FPSPlayer;
		}
	}
	/// <summary>
	/// The slider's 0 to 1 range maps to 0 to 10, and zero or less becomes 0.5. Example: slider 0.3
	/// saves 3 and applies it to both mouse-look axes.
	/// </summary>
	public void set_sensivityValue()
	{
		float sensVal = ref_sliderValue.value *10;
		if (sensVal <= 0) {
			sensVal = 0.5f;
		}
		PlayerPrefs.SetFloat("control_sensivity",sensVal );
		if(PlayerPrefs.GetFloat("control_sensivity",1) <=0)
		{
			ref_mouse_look.sensitivityX = PlayerPrefs.GetFloat("control_sensivity",1);
			ref_mouse_look.sensitivityY = PlayerPrefs.GetFloat("control_sensivity",1);
		}
		else
		{
			ref_mouse_look.sensitivityX = PlayerPrefs.GetFloat("control_sensivity",1);
			ref_mouse_look.sensitivityY = PlayerPrefs.GetFloat("control_sensivity",1);
		}
	}
	void Update()
	{
		if (Time.timeSinceLevelLoad > 8) {
			oxygen_Value -= Time.deltaTime;
			time = (int)oxygen_Value;
			ref_timer.text =time+"";
		}
		// can_call_Status makes the cutscene start once. GameFailed clears it as well. Once the
		// last enemy is dead the level is won, and running out of oxygen fails nothing.
		if (oxygen_Value <= 0 && can_call_Status && !Singleton<Game_Controller>.Instance.ref_Scene_Controller.is_GameComplete){
			can_call_Status = false;
			disableObjectsForGameFail_VIDEO();
			ref_fake_World.SetActive(true);
			Singleton<Game_Controller>.Instance.ref_gameFailedVideo.start_FailVideo();
		}
		if (Input.GetKeyDown (KeyCode.F)) 
		{
			FireG ();
		}
		
		// Holding fire repeats a shot every 0.27 s.
		if (canFire) {
			if(Time.time - lastFireTime > 0.27f)
			{
				FireG();
			}
		}
	}
	public void play_whistle()
	{
		if(Singleton<Game_Controller>.Instance.ref_soundController!=null)
		{
			
			Singleton<Game_Controller>.Instance.ref_soundController.play_whistle_fishes();
		}
	}
	void GameCompleteVoiceOver()
	{
		Singleton<Game_Controller>.Instance.ref_soundController.playGameComplete();
	}
	/// <summary>
	/// The interstitial ad is requested at once, the voice-over plays 2 s later and the complete
	/// panel appears at 5 s. An "Admob" object must be in the scene, or Find returns null and this
	/// throws.
	/// </summary>
	public void GameCompleted()
	{
		if (ref_gameStatus.Equals (GameStatus.Complete)) {
			return;
		}
		Invoke("GameCompleteVoiceOver",2);
		Invoke ("GameComplete", 5);
		ref_gameStatus = GameStatus.Complete;

		if(GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>()!=null)
		{
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

		}
	}
	/// <summary>
	/// Clearing can_call_Status stops oxygen and health from starting the cutscene again. The fail
	/// panel appears 0.24 s later.
	/// </summary>
	public void GameFailed()
	{
		if (ref_gameStatus.Equals (GameStatus.Complete)) {
			return;
		}
		can_call_Status = false;
		Invoke ("GameFail", 0.24f);
		ref_gameStatus = GameStatus.Complete;

	}
	void GameComplete()
	{
		ref_gameStatusPanel[1].SetActive (true);
		ref_movPlayer.SetActive(false);
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().show_custom_Video();
	}
	void GameFail()
	{
		ref_gameStatusPanel[2].SetActive (true);
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().show_custom_Video();
	}

	public void ResetTime()
	{
		Time.timeScale = 1;
	}

	/// <summary>
	/// The click sound plays before the 0.1 s wait. The wait uses real time, so buttons still
	/// respond while Pause holds timeScale at 0.
	/// </summary>
	public void ButtonClicked(string name)
	{

		StartCoroutine (butttonClick (name));
	}
	IEnumerator butttonClick(string btn_name)
	{

		if(Singleton<Game_Controller>.Instance.ref_soundController!=null)
		{
			Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		}
		yield return new WaitForSecondsRealtime(0.1f);
		switch (btn_name) 
		{
		// Pausing freezes scaled time and mouse look; Resume restores both and reapplies the
		// slider's sensitivity.
		case "Pause":
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().show_custom_Video();
			ref_mouse_look.enabled = false;
			Time.timeScale = 0;
			ref_gameStatusPanel[0].SetActive(true);

		

			break;
		case "Resume":
			set_sensivityValue();
			ref_mouse_look.enabled = true;
			Time.timeScale = 1;
			ref_gameStatusPanel[0].SetActive(false);

			break;
		// Hides every panel and control and shows the loading screen; no scene load is started
		// here.
		case "Home":
			set_sensivityValue();

			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().show_custom_Video();
			ref_mouse_look.enabled = false;
			ref_level_failed.SetActive(false);
			ref_level_paused.SetActive(false);
			ref_level_comp.SetActive(false);
			ref_movPlayer.SetActive(false);
			ref_rotPlayer.SetActive(false);
			HUD.SetActive(false);
			ref_map.SetActive(false);
			ref_LoadingScreen.SetActive(true);

			break;
		// timeScale is set back to 1 before the reload because loading a scene does not reset it.
		case "Restart":
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().show_custom_Video();
			set_sensivityValue();
			Time.timeScale = 1;

			//restart from the scene.
			SceneManager.LoadScene(Application.loadedLevelName);

			break;
		case "Next":
			// Plays the level after the one just completed, as Restart reloads, up to totalLevels.
			set_sensivityValue();
			Time.timeScale = 1;
			if (Singleton<Game_Controller>.Instance.selected_Level < Singleton<Game_Controller>.Instance.totalLevels)
				Singleton<Game_Controller>.Instance.selected_Level++;
			SceneManager.LoadScene(Application.loadedLevelName);
			break;
		// Leaves the tutorial or intro: it shows the map, HUD and movement stick, enables mouse
		// look, starts the oxygen sound and starts the game in the scene controller.
		case "Skip":

			ref_skip.SetActive(false);
			ref_map.SetActive (true);
			HUD.SetActive (true);
			ref_movPlayer.SetActive(true);
			ref_mouse_look.enabled = true;
			ref_oxygenSoud.Play();
			Singleton<Game_Controller>.Instance.ref_Scene_Controller.start_Game();
			break;


		// Next1 to Next6 step through the tutorial pages in order: movement, rotation, pause,
		// medikit, weapon switch, fire, then the starting popup.
		case "Next1":

			ref_mov_tut.SetActive (false);
			ref_rot_tut.SetActive (true);
			break;
		case "Next2":
			ref_rot_tut.SetActive (false);
			ref_pause_tut.SetActive (true);
			break;
		case "Next3":
			ref_pause_tut.SetActive (false);
			ref_medi_tut.SetActive (true);
			break;
		case "Next4":
			ref_medi_tut.SetActive (false);
			ref_switch_tut.SetActive (true);
			break;
		case "Next5":
			ref_switch_tut.SetActive (false);
			ref_fire_tut.SetActive (true);
			break;
		case "Next6":

			ref_fire_tut.SetActive (false);
			ref_starting_popup.SetActive(true);

			break;
		default:

			break;
		}
	}

	public void set_Ammos_Status(int bullet_Left,int total_Ammos)
	{
		ref_ammos_Info.text = string.Format("{0}/{1}",bullet_Left,total_Ammos);
	}
	/// <summary>
	/// Damage is read as a percent of the bar, so 25 removes 0.25 of the fill. The bar turns yellow
	/// between 0.4 and 0.7 and red below 0.4. At exactly 0.4 neither test matches, and the color
	/// stays as it was.
	/// </summary>
	public void damage_HealthBAR(float damge)
	{
		if (ref_painObj != null) {
			ref_painObj.SetActive(true);
		}
		damge /= 100;
		ref_HealthBar.fillAmount -= damge;
		if (ref_damgaeFader != null) {
			ref_damgaeFader.SetActive (true);
		}
		if (ref_HealthBar.fillAmount > 0.4f && ref_HealthBar.fillAmount < 0.7f) {
			ref_HealthBar.color = Color.yellow;
		}
		if (ref_HealthBar.fillAmount < 0.4f) {
			ref_HealthBar.color = Color.red;
		}
		// Death runs the cutscene once, which calls GameFailed itself when it ends.
		if (ref_HealthBar.fillAmount <= 0.0f && Singleton<Game_Controller>.Instance.ref_UIController!=null && can_call_Status)
		{
			can_call_Status = false;
			set_UIStatus(false);
			disableObjectsForGameFail_VIDEO();
			ref_fake_World.SetActive(true);
			Singleton<Game_Controller>.Instance.ref_gameFailedVideo.start_FailVideo();
		}
	}
	/// <summary>
	/// Needs ref_FPSPlayer, which set_Basic_Refrences assigns 0.5 s after Start.
	/// </summary>
	public void reset_HealthBAR()
	{
		ref_HealthBar.fillAmount = 1;
		ref_HealthBar.color = Color.green;
		ref_FPSPlayer.HealPlayer(100);
	}

	void update_Health()
	{
		ref_availble_HealthTEXT.text = PlayerPrefs.GetInt("Madikit",1).ToString();
	}
	/// <summary>
	/// A medikit is used only when the bar is below full and the saved Madikit count, which
	/// defaults to 1, is above zero. The count then drops by one and the text updates.
	/// </summary>
	public void consume_Health()
	{
		int ref_healthVal = PlayerPrefs.GetInt("Madikit",1);
		if (ref_HealthBar.fillAmount < 1) {
			if (ref_healthVal >0) {
				reset_HealthBAR();
				PlayerPrefs.SetInt("Madikit",ref_healthVal-1);
				update_Health();
			} else if (ref_healthVal <= 0) {
				
			}
		}
	}


	public void firePressed()
	{
		canFire = true;
	}
	public void fireReleased()
	{
		canFire = false;
	}

	/// <summary>
	/// weaponIndex only grows here and is never reset or wrapped in this class.
	/// </summary>
	public void weaponChange()
	{
		weaponIndex+=1;
		Debug.Log ("kiro gee"+weaponIndex);
		ref_playerWeapon.switchWeapon (weaponIndex);
	}

	/// <summary>
	/// Each call flips the crosshair. It stays matched to zoomClick only if both start in step.
	/// </summary>
	public void zoom()
	{
		ref_FPSPlayer.zoomClick();
		if (ref_crossHair.enabled) {
			ref_crossHair.enabled =false;
		} else {
			ref_crossHair.enabled =true;
		}
	}

	/// <summary>
	/// can_Jump stays true for 0.1 s, and further presses are ignored until 1 s has passed.
	/// </summary>
	public void jump()
	{
		if (!can_Click)
			return;
		can_Jump = true;
		can_Click = false;
		Invoke ("jump_back", 0.1f);
		Invoke ("reset_jumpTime", 1);

	}

	public void jump_back()
	{	
		can_Jump = false;
	}
	void reset_jumpTime()
	{
		can_Click = true;
	}

	

	/// <summary>
	/// The time is recorded first, so the 0.27 s repeat in Update counts from this press even when
	/// no weapon is set.
	/// </summary>
	public void FireG()
	{
		lastFireTime = Time.time;
		// The weapon is found 0.5 s after Start; a shot before that has none to fire.
		if (ref_playerWeapon == null)
			return;
		ref_playerWeapon.firee ();
	}

	public void restrat()
	{
		Application.LoadLevel(Application.loadedLevel);
	}


	void set_UIStatus(bool UI_Status)
	{
		foreach (GameObject ui in ref_basicUI) {
			ui.SetActive(UI_Status);
		}
	}
}
