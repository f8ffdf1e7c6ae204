/*
 * Turns the joystick named MovingPlayer into the four direction flags of the linked
 * FPSRigidBodyWalker. Handlers are added to the static EasyJoystick events on enable and removed
 * on disable and destroy. Moves set the flags once they pass a dead zone, and the flags hold until
 * the stick is released.
 */
using UnityEngine;

/// <summary>
/// File expansion class has global events functions to control input objects
/// </summary>
public class MovingPlayerEvents : MonoBehaviour {
	public FPSRigidBodyWalker ref_FPSRigidBodyWalker;
	
	public float minX;
	public float maxX;
	
	public float minY;
	public float maxY;


	private void OnEnable()
	{

		EasyJoystick.On_JoystickMove += OnJoystickMove;

		EasyJoystick.On_JoystickMoveEnd += OnJoystickMoveEnd;

	
	}

	private void OnDisable()
	{

		EasyJoystick.On_JoystickMove -= OnJoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEnd; 
		
	}


	private void OnDestroy()
	{
		EasyJoystick.On_JoystickMove -= OnJoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEnd; 	
	}

	void OnJoystickMoveEnd(MovingJoystick move){

		// Releasing the moving joystick clears every direction; the other joysticks are ignored.
		if (move.joystickName == "MovingPlayer"){
		ref_FPSRigidBodyWalker.canMoveForward = false;
		
		ref_FPSRigidBodyWalker.canMoveBackWard = false;
		
		ref_FPSRigidBodyWalker.canMoveRight = false;
		
		ref_FPSRigidBodyWalker.canMoveLeft = false;
		}
		
	}

	void OnJoystickMove (MovingJoystick move){
		
		if (move.joystickName == "MovingPlayer"){
			
			
			// Axis values between -minY and minY change nothing, so with minY 0.3 a y of 0.1 keeps
			// the previous forward or backward flag; each side clears its opposite.
			if (move.joystickAxis.y >  minY){
				
				
				ref_FPSRigidBodyWalker.canMoveBackWard = false;
				
				ref_FPSRigidBodyWalker.canMoveForward = true;
			
			}
				
			else if (move.joystickAxis.y < -minY){
				
				ref_FPSRigidBodyWalker.canMoveForward = false;
				
				ref_FPSRigidBodyWalker.canMoveBackWard = true;
			}
			
			
			// The x axis follows the same dead-zone rule, using minX.
			if(move.joystickAxis.x > minX ){
				
				ref_FPSRigidBodyWalker.canMoveLeft = false;
				
				ref_FPSRigidBodyWalker.canMoveRight = true;
			
			}
				
			else if (move.joystickAxis.x < -minX ){
				
				ref_FPSRigidBodyWalker.canMoveRight = false;
				
				ref_FPSRigidBodyWalker.canMoveLeft = true;
			}
		}
		
	}

}
