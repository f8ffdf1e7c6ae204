/*
 * Drives the in-game canvas: it stops the background music on Awake, registers itself with
 * Game_Controller on Start, and turns status panels on for pause, completion and failure. Index 0
 * of ref_gameStatusPanel is the pause panel, 1 the completion panel and 2 the failure panel.
 * Button clicks go through a coroutine that plays the click sound before acting on the button
 * name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GamePlayCanvasPanel : MonoBehaviour {

	public GameObject ref_LoadingScreen;

	public GameObject[] ref_gameStatusPanel;
	// Use this for initialization
	void Awake () {

		if (Singleton<Game_Controller>.Instance.ref_soundController != null) {
			Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.Stop();
		}


	}

	void Start () {
		Singleton<Game_Controller>.Instance.ref_GamePlayCanvas = this;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartGame(){
		

	}
	void GameCompleteVoiceOver(){


		Singleton<Game_Controller>.Instance.ref_soundController.playGameComplete();

	}

	public void GameCompleted(){
		
		// The voice-over plays at 2 s and the completion panel appears at 7 s; Invoke uses scaled
		// time, so a pause delays both.
		Invoke ("GameCompleteVoiceOver", 2f);
		Invoke ("GameComplete", 7.0f);

	}
	public void GameFailed(){
		
	

		Invoke ("GameFail", 0.24f);
	}
	void GameComplete(){

		ref_gameStatusPanel [1].SetActive (true);

	}

	void GameFail(){

		ref_gameStatusPanel [2].SetActive (true);
		
	}
	public void ResetTime(){


		Time.timeScale = 1;
	}

	public void ButtonClicked(string name){
		
		StartCoroutine (butttonClick(name));
	}

	IEnumerator butttonClick(string btn_name){


		if (Singleton<Game_Controller>.Instance.ref_soundController != null) {
			Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		}
		
		// The short wait lets the button sound start before acting. It runs on real time, so it
		// also ends while the game is paused.
		yield return new WaitForSecondsRealtime (0.1f);
		switch (btn_name) {
		case "Pause":

			// Freezes scaled time; Resume or ResetTime sets it back to 1.
			Time.timeScale = 0;
			ref_gameStatusPanel[0].SetActive(true);

			break;
		
		case "Resume":


			Time.timeScale = 1;
			ref_gameStatusPanel[0].SetActive(false);
			
			break;

		case "Home":


			ref_LoadingScreen.SetActive(true);
		
			break;
		case "Restart":


			// Reloads the current scene by its name; Time.timeScale is not changed here.
			SceneManager.LoadScene(Application.loadedLevelName);

			break;
		case "Next":

			break;
		default:

			break;
		}
		
		
	}
	

}
