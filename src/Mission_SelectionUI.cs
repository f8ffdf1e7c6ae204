/*
 * Registers itself and the mission count with Game_Controller at Start, refreshes the locks on
 * every OnEnable, and turns a click into a short coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Mission picker. It locks missions beyond the saved "UnlockedMissions" count and opens the level
/// screen for the chosen mission.
/// </summary>
public class Mission_SelectionUI : MonoBehaviour {

	[System.Serializable]
	public class Missions_Meta
	{
		public GameObject ref_mission;
		public GameObject ref_lockImg;
	}

	public Missions_Meta[] ref_total_missions;

	void Start () {
		Singleton<Game_Controller>.Instance.ref_Mission_SelectionUI = this;
		// The count comes from the array length, so it always matches the buttons that were built.
		Singleton<Game_Controller>.Instance.totalMissions = ref_total_missions.Length;
	}

	void OnEnable () {
		// With UnlockedMissions at 1 (also the default when unset), index 0 stays clickable and
		// index 1 is disabled with its lock shown. A value of 2 opens both.
		int availableMissions = PlayerPrefs.GetInt ("UnlockedMissions", 1);
		for (int i = 0; i < ref_total_missions.Length; i++) {
			ref_total_missions [i].ref_mission.GetComponent<Button> ().enabled = i < availableMissions;
			ref_total_missions [i].ref_lockImg.SetActive (i >= availableMissions);
		}
	}

	public void ButtonClicked (int missionNO) {
		StartCoroutine (butttonClick (missionNO));
	}

	IEnumerator butttonClick (int mission_NO) {
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		// This uses scaled time, so the switch waits on Time.timeScale.
		yield return new WaitForSeconds (0.1f);
		Singleton<Game_Controller>.Instance.selected_Mission = mission_NO;
		// Screen 1 is level selection in UIScreens' order.
		ActionHandler.setUIScreen (1);
	}
}
