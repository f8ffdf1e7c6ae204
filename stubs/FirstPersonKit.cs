// Stand-in for the first-person kit: the walker's move flags, the player's health and zoom, the
// weapons and the camera look. There is no physics: a shot hits the nearest live enemy, as the
// kit's ray would, and only one that has had its first frame, as a ray hits only what was drawn.
using System.Linq;
using UnityEngine;

public class FPSRigidBodyWalker : MonoBehaviour {
	public bool canMoveForward, canMoveBackWard, canMoveRight, canMoveLeft;
}

public class FPSPlayer : MonoBehaviour {
	public float hitPoints = 100, maximumHitPoints = 100;
	public bool zoomed;

	public void HealPlayer (float amount) {
		hitPoints = Mathf.Clamp (hitPoints + amount, 0, maximumHitPoints);
	}

	public void zoomClick () {
		zoomed = !zoomed;
	}
}

public class PlayerWeapons : MonoBehaviour {
	public int[] clipSize = { 30, 8 };
	public int[] bulletsLeft = { 30, 8 };
	public int[] damage = { 25, 50 };
	public int currentWeapon;

	public void switchWeapon (int index) {
		currentWeapon = index % bulletsLeft.Length;
	}

	public void firee () {
		if (bulletsLeft [currentWeapon] <= 0) {
			return;
		}
		bulletsLeft [currentWeapon]--;
		Singleton<Game_Controller>.Instance.ref_UIController.set_Ammos_Status (bulletsLeft [currentWeapon], clipSize [currentWeapon]);
		Movement_Test target = FindObjectsOfType<Movement_Test> ()
			.Where (e => e.updated && e.ref_enemyStatus != Movement_Test.enemyStatus.death)
			.OrderBy (e => Vector3.Distance (e.transform.position, transform.position)).FirstOrDefault ();
		if (target != null) {
			target.gameObject.SendMessage ("ApplyDamage", damage [currentWeapon]);
		}
	}
}

public class Smooth_Camera_Movement : MonoBehaviour {
	public float sensitivityX = 1, sensitivityY = 1;
}
