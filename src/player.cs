/*
 * Controls the player. Input stays frozen through St.PlayerStopBoo until the first "Floor"
 * landing. After that, Update sets velocity from Joystick values each 0.04 s tick and swaps idle
 * and run visuals. Touching an enemy runs PAttackKan and sends OnDeadKan to that enemy. An "Item"
 * doubles speed and lets "suck" collisions kill enemies until BarEndKan reverses it. Water, or an
 * enemy's P_GameOverKan call, freezes the player and sends GameEndKan after a delay. The clone
 * field holds the single visual child, and the AttackTrue, ItemTrue and RunTrue flags gate the
 * handlers.
 */
using UnityEngine;
using System.Collections;

public class player : MonoBehaviour {
	GameObject clone;
	public GameObject P_Start;
	public GameObject P_Idol;
	public GameObject P_Run;
	public GameObject P_Attack;
	public GameObject P_Jump;
	public GameObject P_Dead;
	public float PlayerMoveX;
	public float PlayerMoveY;
	public GameObject DeadCollider;
	bool StartTrigger;
	bool RunTrue;
	bool AttackTrue;
	public GameObject yazirusi;
	public GameObject Water;
	public GameObject Attack;
	public GameObject BarObj;
	public GameObject AuraObj;
	public GameObject TimeDestroy;
	bool ItemTrue;
	public GameObject hari;
	public LineRenderer lineRenderer;
	public GameObject lineObj;
    public GameObject[] C_Obj = new GameObject[3];
	int Cint;
	float TimeAlpha;
	Vector3 velocity ;
	bool StartBoo;
	bool JumpStopBoo;
	bool HariStopboo;
	public GameObject JumpEff;
	public ScreenRandamX ScreenRandamX;
	public GameObject TapNgui;
	float time_update = 0.04f;
	bool PAttackBoo;
	public IEnumerator Start () {
		St.PlayerStopBoo = true;
		AuraObj.SetActiveRecursively(false);
		// The start visual appears only after this 0.1 s wait.
		yield return new WaitForSeconds(0.1f);
		clone = (GameObject)Instantiate(P_Start, transform.position, transform.rotation);
		clone.transform.parent = St._player.transform;
		yazirusi.SetActiveRecursively(false);
	}
	public void Update () {
		time_update += Time.deltaTime;
		if ( time_update >= 0.04f) {
			time_update -= 0.04f;
			if(!St.PlayerStopBoo){
				// While the attack pose plays, velocity is left as it is.
				if(!AttackTrue){
					// Speed is stick value times PlayerMoveX, so a stick of 0.5 with PlayerMoveX 4
					// gives 2.
					rigidbody.velocity = new Vector3(Joystick.St_JoyX *  PlayerMoveX, rigidbody.velocity.y, rigidbody.velocity.z);
					rigidbody.velocity = new Vector3(rigidbody.velocity.x, Joystick.St_JoyY *  PlayerMoveY, rigidbody.velocity.z);
					// Both axes inside 0.1 count as released. RunTrue keeps the idle or run prefab
					// from being re-created on every tick.
					if ( Mathf.Abs (Joystick.St_JoyX) <= 0.1f && Mathf.Abs (Joystick.St_JoyY) <= 0.1f) {
						if(RunTrue){
							Destroy(clone);
							clone = (GameObject)Instantiate(P_Idol, transform.position, transform.rotation);
							clone.transform.parent = St._player.transform;
							RunTrue = false;
						}
					} else {
						// Rotation changes only outside the dead zone, so the heading is kept
						// after release.
						transform.rotation = Quaternion.Euler(new Vector3(0,0,Mathf.Atan2 (Joystick.St_JoyY,Joystick.St_JoyX) * Mathf.Rad2Deg));
						if(!RunTrue){
							Destroy(clone);
							clone = (GameObject)Instantiate(P_Run, transform.position, transform.rotation);
							clone.transform.parent = St._player.transform;
							RunTrue = true;
						}
					}
				}
			}
		}
	}
	public IEnumerator P_GameOverKan (Vector2 vec){
		// Only the first call acts, because it sets the stop flag that also blocks input.
		if(!St.PlayerStopBoo){
			St.PlayerStopBoo = true;
			St.Stobj.SendMessage("succesOnKan", SendMessageOptions.DontRequireReceiver);
			Destroy(TimeDestroy);
			DeadCollider.collider.enabled = false;
			yazirusi.SetActiveRecursively(false);
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + -2);
			rigidbody.AddForce(new Vector3 (vec.x, vec.y, 0.8f) * -700);
			rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, rigidbody.velocity.z);
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z);
			// With vec (1, 1), Atan2(-1, -1) gives -135 degrees.
			transform.rotation = Quaternion.Euler(new Vector3(0,0,Mathf.Atan2 (vec.x *-1, vec.y * -1) * Mathf.Rad2Deg));
			Instantiate(Attack, transform.position, Quaternion.identity);
			Destroy(clone);
			clone = (GameObject)Instantiate(P_Dead, transform.position, transform.rotation);
			clone.transform.parent = St._player.transform;
			// After the 3 s death pose, the game-end message goes out and the player's collider is
			// disabled.
			yield return new WaitForSeconds (3.0f);
			St.Stobj.SendMessage("GameEndKan", SendMessageOptions.DontRequireReceiver);
			collider.enabled = false;
		}
	}
	public IEnumerator OnTriggerEnter (Collider other){
		// StartTrigger limits this to the first landing. Input is enabled 1 s later.
		if(other.gameObject.tag == "Floor" && !StartTrigger){
			StartTrigger = true;
			Destroy(clone);
			clone = (GameObject)Instantiate(P_Start, transform.position, transform.rotation);
			clone.transform.parent = St._player.transform;
			yield return new WaitForSeconds (1);
			yazirusi.SetActiveRecursively(true);
			St.PlayerStopBoo = false;
		}
		// The enemy's OnDeadKan and position come from the parent of the "Enemy"-tagged collider.
		// Touching an enemy is ignored while an item or an attack is active.
		if(other.gameObject.tag == "Enemy" && !ItemTrue &&  !AttackTrue ){
			StartCoroutine_Auto (PAttackKan());
			other.gameObject.transform.parent.gameObject.SendMessage("OnDeadKan", SendMessageOptions.DontRequireReceiver);
			Instantiate(Attack, other.gameObject.transform.parent.gameObject.transform.position, Quaternion.identity);
		}
		if(other.gameObject.tag == "Water"){
			Instantiate(Water,transform.position,Quaternion.identity );
			// missOnKan is sent on every water contact, but the game end runs only if the player
			// was not already stopped.
			St.Stobj.SendMessage("missOnKan", SendMessageOptions.DontRequireReceiver);
			if(!St.PlayerStopBoo){
				St.PlayerStopBoo = true;
				yield return new WaitForSeconds (2.0f);
				St.Stobj.SendMessage("GameEndKan", SendMessageOptions.DontRequireReceiver);
				collider.enabled = false;
			}
		}
		if(other.gameObject.tag == "Item"){
			ItemTrue = true;
			DeadCollider.collider.enabled = false;
			// Each Item doubles the speed and each BarEndKan halves it: 4 becomes 8, and then 4
			// again.
			PlayerMoveX *= 2;
			PlayerMoveY *= 2;
			St.Stobj.SendMessage("paperKan", SendMessageOptions.DontRequireReceiver);
			Destroy(other.gameObject);
			GameObject Item = (GameObject)Instantiate(BarObj,transform.position,Quaternion.identity );
			Item.transform.parent = St._player.transform;
			AuraObj.SetActiveRecursively(true);
		}
	}
	public IEnumerator OnCollisionEnter (Collision collision){
		// Requires an active item and an enemy that has landed.
		if(collision.gameObject.tag == "suck" && ItemTrue){
			collision.gameObject.SendMessage("OnDeadKan", SendMessageOptions.DontRequireReceiver);
			// Each kill adds 1 to the count, and the text shows count × 100, so a count of 3 gives
			// "300pt", or the "点" suffix when St.Languag is set.
			St.St_ScoreInt += 1;
			if(St.Languag) {
				St.Ltext = string.Empty + ( St.St_ScoreInt * 100 ) + "点";
			} else {
				St.Ltext = string.Empty + ( St.St_ScoreInt * 100 ) + "pt";
			}
			St.Stobj.SendMessage("ScoreKan",St.Ltext, SendMessageOptions.DontRequireReceiver);
			St.Stobj.SendMessage("succesOnKan", SendMessageOptions.DontRequireReceiver);
			Destroy(clone);
			clone = (GameObject)Instantiate(P_Attack, transform.position, transform.rotation);
			clone.transform.parent = St._player.transform;
			// The attack pose shows for 0.5 s, then the run visual returns.
			yield return new WaitForSeconds (0.5f);
			Destroy(clone);
			clone = (GameObject)Instantiate(P_Run, transform.position, transform.rotation);
			clone.transform.parent = St._player.transform;
		}
	}
	public void OnTriggerExit (Collider other){
	}
	public void PEnterButtonKan (){
	}
	public void PDownButtonKan (){
	}
	public void PPressButtonKan (){
	}
	/// <summary>
	/// DeadCollider stays off for 1 s in total: the 0.5 s attack pose, then another 0.5 s after
	/// running resumes; it stays off while an item is active.
	/// </summary>
	public IEnumerator PAttackKan (){
		St.St_ScoreInt += 1;
		if(St.Languag) {
			St.Ltext = string.Empty + ( St.St_ScoreInt * 100 ) + "点";
		} else {
			St.Ltext = string.Empty + ( St.St_ScoreInt * 100 ) + "pt";
		}
		St.Stobj.SendMessage("ScoreKan",St.Ltext, SendMessageOptions.DontRequireReceiver);
		St.Stobj.SendMessage("succesOnKan", SendMessageOptions.DontRequireReceiver);
		DeadCollider.collider.enabled = false;
		// AttackTrue stops Update from setting velocity and blocks further "Enemy" triggers until
		// the attack pose ends.
		AttackTrue = true;
		Destroy(clone);
		clone = (GameObject)Instantiate(P_Attack, transform.position, transform.rotation);
		clone.transform.parent = St._player.transform;
		yield return new WaitForSeconds (0.5f);
		Destroy(clone);
		clone = (GameObject)Instantiate(P_Run, transform.position, transform.rotation);
		clone.transform.parent = St._player.transform;
		AttackTrue = false;
		yield return new WaitForSeconds (0.5f);
		// The collider stays off if an item is active, and BarEndKan turns it back on later.
		DeadCollider.collider.enabled = !ItemTrue;
	}
	/// <summary>
	/// Reverses an Item pickup: ends item mode, re-enables DeadCollider, halves both speeds and
	/// hides the aura.
	/// </summary>
	public void BarEndKan(){
		ItemTrue = false;
		DeadCollider.collider.enabled = true;
		PlayerMoveX *= 0.5f;
		PlayerMoveY *= 0.5f;
		AuraObj.SetActiveRecursively(false);
	}
}
