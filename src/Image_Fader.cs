/*
 * Each time the object is enabled, its Image shows the next sprite from a wrapping list, fades out
 * over fade_duration, then deactivates itself; a separate component redraws a line every frame
 * from its own position to a referenced object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
 public class Image_Fader : MonoBehaviour
 {
 	public float fade_duration;
 	public Sprite[] ref_imgs;
 	int sprite_Index;

	void OnEnable(){
 		GetComponent<Image> ().sprite = ref_imgs [sprite_Index];
  		sprite_Index++;
		// Wraps to zero, so sprites repeat in order.
		if (sprite_Index >= ref_imgs.Length){
			sprite_Index = 0;
		}
 		StartCoroutine ("DamgeFade");
 	}
 	IEnumerator DamgeFade()
 	{
		// Starts from full alpha again, as the last show faded it out.
		GetComponent<Image>().CrossFadeAlpha (1,0,true);
		GetComponent<Image>().CrossFadeAlpha (0,fade_duration,false);
        yield return new WaitForSeconds (fade_duration);
 		// Deactivating lets the next activation run OnEnable again.
 		gameObject.SetActive (false);
 	}
 }
 
 public class Line_RendererTest : MonoBehaviour 
 {
 	public GameObject reF_starting;
 	
 	void Start () 
 	{ 
 
 	} 	
 	void Update () 
 	{ 	
 		GetComponent<LineRenderer>().SetPosition(0, transform.position);
 		GetComponent<LineRenderer>().SetPosition(1, reF_starting.transform.position);
 	} 	
 }
