/*
 * Keeps the player's store balances in PlayerPrefs. Gold, gems, armor and medkits are read and
 * written under fixed keys, and each weapon's ownership under "Weapon_Sub_Item" plus a 1-based
 * index. Store_ScreenUI calls ItemClicked with the visible panel as category. That method checks
 * gold, charges it and records the item, then sets Constants.isValidPurchase before asking
 * Store_ScreenUI to show the result dialog. Category 1 holds weapons, and every other category
 * adds its quantity to the category's PlayerPrefs key. Most setters end in UpdateUI so the
 * displayed counts follow the stored values.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store_Inventroy : MonoBehaviour {

	/// <summary>
	/// Index 1 of this array is treated as the weapons category throughout the class, so the array
	/// needs at least two entries.
	/// </summary>
	public Inventory_Types[] ref_Inventory_Types;
	public ref_IAP_Meta[] ref_IAP_Data;	

	[System.Serializable]
	public class Inventory_Types
	{
		public string inventory_name;
		public string _PlayerPrefesKey;
		public Inventory_subTypes[] ref_Inventory_Sub_Types;
	}

	[System.Serializable]
	public class Inventory_subTypes
	{
		public string inventory_Sub_name;
		public Button ref_obj;
		public Text equipped_text;
		public Text ref_quantityText;
		public Text ref_priceText;
		public int price;
		public int quantity;
	}


	[System.Serializable]
	public class ref_IAP_Meta
	{
		public string Product_Name;
		public int Product_Price;
		public int Product_Quantity;
	}

	int Parent_Index; 

	public Text ref_Armor_Text;
	public Text ref_Madikit_Text;

	static Store_Inventroy _instance;


	void Start () {
		// On first run only, grants one medkit and sets the flag so later starts skip the grant.
		if (PlayerPrefs.GetInt ("First_Time", 0) == 0) {
			Set_Madikit (1);
			PlayerPrefs.SetInt ("First_Time", 1);
		}
		// Registers this instance so Store_ScreenUI and other screens can reach it through
		// Game_Controller.
		Singleton<Game_Controller>.Instance.ref_Store_Inventory = this;
		UpdateUI ();
	}

	void OnEnable () {
		// Runs before UpdateGunStatus so the status pass reads the keys just written, which leaves
		// every weapon button non-interactable with its equipped text shown.
		unlock_allGuns ();
		UpdateGunStatus ();
	}


	
	private void unlock_allGuns () {
		// Writes keys "Weapon_Sub_Item1" up to "Weapon_Sub_Item" plus Length, the 1-based keys
		// that Set_WeaponsList and Get_Weapon_Status use.
		for (int i=0; i<ref_Inventory_Types [1].ref_Inventory_Sub_Types.Length; i++) {
			PlayerPrefs.SetInt ("Weapon_Sub_Item" + (i + 1), 1);
		}
	}

	public void Set_Total_Gold (int GoldValue) {
		// Negative or zero amounts become 0, so this method only adds; for example, -50 leaves the
		// balance unchanged.
		if (GoldValue <= 0) {
			GoldValue = 0;
		}
		PlayerPrefs.SetInt ("Gold", Get_Total_Gold () + GoldValue);
		UpdateUI ();
	}

	public void Consume_Total_Gold (int GoldValue) {
		if (GoldValue <= 0) {
			GoldValue = 0;
		}
		// Callers must check isValidPurchase first, as ItemClicked does; with 40 gold, consuming
		// 100 stores -60.
		PlayerPrefs.SetInt ("Gold", Get_Total_Gold () - GoldValue);
		UpdateUI ();
	}

	public int Get_Total_Gold () {
		return PlayerPrefs.GetInt ("Gold", 0);	
	}

	public void Set_Total_Gems (int GemsValue) {
		if (GemsValue <= 0) {
			GemsValue = 0;
		}
		PlayerPrefs.SetInt ("Gems", Get_Total_Gems () + GemsValue);	
		UpdateUI ();
	}

	public int Get_Total_Gems () {
		return PlayerPrefs.GetInt ("Gems", 0);	
	}

	void UpdateUI () {
		ActionHandler.Update_UI ();
		// Only the medkit text is refreshed here; gold and gems are drawn by TopBarUI, which
		// listens on ActionHandler.ref_UpdateUI.
		ref_Madikit_Text.text = Get_Madikit ().ToString ();
	}



	public void Set_Inventory (string key, int quantity) {
		// Adds to the existing count under the given key, starting from 0 when the key is absent.
		PlayerPrefs.SetInt (key, PlayerPrefs.GetInt (key, 0) + quantity);

		UpdateUI ();
	}



	public bool isValidPurchase (int price) {
		// A balance equal to the price passes: 100 gold buys a 100-gold item, but 99 does not.
		if (Get_Total_Gold () >= price) {
			return true; 
		} else {
			return false;
		}
	}

	void unlockWeapon (string unlockedWeaponString) {
		PlayerPrefs.SetInt (unlockedWeaponString, 1);
	}

	void UpdateGunStatus () {
		// Weapon i in the array maps to key index i+1 through Get_Weapon_Status. Owned weapons get
		// a disabled button and visible equipped text.
		for (int i=0; i<ref_Inventory_Types [1].ref_Inventory_Sub_Types.Length; i++) {
			if (Get_Weapon_Status (i) == 1) {
				ref_Inventory_Types [1].ref_Inventory_Sub_Types [i].ref_obj.GetComponent<Button> ().interactable = false;
				ref_Inventory_Types [1].ref_Inventory_Sub_Types [i].equipped_text.enabled = true;
			} else {
				ref_Inventory_Types [1].ref_Inventory_Sub_Types [i].ref_obj.GetComponent<Button> ().interactable = true;
				ref_Inventory_Types [1].ref_Inventory_Sub_Types [i].equipped_text.enabled = false;
			}
		}
	}

	public void ItemClicked (int Parent_Index, int Child_Index) {

		// The UI passes a 1-based child index, and after this step it indexes the sub-type array,
		// so 1 selects element 0.
		Child_Index--;

		int price = ref_Inventory_Types [Parent_Index].ref_Inventory_Sub_Types [Child_Index].price;
		int quantity = ref_Inventory_Types [Parent_Index].ref_Inventory_Sub_Types [Child_Index].quantity;
		string unlockedWeapon = ref_Inventory_Types [Parent_Index].ref_Inventory_Sub_Types [Child_Index].inventory_Sub_name;
		string key = ref_Inventory_Types [Parent_Index]._PlayerPrefesKey;
		if (Parent_Index == 1) {
			// A weapon already owned falls through both branches, so no gold is taken and no
			// dialog appears.
			if (isValidPurchase(price) && !Is_Weapons_Already_Purchased (Child_Index)) {
				Debug.Log ("purchased successfully");
				// Records ownership under the index key here, and also under the weapon's sub-type
				// name through unlockWeapon.
				Set_WeaponsList (Child_Index);
				Consume_Total_Gold (price);
				unlockWeapon (unlockedWeapon);
				// Set before popUP_Status, which reads this flag to pick the success or
				// not-enough-cash text.
				Constants.isValidPurchase = true;

				UpdateGunStatus ();
				Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status (true);
			} else if (!isValidPurchase(price) && !Is_Weapons_Already_Purchased (Child_Index)) {
				Constants.isValidPurchase = false;
				Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status (true);
			}

		}

		if (Parent_Index != 1) {

			if (isValidPurchase(price)) {
				Consume_Total_Gold (price);
				// Non-weapon items add their quantity to the category key; with price 50 and
				// quantity 3, 200 gold and 1 item become 150 gold and 4.
				Set_Inventory (key, quantity);
				Constants.isValidPurchase = true;
				Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status (true);
			} else {
				Constants.isValidPurchase = false;
				Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status (true);
			}
		}
	}

	public void Set_Armor (int value) {
		if (value <= 0) {
			value = 0;
		}
		PlayerPrefs.SetInt ("Armor", Get_Armor () + value);	
		UpdateUI ();
	}

	public int Get_Armor () {
		return PlayerPrefs.GetInt ("Armor", 0);	
	}

	public void Set_Madikit (int value) {
		if (value <= 0) {
			value = 0;
		}
		PlayerPrefs.SetInt ("Madikit", Get_Madikit () + value);	
		UpdateUI ();
	}

	public int Get_Madikit () {
		return PlayerPrefs.GetInt ("Madikit", 0);	
	}

	public bool Consume_Madikit () {
		// Returns true when a medkit was used. For example, 2 becomes 1 and 1 becomes 0, both
		// returning true; 0 stays 0 and returns false.
		int value = Get_Madikit () - 1;

		if (value >= 0) {
			// Writes the new count without calling UpdateUI, so the medkit text keeps its old
			// value until another update runs.
			PlayerPrefs.SetInt ("Madikit", value);
			return true;
		} else {
			value = 0;
			PlayerPrefs.SetInt ("Madikit", value);
			return false;
		}

	}

	public void Set_WeaponsList (int c_Index) {
		// Converts the 0-based index to the 1-based key, matching Get_Weapon_Status.
		c_Index++;
		PlayerPrefs.SetInt ("Weapon_Sub_Item" + c_Index, 1);
	}

	public bool Is_Weapons_Already_Purchased (int c_Index) {
		if (Get_Weapon_Status (c_Index) == 0) {
			return false;
		} else {
			return true;
		}
	}

	public int Get_Weapon_Status (int i) {
		i++;
		return PlayerPrefs.GetInt ("Weapon_Sub_Item" + i, 0);
	}

}
