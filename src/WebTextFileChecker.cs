/*
 * Shows a banner image and notifies target through SendMessage. It also holds coroutines that test
 * connectivity, download a banner sprite from url, and read a link text into callLink. SendMessage
 * uses DontRequireReceiver, so a target without ref_OpenPoPUP raises no error.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WebTextFileChecker : MonoBehaviour {

	public String url ="http://www.gamestudio.example/gamelinks/gameimage.jpg";
	
	private string callLink;
	public Image img;
	public GameObject target;

	void Awake(){
		// The integer overload of Random.Range excludes its upper bound, so the banner appears
		// after 4, 5 or 6 seconds.
		Invoke ("show_Inagmae_Banner",UnityEngine.Random.Range(4,7));
	
	}
	void show_Inagmae_Banner(){
		img.enabled = true;
		target.SendMessage("ref_OpenPoPUP", SendMessageOptions.DontRequireReceiver);
	
	}

	IEnumerator checkInternetConnection() {
		
		WWW www = new WWW("http://google.com");
		yield return www;
		
		if (www.error != null) {
			
			Debug.Log("off alex");
			
		} else {
			
			Debug.Log("ok Net alex");
			
			StartCoroutine("CallFinal");
			
		}
		
		
		
	}
	
	
	IEnumerator CallFinal(){
		
		WWW www = new WWW(url);
		yield return www;
		
		if (www.error == null) {
			
			// The sprite covers the whole downloaded texture, with its pivot at the bottom-left
			// corner.
			img.sprite = Sprite.Create (www.texture,new Rect(0,0,www.texture.width,www.texture.height),new Vector2(0,0));
			
			target.SendMessage("ref_OpenPoPUP", SendMessageOptions.DontRequireReceiver);
			
		}
		else
		{
			Debug.Log("PLEASE ADD IMAGE TO SERVER");

		}
	}



	/// <summary>
	/// Only stores the string in callLink; nothing is opened here.
	/// </summary>
	public void GoToLink (string str){
		callLink = str;
		Debug.Log ("Ok hai");


	}

	public void OpenRealLink(){
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.wild.animals.hunting.survival");
		
		
	}



	IEnumerator Check() {
		WWW w = new WWW("http://www.gamestudio.example/gamelinks/callofswat/gameurl.txt");
		yield return w;
		if (w.error != null) {
			Debug.Log ("Error .. " + w.error);
		}
		else {
			Debug.Log ("Found ... ==>"+ w.text+"<==");
			callLink = w.text;
			GoToLink(callLink);

		}
	}
}
