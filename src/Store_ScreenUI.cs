/*
 * Runs the store screen, made of panels with tab buttons and a purchase result dialog. Tab presses
 * switch panels, except index 2, which asks Game_Controller to unlock the next level. Item presses
 * pass the current panel index and the item index to the inventory's ItemClicked, which calls back
 * popUP_Status. Every press plays the click sound and waits 0.1 seconds before acting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Store_ScreenUI : MonoBehaviour {

	public GameObject[] ref_Btns;
	public GameObject[] ref_Pannles;

	/// <summary>
	/// Holds the current panel index, because ChangePannel adds the new index and removes the old
	/// one.
	/// </summary>
	public List<int> Pannels_List;

	public GameObject Video_Dialouge;

	public GameObject congrats_Dialouge_Btns;
	public GameObject not_Enough_Cash_Dialouge_Btns;

	public GameObject IsPurchaseSuccessDialouge;

	public Text PurchaseDialougeHeading;
	public Text PurchaseDialougeDescription;

	int currentpannel;
	int previouspannel;
	// Use this for initialization
	void Start () {
		
		congrats_Dialouge_Btns.SetActive (false);
		not_Enough_Cash_Dialouge_Btns.SetActive (false);
		Singleton<Game_Controller>.Instance.ref_Store_ScreenUI = this;
		// Starts on panel 1. ChangePannel(1) below then hides and reshows the same panel, and the
		// list goes from [1] to [1,1] and back to [1].
		currentpannel = 1;
		previouspannel = 0;

		Pannels_List.Add (currentpannel);
		ChangePannel (currentpannel);
	
	}

	public void ButtonClicked (int ItemIndex) {
		StartCoroutine (butttonClick(ItemIndex));
	}

	public void SubItemClicked (int Index) {
		StartCoroutine (SubItemClick (Index));
	}

	public void BasicButtonClicked (string name) {
		StartCoroutine (BaiscButtonClick (name));
	}

    
	IEnumerator SubItemClick (int ChildIndex) {
		
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		yield return new WaitForSeconds (0.1f);
		// The visible panel doubles as the inventory category, so items on panel 1 take the
		// weapons branch.
		Singleton<Game_Controller>.Instance.ref_Store_Inventory.ItemClicked (currentpannel, ChildIndex);
	}

	IEnumerator butttonClick (int ParentIndex) {
		
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		yield return new WaitForSeconds (0.1f);
		if (ParentIndex != 2) {
			ChangePannel (ParentIndex);
		} else {
			Singleton<Game_Controller>.Instance.unlockNextLevel ();
		}

	}

	public void popUP_Status (bool status) {
		// The text is chosen from the flag on every call, even when status is false and the dialog
		// is being hidden.
		if (Constants.isValidPurchase) {
			congrats_Dialouge_Btns.SetActive (true);
			not_Enough_Cash_Dialouge_Btns.SetActive (false);
			PurchaseDialougeHeading.text = "Congrats";
			PurchaseDialougeDescription.text = "You Bought Successfully!";
		} else {
			not_Enough_Cash_Dialouge_Btns.SetActive (true);
			congrats_Dialouge_Btns.SetActive (false);
			PurchaseDialougeHeading.text = "Not Enough Cash";
			PurchaseDialougeDescription.text = "Watch Video To Earn Cash Or Play more Levels";
		}
		IsPurchaseSuccessDialouge.SetActive (status);
		// TopBarUI reads this flag and ignores its buttons while the dialog is open.
		Constants.isDialougeScreen = status;
	}

	IEnumerator BaiscButtonClick (string name) {
		
		
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();

		yield return new WaitForSeconds (0.1f);
		
		switch (name) {
			
		case ("Cancel"):
			popUP_Status (false);
			break;

		case ("Store"):
			popUP_Status (false);
			// Closes the dialog before switching to screen 4.
			Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen (4);
			break;
		case ("Video"):
			Video_Dialouge.SetActive (true);
			break;
		}
	}

	void ChangePannel (int Index) {

		// Only indices 0 and 1 swap the tab buttons, and any other index leaves them as they are.
		if (Index == 0) {
			ref_Btns [1].GetComponent<Button> ().interactable = true;
			ref_Btns [0].GetComponent<Button> ().interactable = false;
		} else if (Index == 1) {
			ref_Btns [1].GetComponent<Button> ().interactable = false;
			ref_Btns [0].GetComponent<Button> ().interactable = true;
		}

		// The previous panel is hidden before the new one is shown, so picking the panel already
		// open still leaves it visible. Going from panel 1 to 0 turns the list from [1] into [1,0]
		// and then [0].
		previouspannel = currentpannel;
		ref_Pannles [previouspannel].SetActive (false);
		currentpannel = Index;
		ref_Pannles [currentpannel].SetActive (true);

		Pannels_List.Add (currentpannel);
		Pannels_List.Remove (previouspannel);
	}
		
}
