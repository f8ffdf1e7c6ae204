/*
 * Turns this object to follow an on-screen joystick named "Rotating Player" so the player can look
 * around. OnEnable subscribes to EasyJoystick's static move events, and OnDisable and OnDestroy
 * remove the handlers. Each move event adds the stick's deflection to stored yaw and pitch angles,
 * clamps them, and blends the rotation toward the base orientation that Start took from the main
 * camera. Start must run before the first move event because it sets myTransform and
 * originalRotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotatingPlayerEvents : MonoBehaviour {

	private float rotationX =0F;
	[HideInInspector]
	public float rotationY =0F;
	public Text textX;
	public Text textY;
	public float sensitivity = 4.0F;
	[HideInInspector]
	public float sensitivityAmt = 4.0F;
	private float minimumX = -360F;
	private float maximumX = 360F;
	private float minimumY = -85F;
	private float maximumY = 85F;
	public float smoothSpeed = 0.35F;
	private Quaternion originalRotation;
	private Transform myTransform;
	private Quaternion xQuaternion;
	private Quaternion yQuaternion;
	
	void  Start ()
	{
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;

		myTransform = transform;
		originalRotation = myTransform.localRotation;

		// Only the main camera's yaw is kept, so the base orientation starts level however the
		// camera is pitched or rolled.
		originalRotation.eulerAngles = new Vector3(0,Camera.main.transform.eulerAngles.y,0);


		sensitivityAmt = sensitivity;
	}
	
	void OnEnable()
	{
		//Register Events
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}
	void OnDisable()
	{
		//UnRegister Events
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
		
	}
	void OnDestroy()
	{
		//UnRegister Events
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}
	void On_JoystickMoveEnd(MovingJoystick move)
	{
		if(move.joystickName== "Rotating Player")
		{

		}
	}
	void On_JoystickMove(MovingJoystick move)
	{
		if(move.joystickName == "Rotating Player")
		{
			Debug.Log("KIRO Ro"+move.joystickAxis.x);


			// A 0.1 dead zone on each axis ignores small deflections. Example: y = 0.5 is flipped
			// to -0.5, and with sensitivityAmt 4 and timeScale 1 it lowers rotationY by 2 degrees
			// for that event.
			if(move.joystickAxis.y >0.1f ||move.joystickAxis.y <-0.1f)
			{
				move.joystickAxis.y = move.joystickAxis.y*-1;
				rotationY += move.joystickAxis.y * sensitivityAmt * Time.timeScale;
				
			}
			if(move.joystickAxis.x >0.1f ||move.joystickAxis.x <-0.1f)
			{
				rotationX += move.joystickAxis.x * sensitivityAmt * Time.timeScale;
				
			}
			
			rotationX = ClampAngle (rotationX, minimumX, maximumX);
			rotationY = ClampAngle (rotationY, minimumY, maximumY);
			
			xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
			
			// At 60 fps the blend factor is about 0.35 × (1/60) × 60 = 0.35 of the remaining gap
			// per frame. Dividing by timeScale keeps the smoothing rate steady when time is
			// slowed; at timeScale 0 there is nothing to divide by, and the player is not turned.
			if (Time.timeScale > 0)
				myTransform.rotation = Quaternion.Lerp(myTransform.rotation, originalRotation * xQuaternion * yQuaternion, smoothSpeed*Time.smoothDeltaTime*60F/Time.timeScale);
			
			
		}
	}
	/// <summary>
	/// The % keeps the sign, so 370 becomes 10 and -370 becomes -10 before clamping. With the pitch
	/// limits of ±85, a stored 100 comes back as 85.
	/// </summary>
	public static float ClampAngle (float angle ,float min ,float max) {
		angle = angle%360;
		if ((angle >= -360F) && (angle <= 360F)) {
			if (angle < -360F) {
				angle += 360F;
			}
			if (angle > 360F) {
				angle -= 360F;
			}
		}
		return Mathf.Clamp (angle, min, max);
	}
}
