using UnityEngine;

/// <summary>
/// Purchase flags shared by the store screens, and the settings kept in PlayerPrefs. Sound and
/// music are on by default: a stored 1 turns them off and 0 turns them back on.
/// </summary>
public class Constants : MonoBehaviour {

	public static bool isValidPurchase;
	public static bool isDialougeScreen;

	void Start () {
		Singleton<Game_Controller>.Instance.ref_Constants = this;
	}

	public bool _Get_Sound_Status () {
		return PlayerPrefs.GetInt ("Sound", 0) == 0;
	}

	public void _Set_Sound_Status (int status) {
		PlayerPrefs.SetInt ("Sound", status);
	}

	public bool _Get_Music_Status () {
		return PlayerPrefs.GetInt ("Music", 0) == 0;
	}

	public void _Set_Music_Status (int status) {
		PlayerPrefs.SetInt ("Music", status);
		// The music follows at once.
		Singleton<Game_Controller>.Instance.ref_soundController.Play_backGroundMusic ();
	}

	public float _Get_Sensitivity_Bar () {
		return PlayerPrefs.GetFloat ("Sensitivity", 0.5f);
	}

	public void _Set_Sensitivity_Bar (float value) {
		PlayerPrefs.SetFloat ("Sensitivity", value);
	}
}
