/*
 * Drives one enemy through a status machine every frame. In happy mode it walks between patrol
 * points. Once damage alerts it, it turns aggressive: it chases the scene controller's player hit
 * point, stops to attack, then runs to a fake point and back in four-second rounds. Update chooses
 * the status and target, then Move_Towards_Target steps the CharacterController and turns toward
 * current_Target. Death ends the cycle, because the delayed calls check the status before acting.
 */
using UnityEngine;

public class Movement_Test : MonoBehaviour {

	public enum enemyStatus
	{
	
		none=0,idle,petroling,chasing,attacking ,fake_chasing,fake_attacking,hiding,death
		
		
	}
	public enum enemyMode{
		none=0, happy ,aggressive
	}



	public float health ;

	public bool isDie ;


	private Animation ref_anim;
	public float speed;
	private CharacterController controller;
	private Transform current_Target;
	[HideInInspector]
	public bool	can_Move = true;
	public enemyStatus  ref_enemyStatus;

	public enemyMode ref_enemyMode;
	public Transform[] ref_Petroling_POS;
	public Transform[] ref_Hiding_POS;
	public Transform[] ref_Fake_Targets_POS;
	/// <summary>
	/// The three cursors start at 1 and wrap back to 1, so element 0 of each position array is
	/// never returned; with four entries the order is 1, 2, 3, 1, 2, and so on.
	/// </summary>
	private int pet_Index=1;
	private int hid_Index=1;
	private int fak_Index=1;
	private bool is_Alert;
	
	public float test_Speed;
	// Use this for initialization
	void Start () {
		set_BasicParams ();
	
	}

	void set_BasicParams(){
		ref_anim = GetComponent<Animation>();
		isDie = false;
		health = 100;
		ref_anim = GetComponent<Animation>();
		ref_anim.Play("swim idle");
		controller = GetComponent<CharacterController>();
	}

	Transform get_FakePOS(){
	
		Transform ret = ref_Fake_Targets_POS[fak_Index];
		fak_Index++;
		if(fak_Index>= ref_Fake_Targets_POS.Length){
			fak_Index=1;
			}
		return ret;
	}



	Transform get_PetrolingPOS(){
	
		Transform ret = ref_Petroling_POS[pet_Index];
		pet_Index++;
		if(pet_Index>= ref_Petroling_POS.Length){
			pet_Index=1;
		}
		return ret;
	}
	Transform get_HidingPOS(){
		
		Transform ret = ref_Hiding_POS[hid_Index];
		hid_Index++;
		if(hid_Index>= ref_Hiding_POS.Length){
			hid_Index=1;
		}
		return ret;
	}
	public void alert_Enemy(){
	
		// Only the first call has an effect, and nothing shown sets the mode back to happy.
		if(is_Alert){ return;}
		ref_enemyMode = enemyMode.aggressive;
		is_Alert = true;
	}

	void fake_Target(){

		// Runs four seconds after an attack starts and acts only if the enemy is still attacking,
		// so a death in between leaves it stopped.
		if(ref_enemyStatus.Equals(enemyStatus.attacking)){	

			ref_anim.Play("swim idle");
		can_Move=true;
		ref_enemyStatus = enemyStatus.fake_chasing;
		set_Enemy_Target(get_FakePOS());
		speed = 7f;

		}
	}
	void chase_target_Again(){
		if(ref_enemyStatus.Equals(enemyStatus.fake_attacking)){

			ref_anim.Play("swim idle");
		can_Move=true;
			speed = 5;
		ref_enemyStatus = enemyStatus.chasing;
		set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT());

		}

	}
	void Update () {
		if (ref_enemyMode.Equals (enemyMode.happy)) {
						
			if(ref_enemyStatus.Equals(enemyStatus.idle)){
			
				ref_enemyStatus = enemyStatus.petroling;
				set_Enemy_Target(get_PetrolingPOS());

			}
			// Within 2 units of a patrol point the next point is taken; other statuses in happy
			// mode keep their target.
			if (Vector3.Distance (current_Target.position, transform.position) < 2f) {
				if(ref_enemyStatus.Equals(enemyStatus.petroling)){

				set_Enemy_Target (get_PetrolingPOS ());

				}
											
			}


			
				
		
						
		} else if (ref_enemyMode.Equals(enemyMode.aggressive)) {
				
			if(ref_enemyStatus.Equals(enemyStatus.petroling)){
					speed = 5;
				ref_enemyStatus = enemyStatus.chasing;
				set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT());
			}
				// Within 3 units a real chase becomes an attack and a fake chase becomes a fake
				// attack; each one stops movement and schedules the opposite leg four seconds
				// later.
				if(Vector3.Distance(current_Target.position,transform.position) < 3f ){
				if(ref_enemyStatus.Equals(enemyStatus.chasing)){
				can_Move=false;
				ref_enemyStatus = enemyStatus.attacking;
				ref_anim.Play("attack");
				Invoke("fake_Target",4f);
					}else if(ref_enemyStatus.Equals(enemyStatus.fake_chasing)){
					can_Move=false;
					ref_anim.Play("attack");
			ref_enemyStatus = enemyStatus.fake_attacking;
					Invoke("chase_target_Again",4f);
					}
			}
		}

		Move_Towards_Target ();
		

	
	}

	void set_Enemy_Target(Transform ref_target){
		current_Target = ref_target;
	}
	void Move_Towards_Target(){
		if (current_Target == null) { return; }
		Vector3 dir =  current_Target.position -transform.position;
		// This is a per-frame step of speed units per second, e.g. speed 5 over a 0.02 s frame
		// gives 0.1 units.
		Vector3 goalPos = dir.normalized * speed * Time.deltaTime;

		if(can_Move){
			controller.Move(goalPos);

		}

		// Turning happens even while can_Move is false, so an attacking enemy keeps facing its
		// target.
		if (current_Target != null) {

			Quaternion rotation = Quaternion.LookRotation(current_Target.transform.position - transform.position);

			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.smoothDeltaTime * 5);
		}
	}

	public void ApplyDamage(int Damage)
	{
		if(ref_enemyStatus.Equals(enemyStatus.death)){return;}
		print ("kim damage is " + Damage);
		
		health = health-Damage;
		
		// From full health, a hit of 15 leaves 85, which alerts the enemy; hits that bring it to 0
		// call emeyDied.
		if(health < 90) {
			if(!is_Alert){
				
			alert_Enemy();
				
			}
		
	}
		
		if(health <= 0)
		{
			emeyDied();
		}

	}

	void emeyDied(){

		if(ref_enemyStatus.Equals(enemyStatus.death)){return;}
		can_Move=false;
	
		ref_enemyStatus = enemyStatus.death;
		
		ref_anim.CrossFade("death");
		
		
		Singleton<Game_Controller>.Instance.ref_Scene_Controller.enemie_Died();
		
		
		Destroy (this.gameObject, 3f);

	}
}
