// Stand-in for the touch-joystick kit: a joystick raises its static events with its name and axis.
// Move and Release are its device input; while held, it reports the stick every frame.
using UnityEngine;

public class MovingJoystick {
	public string joystickName;
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour {

	public delegate void JoystickMoveHandler (MovingJoystick move);
	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveHandler On_JoystickMoveEnd;

	public string joystickName;
	Vector2 axis;
	bool held;

	public void Move (float x, float y) {
		axis = new Vector2 (x, y);
		held = true;
		Raise (On_JoystickMove);
	}

	public void Release () {
		held = false;
		axis = new Vector2 ();
		Raise (On_JoystickMoveEnd);
	}

	void Update () {
		if (held) {
			Raise (On_JoystickMove);
		}
	}

	void Raise (JoystickMoveHandler handler) {
		if (handler != null) {
			handler (new MovingJoystick { joystickName = joystickName, joystickAxis = axis });
		}
	}
}
