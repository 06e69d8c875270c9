/*
 * Exercises the game-scene scripts through Scene.Manager and Scene.Player, which put St,
 * status_ngui_manager and timeSlot on St.Stobj. Most tests talk to the manager by SendMessage to
 * St.Stobj and read static St flags such as GameOverMenuBoo and PlayerStopBoo. Delays are checked
 * by running the engine to just before and just after a threshold, for example 1.9 s and then 0.2
 * s more for a two-second delay. Touches are injected by replacing Input.touches, and private
 * fields are read with Scene.Field.
 */
using UnityEngine;
using Xunit;
using es.pollitoapps.unity.admob;

/// <summary>Jobs 6 to 11 and 19: the game scene's manager, the player, the joystick, the enemy and the timer.</summary>
public class RoundTests : Scene {
	[Fact]
	public void TheHudShowsLabelsScoreLivesAndInfo() {
		status_ngui_manager hud = Manager();
		// InfoGui starts inactive so the test can see InfoNguiKan switch it on after a delay
		// rather than at once.
		hud.InfoGui.SetActiveRecursively(false);
		Engine.Step(0.02f);
		Assert.Equal("highest score", hud.TotalScoreLabel.text);
		Assert.True(hud.ani_start.activeSelf && hud.TopLeftGui.activeSelf && hud.TopRightGui.activeSelf);
		// ScoreKan and LivesKan set label text directly; the int 2 for lives appears as the string
		// "2".
		St.Stobj.SendMessage("ScoreKan", "300pt");
		St.Stobj.SendMessage("LivesKan", 2);
		St.Stobj.SendMessage("FlashAlphaKan");
		St.Stobj.SendMessage("InfoNguiKan", "Speed up!");
		Assert.Equal("300pt", hud.ScoreUILAbel.text);
		Assert.Equal("2", hud.lives.text);
		Assert.Equal("Speed up!", hud.InfoLabel.text);
		Assert.False(hud.InfoGui.activeSelf);
		// InfoNguiKan is sent at 0.02 s. The popup shows within 0.12 s of it and is hidden again
		// within 1.62 s of it, and ani_start is destroyed by 6.04 s of scene time.
		Engine.Run(0.12f);
		Assert.True(hud.InfoGui.activeSelf && hud.InfoGuiAnime.isPlaying);
		Engine.Run(1.5f);
		Assert.False(hud.InfoGui.activeSelf);
		Engine.Run(4.4f);
		Assert.True(hud.ani_start == null);
	}

	[Fact]
	public void TheRoundEndShowsTheResults() {
		status_ngui_manager hud = Manager();
		hud.gamecomp.SetActiveRecursively(false);
		// Best 200 and St_ScoreInt 3 give a shown score of 3 × 100 = 300pt. That beats 200, so
		// both the stored best and TotalScore become 300.
		PlayerPrefs.SetInt("BestScore", 200);
		St.St_ScoreInt = 3;
		St.Stobj.SendMessage("GameEndKan");
		Assert.True(St.GameOverMenuBoo);
		// The results are still hidden at 1.6 s and shown by 1.9 s. At that point the ad is shown,
		// and the top HUD and the fade are hidden.
		Engine.Run(1.6f);
		Assert.False(hud.gamecomp.activeSelf);
		Engine.Run(0.3f);
		Assert.Equal("300pt", hud.Score.text);
		Assert.Equal("300pt", hud.TotalScore.text);
		Assert.Equal(300, PlayerPrefs.GetInt("BestScore"));
		Assert.True(AdMobManager.instance.shown && hud.gamecomp.activeSelf && hud.menu_button.activeSelf);
		Assert.False(hud.TopLeftGui.activeSelf || hud.TopRightGui.activeSelf || hud.fadein.activeSelf);
	}

