using UnityEngine;

public class MoveTargetss : MonoBehaviour {
	public GameObject Target;
	public float RotationSpeed;
	
	private Quaternion _lookRotation;
	private Vector3 _direction;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		_direction = (Target.transform.position - transform.position).normalized;
		
		_lookRotation = Quaternion.LookRotation(_direction);
		
		// Slerp moves a fraction of the remaining angle each frame, so turning slows near the
		// target. For example, RotationSpeed 5 at 60 fps covers about 8% per frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime * RotationSpeed);
	}
}
