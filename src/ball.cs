using UnityEngine;
using System.Collections;

[System.Serializable]
public class ball : MonoBehaviour
 {

/// <summary>
/// Possible pass targets. Slot 0 is where each round starts, slots 0 to 4 are moved between rounds,
/// and slot 5 is the fallback target when the arc maths yields NaN.
/// </summary>
public GameObject[] EnemyArr = new GameObject[6];
/// <summary>
/// Starting positions of slots 0 to 4, cached in Start so each new round can restore them before
/// adding random jitter.
/// </summary>
private Vector3[] EnemyPosiArr = new Vector3[6];
public TrailRenderer trail;
public GameObject PIdol,PKamae,PAttack,PDead;
public GameObject HitEff;
public GameObject TxtEff;
public GameObject rad;
/// <summary>
/// SPosi is horizontal distance flown on the current pass and GPosi is the pass's total horizontal
/// distance; their ratio drives the height arc.
/// </summary>
private float SPosi,GPosi;
/// <summary>
/// Distance moved per 0.02 s step, before braking; each successful return adds 0.015.
/// </summary>
private float sokudo = 0.2f;
private float brake;
private Vector3 vec;
private GameObject TarGetPosi,ReleaseObj;
private int PassCount;
private int BallBowPosi;
private int rand;
/// <summary>
/// When true the ball flies straight at reduced speed with a trail instead of following the z arc.
/// </summary>
private bool ZStopBoo;
/// <summary>
/// Latches the NaN fallback so it runs once per pass; ReleaseKan clears it.
/// </summary>
private bool errorBoo;
private float time_update=0.02f;

 void Update () {
	// Fixed 0.02 s step. Subtracting instead of zeroing carries the leftover time, but at most one
	// step runs per frame.
	time_update += Time.deltaTime;
    if(time_update >= 0.02f) {
	time_update -= 0.02f;

	if(St.PlayerStopBoo == false){
	if(ZStopBoo == false){
		// brake is reset on every step, so the 0.3 set in the NaN branch only affects the step
		// where it is set.
		brake = 1;
		vec = (TarGetPosi.transform.position - transform.position).normalized;
		SPosi += (Mathf.Abs(vec.x) * (sokudo * brake));
		// Arc height peaks when SPosi/GPosi reaches about 0.44, since 3.6 × 0.44 ≈ π/2. For
		// example, at halfway the angle is 1.8, d ≈ 0.97, and z ≈ -5.6; at launch z is -1.7.
		var d = Mathf.Sin(SPosi/GPosi*3.6f);

		// GPosi of zero makes the ratio NaN or infinite, so the sine is NaN and the ball is sent
		// to slot 5 instead.
		if (float.IsNaN(d)) {
			if (errorBoo == false) {
				print ("error");
				brake = 0.3f;
				TarGetPosi = EnemyArr[5];
				trail.enabled = true;
				errorBoo = true;
			}
		} else {
			Vector3 zPos = transform.position;
			zPos.z = (d * -4) - 1.7f;
			transform.position = zPos;
			trail.enabled = false;
		}
	}
	else {
		brake = 0.2f;
		vec = (TarGetPosi.transform.position - transform.position).normalized;
		trail.enabled = true;
	}
	// x and y are applied separately along the direction to the target; z is only changed by the
	// arc above.
	Vector3 xPos = transform.position;
	xPos.x = transform.position.x + vec.x * (sokudo * brake);
	transform.position = xPos;
	Vector3 yPos = transform.position;
	yPos.y = transform.position.y + vec.y * (sokudo * brake);
	transform.position = yPos;
	}
   }
  }

IEnumerator Start () {
  BallBowPosi = 0;
  EnemyPosiArr[0] = EnemyArr[0].transform.position;
  EnemyPosiArr[1] = EnemyArr[1].transform.position;
  EnemyPosiArr[2] = EnemyArr[2].transform.position;
  EnemyPosiArr[3] = EnemyArr[3].transform.position;
  EnemyPosiArr[4] = EnemyArr[4].transform.position;
  // The two-second wait delays the first placement and targeting, so Update must not run a step
  // before then. It dereferences TarGetPosi, which is still unset.
  yield return new WaitForSeconds(2f);
  transform.position = EnemyArr[0].transform.position;
  TarGetPosi = EnemyArr[0];
 }

IEnumerator ReleaseKan () {

	// Acts only while play is paused, which OnTriggerEnter does on every catch.
	if(St.PlayerStopBoo == true)
	{
		// Remembers the thrower so hankan can send the ball back to it.
		ReleaseObj = TarGetPosi;
		PassCount += 1;
		SPosi = 0;
		// The target range widens with each pass. Passes 1 and 2 draw 1 to 3, pass 3 draws 0 to 7,
		// pass 4 draws 0 to 8, and later passes draw 0 to 9. Random.Range excludes the upper
		// bound.
		if(PassCount <= 2)
		{
			rand = Random.Range(1,4);
			// Repeating the previous target is avoided by stepping one slot up. For example, if
			// the last target was 2 and the draw is 2, the target becomes 3.
			if(BallBowPosi == rand)
				{
				 rand = 1 + rand;
				 TarGetPosi = EnemyArr[rand];
				}
			else TarGetPosi = EnemyArr[rand];
		}
		else if(PassCount <= 3)
		{
			rand = Random.Range(0,8);
			if(BallBowPosi == rand)
				{
				 rand = 1 + rand;
				 TarGetPosi = EnemyArr[rand];
			 }
			else TarGetPosi = EnemyArr[rand];
		}
		else if(PassCount <= 4)
		{
			rand = Random.Range(0,9);
			if(BallBowPosi == rand)
				{
				 rand = 1 + rand;
				 TarGetPosi = EnemyArr[rand];
				}
			else TarGetPosi = EnemyArr[rand];
		}
		else
		{
			rand = Random.Range(0,10);
			if(BallBowPosi == rand)
				{
				 rand = 1 + rand;
				 TarGetPosi = EnemyArr[rand];
				}
			else TarGetPosi = EnemyArr[rand];
		}
		BallBowPosi = rand;
		yield return new WaitForSeconds(0.1f);
		// Indices up to 4 get the arc and a "missOnKan" message. Higher indices fly straight and
		// send "paperKan".
		if(rand <= 4) {ZStopBoo = false;St.Stobj.SendMessage("missOnKan", SendMessageOptions.DontRequireReceiver);}
		else
		{
			ZStopBoo = true;
			St.Stobj.SendMessage("paperKan", SendMessageOptions.DontRequireReceiver);
		}
		// Horizontal distance to the new target. If it is zero, Update takes the NaN branch.
		GPosi = TarGetPosi.transform.position.x - transform.position.x;
		GPosi = Mathf.Abs(GPosi);
		errorBoo = false;
		St._player.tag = "Player";
		St.PlayerStopBoo = false;
	}
}

IEnumerator OnTriggerEnter (Collider other) {
	// A catch point was reached. The player's tag tells whether the ball is still being passed
	// ("Player") or was returned by hankan ("damage").
	if(other.gameObject.tag == "IsTrigger")
	{
	   St.PlayerStopBoo = true;
	   if(St._player.tag == "Player")
	   {
		  transform.position = other.gameObject.transform.position;
		  other.gameObject.transform.parent.gameObject.SendMessage("OnAttackKan", SendMessageOptions.DontRequireReceiver);
	   }
	   else
	   {
		   // The returned ball counts as a success: counters reset, speed rises, and the catcher
		   // is told it died.
		   BallBowPosi = 0;
		   PassCount = 0;
		   St.Stobj.SendMessage("SuccessKan", SendMessageOptions.DontRequireReceiver);
		   sokudo += 0.015f;
		   other.gameObject.transform.parent.gameObject.SendMessage("OnDeadKan", SendMessageOptions.DontRequireReceiver);
		   this.GetComponent<Renderer>().enabled = false;
		   St._player.tag = "Player";

		   yield return new WaitForSeconds(0.5f);
		   // Parks the hidden ball off screen while the round resets.
		   transform.position = new Vector3(-15,0,0);
		   yield return new WaitForSeconds(2.5f);
		   // Copies the cached y of slots 0 to 3, and the cached x of slot 4, onto each slot's
		   // parent. Then it jitters them: slots 0 and 1 by -1.0 to 0.1, slots 2 and 3 by ±1.2,
		   // and slot 4 in x by ±0.8.
		   var Ath = EnemyArr[0].transform.parent.transform.position;
		   Ath.y = EnemyPosiArr[0].y;
		   EnemyArr[0].transform.parent.transform.position = Ath;
		   var Bth = EnemyArr[1].transform.parent.transform.position;
		   Bth.y = EnemyPosiArr[1].y;
		   EnemyArr[1].transform.parent.transform.position = Bth;
		   var Cth = EnemyArr[2].transform.parent.transform.position;
		   Cth.y = EnemyPosiArr[2].y;
		   EnemyArr[2].transform.parent.transform.position = Cth;
		   var Dth = EnemyArr[3].transform.parent.transform.position;
		   Dth.y = EnemyPosiArr[3].y;
		   EnemyArr[3].transform.parent.transform.position = Dth;
		   var Eth = EnemyArr[4].transform.parent.transform.position;
		   Eth.x = EnemyPosiArr[4].x;
		   EnemyArr[4].transform.parent.transform.position = Eth;
		   var aYth = EnemyArr[0].transform.parent.transform.position;
		   aYth.y = EnemyArr[0].transform.parent.transform.position.y + Random.Range(-1.0f,0.1f);
		   EnemyArr[0].transform.parent.transform.position = aYth;
		   var bYth = EnemyArr[1].transform.parent.transform.position;
		   bYth.y = EnemyArr[1].transform.parent.transform.position.y + Random.Range(-1.0f,0.1f);
		   EnemyArr[1].transform.parent.transform.position = bYth;
		   var cYth = EnemyArr[2].transform.parent.transform.position;
		   cYth.y = EnemyArr[2].transform.parent.transform.position.y + Random.Range(-1.2f,1.2f);
		   EnemyArr[2].transform.parent.transform.position = cYth;
		   var dYth = EnemyArr[3].transform.parent.transform.position;
		   dYth.y = EnemyArr[3].transform.parent.transform.position.y + Random.Range(-1.2f,1.2f);
		   EnemyArr[3].transform.parent.transform.position = dYth;
		   var eYth = EnemyArr[4].transform.parent.transform.position;
		   eYth.x = EnemyArr[4].transform.parent.transform.position.x + Random.Range(-0.8f,0.8f);
		   EnemyArr[4].transform.parent.transform.position = eYth;
		   transform.position = EnemyArr[0].transform.position;
		   TarGetPosi = EnemyArr[0];
		   this.GetComponent<Renderer>().enabled = true;
		   // PlayerStopBoo is still true here, so ReleaseKan proceeds and throws the next pass.
		   StartCoroutine(ReleaseKan());
	   }
	}
	else if(other.gameObject.tag == "PlayerClider")
	{
		// The ball struck the player. The game is stopped and the death sequence plays after the
		// hit effect.
		St.PlayerStopBoo = true;
		trail.enabled = false;
		St.Stobj.SendMessage("OffUpdateKan", SendMessageOptions.DontRequireReceiver);
		St.Stobj.SendMessage("GameEndKan", SendMessageOptions.DontRequireReceiver);
		PIdol.SetActiveRecursively(false);
		this.GetComponent<Renderer>().enabled = false;
		var GE = Instantiate(HitEff, transform.position, transform.rotation) as GameObject;
		yield return new WaitForSeconds(0.6f);
		transform.position = new Vector3(-15,0,0);
		Destroy(GE);
		var Gdead = Instantiate(PDead, PIdol.transform.parent.transform.position, PIdol.transform.parent.transform.rotation) as GameObject;//P_dead!!
		// Resets the spawned model's rotation to zero, discarding the rotation it was spawned
		// with.
		Gdead.transform.eulerAngles = new Vector3(0,0,0);
	}
}

IEnumerator kamaeKan () {
	// Shows the stance for 1.5 s and asks it to run "wigglee".
	PKamae.SetActiveRecursively(true);
	PKamae.SendMessage("wigglee", SendMessageOptions.DontRequireReceiver);
	yield return new WaitForSeconds(1.5f);
	PKamae.SetActiveRecursively(false);
}

IEnumerator hankan () {
	var TGE = Instantiate(TxtEff, PIdol.transform.parent.transform.position, PIdol.transform.parent.transform.rotation) as GameObject;
	// The integer draw gives 0 to 4, each selecting one taunt in the language chosen by
	// St.Languag.
	var rd = Random.Range(0,5);
	if(rd == 0) {if(St.Languag) St.Ltext = "遅い!"; else St.Ltext = "Too slow!";}
	else if(rd == 1) {if(St.Languag) St.Ltext = "見切った!"; else St.Ltext = "I anticipated that!";}
	else if(rd == 2) {if(St.Languag) St.Ltext = "あくびが出るぜ"; else St.Ltext = "You make me yawn!";}
	else if(rd == 3) {if(St.Languag) St.Ltext = "甘いな!"; else St.Ltext = "You must be kidding!";}
	else if(rd == 4) {if(St.Languag) St.Ltext = "返すぜ!"; else St.Ltext = "I’ll get back at you!";}
	else if(St.Languag) St.Ltext = "遅い!"; else St.Ltext = "Too slow!";
	St.Stobj.SendMessage("StopOnKan", SendMessageOptions.DontRequireReceiver);
	TGE.SendMessage("TextChangeKan", St.Ltext, SendMessageOptions.DontRequireReceiver);
	TGE.transform.eulerAngles = new Vector3(0,0,0);
	var Grad = Instantiate(rad, PIdol.transform.parent.transform.position, PIdol.transform.parent.transform.rotation) as GameObject;//KanP_Radi!!
	var Cthrad = Grad.transform.position;
	// Nudges the spawned effect 0.1 along z.
	Cthrad.z = Grad.transform.position.z + 0.1f;
	Grad.transform.position = Cthrad;
	PKamae.SetActiveRecursively(false);
	PIdol.SetActiveRecursively(false);
	var GPA =Instantiate(PAttack, PIdol.transform.parent.transform.position, PIdol.transform.parent.transform.rotation) as GameObject;//P_atk!!
	PassCount = 0;
	// The "damage" tag makes the ball's next catch-point contact take the success branch in
	// OnTriggerEnter.
	St._player.tag = "damage";
	// Turns the ball back toward the enemy that last threw it.
	TarGetPosi = ReleaseObj;
	yield return new WaitForSeconds(0.6f);
	Destroy(GPA);
	// The attack model lives for 0.6 s, then the idle pose returns.
	PIdol.SetActiveRecursively(true);
}
}
