using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The menu's screens, in order: 0 main menu, 1 level selection, 2 mission selection, 3 store and
/// 4 IAP. Each screen shown remembers the one before, so Back returns one screen at a time.
/// </summary>
public class UIScreens : MonoBehaviour {

	public GameObject[] ref_Screens;

	int currentScreen;
	List<int> previousScreens = new List<int> ();

	void Start () {
		Singleton<Game_Controller>.Instance.ref_UIScreens = this;
	}

	public void setScreen (int index) {
		previousScreens.Add (currentScreen);
		showScreen (index);
	}

	public void BackPressed () {
		if (previousScreens.Count > 0) {
			showScreen (previousScreens [previousScreens.Count - 1]);
			previousScreens.RemoveAt (previousScreens.Count - 1);
		}
	}

	void showScreen (int index) {
		ref_Screens [currentScreen].SetActive (false);
		currentScreen = index;
		ref_Screens [currentScreen].SetActive (true);
	}
}
