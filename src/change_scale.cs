using UnityEngine;

public class change_scale : MonoBehaviour
{

    public float[] val;

	// Use this for initialization
	void Start () {
        // The max is excluded, so i is always a valid index; an empty val throws.
        int i = Random.Range(0,val.Length);
        transform.localScale = new Vector3(val[i], val[i], val[i]);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