	[Fact]
	public void TheResultsComeOnceAndKeepAnUnbeatenBest() {
		// GameEndKan arrives at 0, 0.5 and 2.5 s, yet the texts match one result for score 3. The
		// stored best of 500 beats 300 and is kept, and Japanese uses the 点 suffix in place of pt.
		Application.systemLanguage = SystemLanguage.Japanese;
		status_ngui_manager hud = Manager();
		PlayerPrefs.SetInt("BestScore", 500);
		St.St_ScoreInt = 3;
		St.Stobj.SendMessage("GameEndKan");
		Engine.Run(0.5f);
		St.Stobj.SendMessage("GameEndKan");
		Engine.Run(2f);
		St.Stobj.SendMessage("GameEndKan");
		Engine.Run(2f);
		Assert.Equal("300点", hud.Score.text);
		Assert.Equal("500点", hud.TotalScore.text);
		Assert.Equal(500, PlayerPrefs.GetInt("BestScore"));
	}

	[Fact]
	public void PauseStopsTimeAndReopenRunsIt() {
		status_ngui_manager hud = Manager();
		// pause_NeoKan sets timeScale to 0 and shows the ad and the pause panel. An app pause and
		// resume pair during that pause leaves timeScale at 0, and only reopen's OnClick restores
		// 1. Outside a player pause, OnApplicationPause true and false switch timeScale between 0
		// and 1.
		St.Stobj.SendMessage("pause_NeoKan");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AdMobManager.instance.shown && hud.poause_now.activeSelf);
		St.Stobj.SendMessage("OnApplicationPause", true);
		St.Stobj.SendMessage("OnApplicationPause", false);
		Assert.Equal(0f, Time.timeScale);
		Add<reopen>(Obj("reopen")).SendMessage("OnClick");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AdMobManager.instance.shown || hud.poause_now.activeSelf);
		St.Stobj.SendMessage("OnApplicationPause", true);
		Assert.Equal(0f, Time.timeScale);
		St.Stobj.SendMessage("OnApplicationPause", false);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AnAppPauseDoesNotStopTheResults() {
		status_ngui_manager hud = Manager();
		// Once GameEndKan has been sent, an app pause leaves timeScale at 1, so the results still
		// appear by 2 s.
		St.Stobj.SendMessage("GameEndKan");
		St.Stobj.SendMessage("OnApplicationPause", true);
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(2f);
		Assert.True(hud.gamecomp.activeSelf && !hud.TopLeftGui.activeSelf);
	}

	[Fact]
	public void RepeatReloadsTheLevelAndTheMenuButtonLoadsTheMenu() {
		// Loading stage2 first makes the reload visible: after repeat the level is still stage2,
		// and St.Stobj is gone with the old scene. Manager is therefore built again before
		// menu_button2 is tried.
		Application.LoadLevel("stage2");
		Engine.Step(0.02f);
		Manager();
		Add<repeat_button>(Obj("repeat")).SendMessage("OnClick");
		Engine.Step(0.02f);
		Assert.Equal("stage2", Application.loadedLevelName);
		Assert.True(St.Stobj == null);
		Manager();
		St.Stobj.SendMessage("menu_button2");
		Engine.Step(0.02f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ThePlayerRunsScoresTakesAnItemAndEndsInTheWater() {
		GameObject p = Player();
		player pl = p.GetComponent<player>();
		// Player() sets PlayerMoveX to 4. After landing on Floor and touching, velocity x is still
		// 0 at 0.92 s after the touch began and is 2 by 1.12 s.
		Engine.Run(0.2f);
		Enter(p, "Floor");
		Touch(200, 200, TouchPhase.Began);
		Engine.Step(0.02f);
		Touch(250, 200);
		Engine.Run(0.9f);
		Assert.Equal(0f, p.rigidbody.velocity.x);
		Engine.Run(0.2f);
		Assert.Equal(2f, p.rigidbody.velocity.x, 3);
		Assert.Equal("P_Run(Clone)", Field<GameObject>(pl, "clone").name);
		// The Enemy-tagged child area sits under a Recorder. Entering it adds 1 to St_ScoreInt,
		// shows 100pt and sends OnDeadKan to the parent.
		GameObject enemy = Obj("enemy");
		Recorder dead = Add<Recorder>(enemy);
		GameObject area = Obj("area", "Enemy", enemy);
		Add<Collider>(area);
		p.SendMessage("OnTriggerEnter", area.collider);
		Assert.Equal(1, St.St_ScoreInt);
		Assert.Equal("100pt", St.Stobj.GetComponent<status_ngui_manager>().ScoreUILAbel.text);
		Assert.Contains("OnDeadKan", dead.got);
		Engine.Run(0.95f);
		// An Item raises PlayerMoveX from 4 to 8, and the PCollider is off 0.1 s later. The speed
		// is back to 4 by 0.3 s.
		Enter(p, "Item");
		Assert.Equal(8f, pl.PlayerMoveX);
		Engine.Run(0.1f);
		Assert.False(pl.DeadCollider.collider.enabled);
		Engine.Run(0.2f);
		Assert.Equal(4f, pl.PlayerMoveX);
		// With no touches the player switches to its idle clone within 0.1 s.
		Input.touches = new UnityEngine.Touch[0];
		Engine.Run(0.1f);
		Assert.Equal("P_Idol(Clone)", Field<GameObject>(pl, "clone").name);
		// Water ends the round after two seconds: GameOverMenuBoo is false at 1.9 s and true at
		// 2.1 s.
		Enter(p, "Water");
		Engine.Run(1.9f);
		Assert.False(St.GameOverMenuBoo);
		Engine.Run(0.2f);
		Assert.True(St.GameOverMenuBoo);
	}

	[Fact]
	public void TheJoystickGivesAxesFromHowFarTheTouchMoved() {
		// With range 100, a touch moved from (200,200) to (250,120) gives X = 50/100 = 0.5 and Y =
		// -80/100 = -0.8. Moving 400 to the right clamps X at 1, and lifting the finger brings the
		// sum of both axes to 0.
		Add<Joystick>(Obj("joystick")).range = 100;
		Touch(200, 200, TouchPhase.Began);
		Engine.Step(0.02f);
		Touch(250, 120);
		Engine.Step(0.02f);
		Assert.Equal(0.5f, Joystick.St_JoyX, 4);
		Assert.Equal(-0.8f, Joystick.St_JoyY, 4);
		Touch(600, 200);
		Engine.Step(0.02f);
		Assert.Equal(1f, Joystick.St_JoyX);
		Input.touches = new UnityEngine.Touch[0];
		Engine.Step(0.02f);
		Assert.Equal(0f, Joystick.St_JoyX + Joystick.St_JoyY);
	}

	/// <summary>
	/// Builds an enemy whose own collider is a trigger, with an Enemy-tagged child as DeadCollider;
	/// Fill supplies the remaining public fields.
	/// </summary>
	enemy Enemy() {
		GameObject e = Obj("enemy");
		Add<Rigidbody>(e);
		Add<Collider>(e).isTrigger = true;
		enemy en = Add<enemy>(e);
		en.DeadCollider = Obj("hit", "Enemy", e);
		Add<Collider>(en.DeadCollider);
		return Fill(en);
	}

	[Fact]
	public void TheEnemyLandsRunsTurnsAttacksAndDies() {
		GameObject p = Player();
		GameObject e = Enemy().gameObject;
		Engine.Step(0.02f);
		Enter(p, "Floor");
		Enter(e, "Floor");
		// After landing the enemy is still Untagged at 0.9 s. By 1.1 s it is tagged suck, its
		// collider is no longer a trigger, and each velocity component is between 0.5 and 1 in
		// size.
		Engine.Run(0.9f);
		Assert.Equal("Untagged", e.tag);
		Engine.Run(0.2f);
		Vector3 v = e.rigidbody.velocity;
		Assert.Equal("suck", e.tag);
		Assert.InRange(Mathf.Abs(v.x), 0.5f, 1f);
		Assert.InRange(Mathf.Abs(v.y), 0.5f, 1f);
		Assert.False(e.collider.isTrigger);
		// Left and Top walls negate the x and y velocity components.
		Enter(e, "Left");
		Enter(e, "Top");
		Engine.Run(0.05f);
		Assert.Equal(-v.x, e.rigidbody.velocity.x);
		Assert.Equal(-v.y, e.rigidbody.velocity.y);
		// The player's PCollider touching the enemy stops the player. It also gives the player an
		// x force of -700 times the enemy's current x velocity.
		e.SendMessage("OnTriggerEnter", p.GetComponent<player>().DeadCollider.collider);
		Assert.True(St.PlayerStopBoo);
		Assert.Equal(-700f * -v.x, p.rigidbody.force.x, 2);
		// The flipped y velocity holds at 2.4 s and becomes 1 by 2.6 s. The round ends between 2.6
		// and 3.1 s after the hit.
		Engine.Run(2.4f);
		Assert.Equal(-v.y, e.rigidbody.velocity.y);
		Engine.Run(0.2f);
		Assert.Equal(1f, e.rigidbody.velocity.y);
		Assert.False(St.GameOverMenuBoo);
		Engine.Run(0.5f);
		Assert.True(St.GameOverMenuBoo);
		// OnDeadKan disables DeadCollider. A later player touch then shows the P_Dead clone and
		// applies a z force of -560, and the enemy is destroyed within 3.1 s.
		e.SendMessage("OnDeadKan");
		Assert.False(e.GetComponent<enemy>().DeadCollider.collider.enabled);
		e.SendMessage("OnTriggerEnter", p.GetComponent<player>().DeadCollider.collider);
		Assert.Equal("P_Dead(Clone)", Field<GameObject>(e.GetComponent<enemy>(), "clone").name);
		Assert.Equal(-560f, e.rigidbody.force.z, 2);
		Engine.Run(3.1f);
		Assert.True(e == null);
	}

	[Fact]
	public void AnEnemyOnlyDiesOnceLandedAndDrownsInWater() {
		Manager();
		Recorder miss = Add<Recorder>(St.Stobj);
		GameObject e = Enemy().gameObject;
		Engine.Step(0.02f);
		// Before landing, OnDeadKan does not remove the enemy even after 3.1 s. Water destroys it
		// on the next step, and the manager receives missOnKan.
		e.SendMessage("OnDeadKan");
		Engine.Run(3.1f);
		Assert.False(e == null);
		Enter(e, "Water");
		Engine.Step(0.02f);
		Assert.True(e == null);
		Assert.Contains("missOnKan", miss.got);
	}

	[Fact]
	public void TheTimerCountsDownAndEndsTheRoundOnce() {
		timeSlot timer = Manager().GetComponent<timeSlot>();
		// The timer shows 69 just after one second, which is consistent with a start of 70. After
		// 69 s more it reads 0 and ends the round, and it stays at 0 afterwards.
		Engine.Run(1.02f);
		Assert.Equal("Time : 69", timer.TimeGui.text);
		Engine.Run(69f);
		Assert.Equal("Time : 0", timer.TimeGui.text);
		Assert.True(St.GameOverMenuBoo);
		Engine.Run(3f);
		Assert.Equal("Time : 0", timer.TimeGui.text);
	}

	[Fact]
	public void TheTimerTakesFiveMoreSecondsAndStops() {
		timeSlot timer = Manager().GetComponent<timeSlot>();
		Engine.Run(1.5f);
		// PluswatchKan at 1.5 s adds five seconds, so at 2.5 s the time is 70 − 2.5 + 5 = 72.5,
		// shown as 73. After StopwatchKan the display reads 72 five seconds later, not about 67.
		St.Stobj.SendMessage("PluswatchKan");
		Engine.Run(1f);
		Assert.Equal("Time : 73", timer.TimeGui.text);
		St.Stobj.SendMessage("StopwatchKan");
		Engine.Run(5f);
		Assert.Equal("Time : 72", timer.TimeGui.text);
	}

	[Fact]
	public void TheDeadZoneKnocksOutThePlayerAndEndsTheRound() {
		GameObject p = Player();
		Engine.Run(0.2f);
		Enter(p, "Floor");
		Engine.Run(1.1f);
		// A DeadCollider entered by a Player-tagged collider stops the player and disables its
		// PCollider. The round ends between 2.9 and 3.1 s later.
		Enter(Add<DeadCollider>(Obj("dead zone")).gameObject, "Player");
		Assert.True(St.PlayerStopBoo);
		Assert.False(p.GetComponent<player>().DeadCollider.collider.enabled);
		Engine.Run(2.9f);
		Assert.False(St.GameOverMenuBoo);
		Engine.Run(0.2f);
		Assert.True(St.GameOverMenuBoo);
	}
}
