/*
 * Plays the button sound through the shared Game_Controller, waits 0.1 s, then branches on the
 * clicked button's name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class BaseUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ButtonClicked(string name){
		
		// Runs as a coroutine so the sound can start before the branch; the wait uses scaled time.
		StartCoroutine (butttonClick(name));
	}


	
	IEnumerator butttonClick(string btn_name){
		
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		
		yield return new WaitForSeconds (0.1f);
		switch (btn_name) {
		case "Resume":

			break;
		
		case "Home":

			
			break;
		
		case "Restart":

			break;
		case "Next":

			break;
		default:

			break;
		}
		
		
	}
}
