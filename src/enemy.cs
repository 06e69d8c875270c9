/*
 * Drives one enemy. It idles until it touches a "Floor" trigger, then waits 1 s, picks a random
 * diagonal velocity and runs. It bounces off "Top" and "Left" triggers and off "suck" collisions,
 * and Update reapplies MoveX/MoveY every 0.04 s tick. The clone field holds the single visual
 * child, which is swapped by destroying it and instantiating another prefab. The player's code
 * kills it through OnDeadKan or is hit through P_GameOverKan. "Water" removes it at any time.
 */
using UnityEngine;
using System.Collections;

public class enemy : MonoBehaviour {
	GameObject clone;
	public GameObject P_Start;
	public GameObject P_Idol;
	public GameObject P_Run;
	public GameObject P_Attack;
	public GameObject P_Jump;
	public GameObject P_Dead;
	public GameObject DeadCollider;
	public GameObject yazirusi;
	public GameObject Water;
	float MoveX;
	float MoveY;
	bool EnemyStop;
	bool StartBoo;
	bool DeadTrue;
	float time_update = 0.04f;
	bool StartTrigger;
	public void Start () {
		clone = (GameObject)Instantiate(P_Idol, transform.position, transform.rotation);
		clone.transform.parent = transform;
		yazirusi.SetActiveRecursively(false);
		DeadCollider.SetActiveRecursively(false);
		transform.gameObject.tag = "Untagged";
	}
	public void Update () {
		time_update += Time.deltaTime;
		// Subtracting 0.04 instead of zeroing keeps the leftover time, but at most one tick runs
		// per frame. For example, 0.04 + 0.1 = 0.14 runs once and leaves 0.10, so the next frame
		// ticks again.
		if ( time_update >= 0.04f) {
			time_update -= 0.04f;
			if(StartBoo) {
				if(!EnemyStop){
					rigidbody.velocity = new Vector3(MoveX, rigidbody.velocity.y, rigidbody.velocity.z);
					rigidbody.velocity = new Vector3(rigidbody.velocity.x, MoveY, rigidbody.velocity.z);
					// Faces the direction of travel: MoveX -1 and MoveY 1 give 135 degrees.
					transform.rotation = Quaternion.Euler(new Vector3(0,0,Mathf.Atan2 (MoveY , MoveX) * Mathf.Rad2Deg));
				} else {
					// Once stopped, it turns to face opposite its last movement.
					transform.rotation = Quaternion.Euler(new Vector3(0,0,Mathf.Atan2 (MoveY * -1, MoveX* -1) * Mathf.Rad2Deg));
				}
			}
		}
	}
	public IEnumerator OnTriggerEnter (Collider other){
		// Only one wall reversal happens per trigger, because of the else-if.
		if(other.gameObject.tag == "Top" && !EnemyStop){
			MoveY *= -1;
		} else if(other.gameObject.tag == "Left" && !EnemyStop) {
			MoveX *= -1;
		}
		if(other.gameObject.tag == "Floor" && !EnemyStop){
			Destroy(clone);
			clone = (GameObject)Instantiate(P_Start, transform.position, transform.rotation);
			clone.transform.parent = transform;
			// After landing, contacts become physical collisions, which is what lets
			// OnCollisionEnter below and in the player's code fire on this enemy.
			collider.isTrigger = false;
			yield return new WaitForSeconds (1);
			yazirusi.SetActiveRecursively(true);
			// Each speed lies in [0.5, 1], and the int Range excludes 4, so Enj picks one of four
			// quadrants. For example, 0.7 and 0.6 with Enj 3 give (-0.7, -0.6).
			MoveX = Random.Range(0.5f, 1f);
			MoveY = Random.Range(0.5f, 1f);
			int Enj = Random.Range(0, 4);
			if(Enj ==1){
				MoveX*=-1;
			} else	if(Enj==2){
				MoveY*=-1;
			} else if(Enj==3){
				MoveX*=-1;
				MoveY*=-1;
			}
			
			DeadCollider.SetActiveRecursively(true);
			// The "suck" tag is what the player's and other enemies' collision handlers check for.
			transform.gameObject.tag = "suck";
			rigidbody.velocity = new Vector3(MoveX, rigidbody.velocity.y, rigidbody.velocity.z);
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, MoveY, rigidbody.velocity.z);
			Destroy(clone);
			clone = (GameObject)Instantiate(P_Run, transform.position, transform.rotation);
			clone.transform.parent = transform;
			StartBoo = true;
			// OnDeadKan does nothing until this is set, so an enemy that hasn't landed can't be
			// killed.
			DeadTrue = true;
		}
		if(other.gameObject.tag == "Dead"){
			// The next Update tick overwrites this while StartBoo is set and EnemyStop is clear.
			rigidbody.velocity = Vector3.zero;
		}
		if(other.gameObject.tag == "Water") {
			Instantiate(Water,transform.position,Quaternion.identity );
			St.Stobj.SendMessage("missOnKan", SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
		// StartBoo is false during the 2.5 s pause, so further "PCollider" hits are ignored until
		// it ends. Afterwards both speeds are reset to +1, whatever the earlier direction. A dead
		// enemy (EnemyStop) ignores them.
		if(other.gameObject.tag == "PCollider" && StartBoo && !EnemyStop){
			other.gameObject.transform.parent.gameObject.SendMessage("P_GameOverKan",new Vector2 (MoveX, MoveY), SendMessageOptions.DontRequireReceiver);
			Destroy(clone);
			clone = (GameObject)Instantiate(P_Attack, transform.position, transform.rotation);
			clone.transform.parent = transform;
			MoveX = 0 ;
			MoveY = 0 ;
			StartBoo = false;
			yield return new WaitForSeconds (2.5f);
			StartBoo = true;
			MoveX = 1 ;
			MoveY = 1 ;
			Destroy(clone);
			clone = (GameObject)Instantiate(P_Run, transform.position, transform.rotation);
			clone.transform.parent = transform;
		}
	}
	/// <summary>
	/// Landed enemies that collide reverse both axes. Unlike the triggers, this is not gated by
	/// EnemyStop.
	/// </summary>
	public void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "suck"){
			MoveX *= -1;
			MoveY *= -1;
		}
	}
	public void OnAttackKan (){
	}
	public IEnumerator OnDeadKan(){
		if(DeadTrue) {
			yazirusi.SetActiveRecursively(false);
			// Disabling the collider on DeadCollider stops further hits on the dying enemy.
			DeadCollider.collider.enabled = false;
			EnemyStop = true;
			Destroy(clone);
			clone = (GameObject)Instantiate(P_Dead, transform.position, transform.rotation);
			clone.transform.parent = transform;
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + -2);
			// Pushes opposite to travel: Move (0.8, 0.6) gives force (-560, -420, -560). The
			// velocity zeroing after it does not cancel this, since the force is applied at the
			// next physics step.
			rigidbody.AddForce(new Vector3 (MoveX, MoveY, 0.8f) * -700);
			rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, rigidbody.velocity.z);
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z);
			transform.rotation = Quaternion.Euler(new Vector3(0,0,Mathf.Atan2 (MoveY , MoveX) * Mathf.Rad2Deg));
			// The dead visual stays for 3 s before the whole enemy is destroyed.
			yield return new WaitForSeconds (3.0f);
			Destroy(gameObject);
		}
	}
}
