/*
 * Plays the game-over cutscene. Start registers this object with Game_Controller. start_FailVideo
 * then waits 3 s, shows the blood and plays "attack" on each animation, and 3.5 s later reports
 * GameFailed to the UI.
 */
using UnityEngine;

public class Tutorial_Act : MonoBehaviour {


	public GameObject ref_blood;
	public Animation[] ref_anims;


	// Use this for initialization
	void Start () {

		Singleton<Game_Controller>.Instance.ref_gameFailedVideo = this;
	}
	public void start_FailVideo()
	{
		Invoke("start_killing",3);
	}


	void start_killing()
	{
		ref_blood.SetActive(true);
		foreach (Animation an in ref_anims) {

			an.Play("attack");
		}
		Invoke("callGameOver",3.5f);
	}

	void callGameOver()
	{
		Singleton<Game_Controller>.Instance.ref_UIController.GameFailed();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
