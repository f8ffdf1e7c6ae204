/*
 * Drives a quit-confirmation panel that also lists other games. Each time it is enabled it copies
 * every entry's sprite onto that entry's Image. A numbered button opens the matching entry's link,
 * and the YES or NO buttons either quit the app or close the panel. Each click first plays the
 * shared button sound through Game_Controller and waits 0.1 seconds before it acts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Exit_Screen : MonoBehaviour {
	
	[System.Serializable]
	public class Ref_HotGames_Meta
	{
		public string item_Name;
		public int iD;
		public Sprite game_Sprite;
		public Image game_Image;
		public string game_Link;
	}
	public Ref_HotGames_Meta[] ref_Hot_Games;
	void OnEnable()
	{
		Set_Images();
	}
	public void ButtonClicked(int Id)
	{
		StartCoroutine(butttonClick(Id));
	}
	/// <summary>
	/// Id indexes ref_Hot_Games directly, so it must be between 0 and Length-1.
	/// </summary>
	IEnumerator butttonClick(int Id)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		yield return new WaitForSeconds(0.1f);
		Application.OpenURL(ref_Hot_Games[Id].game_Link);
	}

	
	public void BaiscButton(string name)
	{
		StartCoroutine(basicbutttonClick(name));
	}
	IEnumerator basicbutttonClick(string name)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		yield return new WaitForSeconds(0.1f);
		// Names other than YES and NO fall through with no effect. Both YES and NO hide the banner
		// first if one exists.
		switch (name) 
		{
		case "YES":
			if(GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null){
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
			
			}
			Application.Quit ();
			break;
		case "NO":
			if(GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null){
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
			
			}
			gameObject.SetActive (false);
			break;
		}
		
		
	}
	void Set_Images()
	{
		for(int a = 0; a < ref_Hot_Games.Length ; a++)
		{
			ref_Hot_Games[a].game_Image.GetComponent<Image>().sprite = ref_Hot_Games[a].game_Sprite;
			
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
