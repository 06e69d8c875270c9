/*
 * Tests the stage scripts one at a time. The constructor builds the manager with a player and a
 * kamera object and adds a Recorder to St.Stobj, so every message a script sends to the manager
 * lands in manager.got in order. Each test creates the script's object, sets or fills its public
 * fields, and sends it trigger, collision, click or script-specific messages. It then advances
 * time and compares positions, active flags, tags and recorded messages. The player and camera
 * objects are reached through St._player and St._kamera.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Jobs 12 to 18 and 20 to 23: the ball, gates, bars, targets, blocks, fish, barrel, camera, fades,
/// drag and the triggers and buttons.</summary>
public class WorldTests : Scene {
	readonly Recorder manager;

	public WorldTests() {
		Manager(Obj("player", "Player"), Obj("kamera"));
		manager = Add<Recorder>(St.Stobj);
	}

	[Fact]
	public void TheBallPassesIsReturnedAndKillsItsThrower() {
		// PlayerStopBoo starts true so the test can see the first ReleaseKan clear it.
		St.PlayerStopBoo = true;
		GameObject b = Obj("ball");
		Add<Renderer>(b);
		ball bl = Add<ball>(b);
		Recorder[] opponents = new Recorder[6];
		// Six opponents each own an IsTrigger child at x = 2i − 5 (−5 to 5), with y alternating −3
		// and 3, so every target has its own position.
		for (int i = 0; i < 6; i++) {
			opponents[i] = Add<Recorder>(Obj("opponent" + i));
			bl.EnemyArr[i] = Obj("target" + i, "IsTrigger", opponents[i].gameObject);
			Add<Collider>(bl.EnemyArr[i]);
			bl.EnemyArr[i].transform.position = new Vector3(i * 2 - 5, i % 2 * 6 - 3, 0);
		}
		bl.PIdol = Obj("PIdol", "Untagged", St._player);
		Fill(bl);
		Engine.Run(2.1f);
		Assert.Equal(bl.EnemyArr[0].transform.position.x, b.transform.position.x);
		// The round's first pass, thrown by opponent 0, is returned to opponent 0.
		b.SendMessage("OnTriggerEnter", bl.EnemyArr[0].collider);
		Assert.Contains("OnAttackKan", opponents[0].got);
		// ReleaseKan sets the private TarGetPosi to one of opponents 1 to 3, clears PlayerStopBoo
		// and sends missOnKan to the manager. Over the next 0.1 s the ball closes in on that
		// opponent's x.
		b.SendMessage("ReleaseKan");
		Engine.Run(0.12f);
		GameObject thrower = Field<GameObject>(bl, "TarGetPosi");
		Assert.InRange(Array.IndexOf(bl.EnemyArr, thrower), 1, 3);
		Assert.False(St.PlayerStopBoo);
		Assert.Contains("missOnKan", manager.got);
		float gap = Mathf.Abs(thrower.transform.position.x - b.transform.position.x);
		Engine.Run(0.1f);
		Assert.True(Mathf.Abs(thrower.transform.position.x - b.transform.position.x) < gap);
		// kamaeKan shows PKamae, which is hidden again within 1.6 s.
		b.SendMessage("kamaeKan");
		Assert.True(bl.PKamae.activeSelf);
		Engine.Run(1.6f);
		Assert.False(bl.PKamae.activeSelf);
		// hankan tags the player damage and sets St.Ltext to one of five taunts. It also points
		// TarGetPosi back at opponent 0 and hides PIdol for less than 0.7 s.
		b.SendMessage("hankan");
		Assert.Equal("damage", St._player.tag);
		Assert.Contains(St.Ltext, new[] { "Too slow!", "I anticipated that!", "You make me yawn!", "You must be kidding!", "I’ll get back at you!" });
		Assert.Same(bl.EnemyArr[0], Field<GameObject>(bl, "TarGetPosi"));
		Assert.False(bl.PIdol.activeSelf);
		Engine.Run(0.7f);
		Assert.True(bl.PIdol.activeSelf);
		// The ball reaching opponent 0 sends SuccessKan to the manager and OnDeadKan to the
		// opponent, hides the ball and sets sokudo to 0.215. After 3.1 s the ball is visible at
		// opponent 0's x, and the player tag is Player again.
		b.SendMessage("OnTriggerEnter", bl.EnemyArr[0].collider);
		Assert.Contains("SuccessKan", manager.got);
		Assert.Contains("OnDeadKan", opponents[0].got);
		Assert.False(b.renderer.enabled);
		Assert.Equal(0.215f, Field<float>(bl, "sokudo"), 4);
		Engine.Run(3.1f);
		Assert.True(b.renderer.enabled);
		Assert.Equal(bl.EnemyArr[0].transform.position.x, b.transform.position.x);
		Assert.Equal("Player", St._player.tag);
		// The restart throws at once, also when the engine reports the ball inside opponent 0's area;
		// a later pass is returned to the opponent that caught it.
		b.SendMessage("OnTriggerEnter", bl.EnemyArr[0].collider);
		Engine.Run(0.12f);
		thrower = Field<GameObject>(bl, "TarGetPosi");
		int t = Array.IndexOf(bl.EnemyArr, thrower);
		Assert.InRange(t, 1, 3);
		b.SendMessage("OnTriggerEnter", thrower.collider);
		b.SendMessage("ReleaseKan");
		Engine.Run(0.12f);
		b.SendMessage("hankan");
		Assert.Same(thrower, Field<GameObject>(bl, "TarGetPosi"));
		b.SendMessage("OnTriggerEnter", thrower.collider);
		Assert.Contains("OnDeadKan", opponents[t].got);
		// The first pass after that restart goes back to opponent 0, not to the one just killed.
		Engine.Run(3.1f);
		b.SendMessage("hankan");
		Assert.Same(bl.EnemyArr[0], Field<GameObject>(bl, "TarGetPosi"));
	}

	[Fact]
	public void TheBallHittingThePlayerEndsTheRound() {
		GameObject b = Obj("ball");
		Add<Renderer>(b);
		ball bl = Add<ball>(b);
		bl.PIdol = Obj("PIdol", "Untagged", St._player);
		Fill(bl);
		// A PlayerClider hit ends the round at once and hides PIdol and the ball. Within 0.7 s the
		// ball is parked at x = −15.
		Enter(b, "PlayerClider");
		Assert.True(St.GameOverMenuBoo && St.PlayerStopBoo);
		Assert.False(bl.PIdol.activeSelf || b.renderer.enabled);
		Engine.Run(0.7f);
		Assert.Equal(-15f, b.transform.position.x);
	}

	[Fact]
	public void AGoalGateLightsWhileAHitIsInside() {
		// While a Hit is inside, GoalGate3 sets St.GateTrue3 and swaps its clone from gate0 to
		// gate1, and entry sends succesOnKan. Exit clears the flag and restores gate0.
		GameObject g = Obj("GoalGate3");
		GoalGate gate = Fill(Add<GoalGate>(g));
		Engine.Step(0.02f);
		Assert.Equal("gate0(Clone)", Field<GameObject>(gate, "clone").name);
		Enter(g, "Hit");
		Assert.True(St.GateTrue3);
		Assert.Equal("gate1(Clone)", Field<GameObject>(gate, "clone").name);
		Assert.Contains("succesOnKan", manager.got);
		Enter(g, "Hit", "OnTriggerExit");
		Assert.False(St.GateTrue3);
		Assert.Equal("gate0(Clone)", Field<GameObject>(gate, "clone").name);
	}

	[Fact]
	public void TheTimeBarShrinksThenEnds() {
		GameObject bar = Obj("bar");
		// Width 2 with Speed 10 shrinks by 0.2 per 0.05 s step, so it is 1.8 after one step and 0
		// after ten steps (0.5 s). Only the following step destroys the bar and sends BarEndKan to
		// both SendObj and the player.
		bar.transform.localScale = new Vector3(2, 1, 1);
		Hp_TimeType time = Add<Hp_TimeType>(bar);
		time.Speed = 10;
		time.DestroyObj = bar;
		time.SendObj = Obj("send");
		Recorder send = Add<Recorder>(time.SendObj);
		Recorder player = Add<Recorder>(St._player);
		Engine.Step(0.05f);
		Assert.Equal(1.8f, bar.transform.localScale.x, 4);
		Engine.Run(0.45f, 0.05f);
		Assert.Equal(0f, bar.transform.localScale.x, 4);
		Assert.Empty(send.got);
		Engine.Step(0.05f);
		Assert.True(bar == null);
		Assert.Contains("BarEndKan", send.got);
		Assert.Contains("BarEndKan", player.got);
	}

	[Fact]
	public void AHitTargetBurstsAndJumps() {
		GameObject t = Obj("target");
		// The 30-particle burst is placed at the target's spot (x 20) before it moves. The next
		// step moves the target into x −5..8 and y −4..4 with z set to 0.
		t.transform.position = new Vector3(20, 20, 5);
		DemoSceneTarget target = Fill(Add<DemoSceneTarget>(t));
		Enter(t, "Player");
		Assert.Equal(30, target.hitEffect.particleCount);
		Assert.Equal(20f, target.hitEffect.transform.position.x);
		Assert.Equal(20f, t.transform.position.x);
		Engine.Step(0.02f);
		Assert.InRange(t.transform.position.x, -5f, 8f);
		Assert.InRange(t.transform.position.y, -4f, 4f);
		Assert.Equal(0f, t.transform.position.z);
	}

	[Theory]
	[InlineData(typeof(rigidbody))]
	[InlineData(typeof(rigidbody_ikada))]
	[InlineData(typeof(rigid_exp))]
	public void ABlockShowsOnlyInTheCamerasAreaAndItsIconWhenStill(Type kind) {
		// Every block type goes through the same steps. Outside the camera area it is kinematic
		// and hidden, and entering the stage_collider makes it dynamic and visible. catch_icon is
		// read after the first step, so the object the script holds then is the one checked.
		GameObject block = Obj("block", "rigidbody");
		Add<Rigidbody>(block);
		Add<Renderer>(block);
		Add<Collider>(block);
		Component c = (Component)Add(block, kind);
		kind.GetField("catch_icon").SetValue(c, Prefab("icon"));
		GameObject area = Obj("camera");
		Add<stage_collider>(area);
		Engine.Step(0.02f);
		GameObject icon = (GameObject)kind.GetField("catch_icon").GetValue(c);
		Assert.True(block.rigidbody.isKinematic && !block.renderer.enabled);
		area.SendMessage("OnTriggerEnter", block.collider);
		Assert.False(block.rigidbody.isKinematic || !block.renderer.enabled);
		// The icon appears once the block has been still for between 1.4 and 1.6 s, and movement
		// hides it on the next step. Leaving the area makes the block kinematic and hidden again,
		// and the icon then stays off.
		Engine.Run(1.4f);
		Assert.False(icon.activeSelf);
		Engine.Run(0.2f);
		Assert.True(icon.activeSelf);
		block.rigidbody.velocity = new Vector3(1, 0, 0);
		Engine.Step(0.02f);
		Assert.False(icon.activeSelf);
		area.SendMessage("OnTriggerExit", block.collider);
		Assert.True(block.rigidbody.isKinematic && !block.renderer.enabled);
		block.rigidbody.velocity = Vector3.zero;
		Engine.Run(1.6f);
		Assert.False(icon.activeSelf);
	}

	[Fact]
	public void ABlockKillsFastEnemiesResetsAndSoundsItsFall() {
		GameObject block = Obj("block", "rigidbody");
		Add<Rigidbody>(block);
		Add<Renderer>(block);
		rigidbody rb = Add<rigidbody>(block);
		rb.catch_icon = Prefab("icon");
		rb.EnemyHit = true;
		// zero_posi restores the y recorded at the first step (2) after the block was moved to
		// (5,5).
		block.transform.position = new Vector3(1, 2, 0);
		Engine.Step(0.02f);
		block.transform.position = new Vector3(5, 5, 0);
		block.SendMessage("zero_posi");
		Assert.Equal(2f, block.transform.position.y);
		GameObject foe = Obj("foe", "Enemy");
		Recorder dead = Add<Recorder>(foe);
		// A relative velocity of (0.39, 0.39) does not kill, even though its total speed (about
		// 0.55) exceeds the 0.4 of (0, −0.4), which does. The kill sends exactly one Jump_hit to
		// the manager, and a ground hit at y 3 sends RigidFall_BGM1.
		Hit(block, foe, 0.39f, 0.39f);
		Assert.Empty(dead.got);
		Hit(block, foe, 0, -0.4f);
		Assert.Contains("enemy_dead", dead.got);
		Assert.Equal(new[] { "Jump_hit" }, manager.got);
		Hit(block, Obj("ground"), 0, 3);
		Assert.Contains("RigidFall_BGM1", manager.got);
	}

	[Fact]
	public void AnExplodingBlockBlowsOnAHardLandingAndResets() {
		GameObject block = Obj("block", "rigidbody");
		Add<Rigidbody>(block);
		Add<Renderer>(block);
		Add<Animation>(block);
		Add<AudioSource>(block);
		rigid_exp exp = Fill(Add<rigid_exp>(block));
		Engine.Step(0.02f);
		// A landing at (1, 1.9) keeps the rigidbody tag, while (0, −2) retags the block push and
		// plays its animation with rigidExpBgm01.
		Hit(block, Obj("ground"), 1, 1.9f);
		Assert.Equal("rigidbody", block.tag);
		Hit(block, Obj("ground"), 0, -2);
		Assert.Equal("push", block.tag);
		Assert.True(block.animation.isPlaying && block.audio.isPlaying);
		Assert.Same(exp.rigidExpBgm01, block.audio.clip);
		Assert.Contains("RigidFall_BGM1", manager.got);
		// animation_exit hides the block and its icon, moves the block to z −1 and loads
		// rigidExpBgm02. zero_posi later restores the tag, the renderer and z 0 and stops the
		// animation.
		block.SendMessage("animation_exit");
		Assert.False(block.renderer.enabled || exp.catch_icon.activeSelf);
		Assert.Equal(-1f, block.transform.position.z);
		Assert.Same(exp.rigidExpBgm02, block.audio.clip);
		Engine.Run(1.6f);
		Assert.False(exp.catch_icon.activeSelf);
		block.SendMessage("zero_posi");
		Assert.Equal("rigidbody", block.tag);
		Assert.True(block.renderer.enabled && !block.animation.isPlaying);
		Assert.Equal(0f, block.transform.position.z);
		GameObject foe = Obj("foe", "Enemy");
		Recorder dead = Add<Recorder>(foe);
		// The rigid_exp_eff blast kills the Enemy-tagged foe whose collider it receives.
		Add<rigid_exp_eff>(Obj("blast")).SendMessage("OnTriggerEnter", Add<Collider>(foe));
		Assert.Contains("enemy_dead", dead.got);
	}

	[Fact]
	public void APushBlockShowsThroughItsMarkerAndOtherBlocksGo() {
		GameObject block = Obj("push", "push");
		push p = Add<push>(block);
		p.rigid_zero = Obj("marker", "rigid_zero");
		Add<Collider>(p.rigid_zero);
		rigid_zero marker = Add<rigid_zero>(p.rigid_zero);
		marker.visible = block;
		GameObject area = Obj("camera");
		Add<stage_collider>(area);
		// After the first step the push block is inactive. It shows when its rigid_zero marker
		// enters the camera area and hides when the block itself leaves, and the marker takes the
		// block's x (3).
		Engine.Step(0.02f);
		Assert.False(block.activeSelf);
		area.SendMessage("OnTriggerEnter", p.rigid_zero.collider);
		Assert.True(block.activeSelf);
		block.transform.position = new Vector3(3, 0, 0);
		area.SendMessage("OnTriggerExit", Add<Collider>(block));
		Assert.False(block.activeSelf);
		Assert.Equal(3f, p.rigid_zero.transform.position.x);
		// A stage-tagged groundToge object leaving the area and a rigidbody-tagged object entering
		// snail_delet_collider are both destroyed by the next step.
		GameObject spike = Obj("spike", "stage");
		Add<groundToge>(spike);
		area.SendMessage("OnTriggerExit", Add<Collider>(spike));
		GameObject other = Obj("other", "rigidbody");
		Add<snail_delet_collider>(Obj("snail")).SendMessage("OnTriggerEnter", Add<Collider>(other));
		Engine.Step(0.02f);
		Assert.True(spike == null && other == null);
	}

	[Fact]
	public void AFishSwimsTurnsFollowsAndIsTaken() {
		GameObject cam = Obj("camera", "MainCamera");
		Add<Camera>(cam);
		GameObject f = Obj("fish", "Enemy");
		Add<sakana>(f);
		// Near x 11 the fish swims left and faces y 180°, and near −11 it swims right and faces
		// 0°. EOffKan parents it to the player at the player's y (3), and GetKan lifts it by 1.2
		// to 4.2. It is destroyed between 1.9 and 2.1 s later.
		Engine.Step(0.04f);
		f.transform.position = new Vector3(11, 0, 0);
		Engine.Run(0.2f, 0.04f);
		float x = f.transform.position.x;
		Engine.Run(0.2f, 0.04f);
		Assert.True(f.transform.position.x < x);
		Assert.Equal(180f, f.transform.eulerAngles.y);
		f.transform.position = new Vector3(-11, 0, 0);
		Engine.Run(0.2f, 0.04f);
		x = f.transform.position.x;
		Engine.Run(0.2f, 0.04f);
		Assert.True(f.transform.position.x > x);
		Assert.Equal(0f, f.transform.eulerAngles.y);
		St._player.transform.position = new Vector3(2, 3, 0);
		f.SendMessage("EOffKan");
		Engine.Step(0.04f);
		Assert.Same(St._player.transform, f.transform.parent);
		Assert.Equal(3f, f.transform.position.y);
		f.SendMessage("GetKan");
		Assert.Equal(4.2f, f.transform.position.y);
		Engine.Run(1.9f);
		Assert.False(f == null);
		Engine.Run(0.2f);
		Assert.True(f == null);
	}

	[Fact]
	public void TappingTheBarrelSwitchesItsHitAreas() {
		GameObject holder = Obj("holder");
		GameObject drag = Obj("drag", "Untagged", holder);
		Add<DragDemoYuu>(drag);
		GameObject barrel = Obj("barrel");
		taru t = Fill(Add<taru>(barrel));
		Add<Collider>(t.SuckCllider);
		Add<Collider>(t.PlayerHitCollider);
		// TapStartKan disables both barrel colliders and parents the barrel to the drag object's
		// parent. TapOnKan re-enables them, and the manager gets paperKan and then paperKan2.
		drag.SendMessage("TapStartKan", barrel);
		Assert.False(t.SuckCllider.collider.enabled || t.PlayerHitCollider.collider.enabled);
		Assert.Same(holder.transform, barrel.transform.parent);
		drag.SendMessage("TapOnKan", barrel);
		Assert.True(t.SuckCllider.collider.enabled && t.PlayerHitCollider.collider.enabled);
		Assert.Equal(new[] { "paperKan", "paperKan2" }, manager.got);
	}

	[Fact]
	public void TheCameraRisesWithTheTargetButNeverDrops() {
		GameObject cam = Obj("camera");
		Add<CameraPosi>(cam);
		// The camera follows St._kamera up to y 5 but stays at 5 when the target drops to 2.
		St._kamera.transform.position = new Vector3(0, 5, 0);
		Engine.Step(0.02f);
		Assert.Equal(5f, cam.transform.position.y);
		St._kamera.transform.position = new Vector3(0, 2, 0);
		Engine.Step(0.02f);
		Assert.Equal(5f, cam.transform.position.y);
	}

	[Fact]
	public void FadesTintAndDrift() {
		GameObject fx = Obj("fx");
		Add<Renderer>(fx);
		CP fade = Add<CP>(fx);
		fade.DestroyObj = fx;
		// After one 0.04 s step the alpha has dropped from 0.5 to 0.25 and x has drifted to −0.1,
		// and the second step destroys the object. ColorChange applies the red color, so the
		// tint's green is 0.
		fade.StartAlpha = 0.5f;
		fade.speed = 0.25f;
		GameObject tint = Obj("tint");
		Add<Renderer>(tint);
		Add<ColorChange>(tint).color = new Color(1, 0, 0, 1);
		Engine.Step(0.04f);
		Assert.Equal(0.25f, fx.renderer.material.GetColor("_TintColor").a);
		Assert.Equal(-0.1f, fx.transform.position.x, 4);
		Assert.Equal(0f, tint.renderer.material.GetColor("_TintColor").g);
		Engine.Step(0.04f);
		Assert.True(fx == null);
	}

	[Fact]
	public void DraggingMovesAndTiltsThePlayer() {
		GameObject cam = Obj("camera");
		Add<Camera>(cam);
		DragMove drag = Add<DragMove>(cam);
		drag.player = St._player;
		// A touch at x 720 with a horizontal delta of 5 puts the player at x 3.75 and rolls it to
		// 355° (−5°). A following delta of 1 turns it to 355.25°.
		Touch(720, 100, TouchPhase.Moved, 5);
		Engine.Step(0.02f);
		Assert.Equal(3.75f, St._player.transform.position.x, 4);
		Assert.Equal(355f, St._player.transform.eulerAngles.z, 3);
		Touch(720, 100, TouchPhase.Moved, 1);
		Engine.Step(0.02f);
		Assert.Equal(355.25f, St._player.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void TriggersSendWhatTheirCodeSays() {
		Recorder player = Add<Recorder>(St._player);
		// The corner colliders send PCornerLeftKan or PCornerRightKan to the player according to
		// the left flag. snail_collider receiving attack_coli sends BossSnailHit, and the three
		// arrive in that order.
		CornerCollider left = Add<CornerCollider>(Obj("left"));
		left.left = true;
		Enter(left.gameObject, "ConnerCllider");
		Enter(Add<CornerCollider>(Obj("right")).gameObject, "ConnerCllider");
		GameObject attack = Obj("attack_coli");
		Add<snail_collider>(Obj("snail")).SendMessage("OnTriggerEnter", Add<Collider>(attack));
		Assert.Equal(new[] { "PCornerLeftKan", "PCornerRightKan", "BossSnailHit" }, player.got);
		// special4 activates both enemies when the player enters. stage3_3 disables its collider
		// and plays its animation on enemy_damage. marshHit with TarGetBoo hides the player, is
		// destroyed by the next step and sends a single SuccessKan.
		special4 ambush = Fill(Add<special4>(Obj("ambush")));
		ambush.enemy1.SetActiveRecursively(false);
		ambush.enemy2.SetActiveRecursively(false);
		Enter(ambush.gameObject, "Player");
		Assert.True(ambush.enemy1.activeSelf && ambush.enemy2.activeSelf);
		GameObject wall = Obj("wall");
		Add<Collider>(wall);
		Add<Animation>(wall);
		Add<stage3_3>(wall);
		Enter(wall, "enemy_damage");
		Assert.False(wall.collider.enabled);
		Assert.True(wall.animation.isPlaying);
		marshHit marsh = Add<marshHit>(Obj("marsh"));
		marsh.obj = Obj("marsh2");
		marsh.TarGetBoo = true;
		Enter(marsh.gameObject, "Player");
		Engine.Step(0.02f);
		Assert.False(St._player.activeSelf);
		Assert.True(marsh == null);
		Assert.Equal(new[] { "SuccessKan" }, manager.got);
	}

	[Fact]
	public void ButtonsSendWhatTheirCodeSays() {
		// specialButton sends special to BossFlag, and a press and release send DownButtonKan and
		// PressButtonKan. The iron ball's rakka and delet together send wigglee to the kamera and
		// CloudDustKan2 to the manager and leave render hidden. turn shows it again between 1.9
		// and 2.1 s later.
		Recorder boss = Add<Recorder>(Obj("boss"));
		specialButton button = Add<specialButton>(Obj("button"));
		button.BossFlag = boss.gameObject;
		button.SendMessage("OnClick");
		Assert.Equal(new[] { "special" }, boss.got);
		GameObject press = Obj("press");
		Add<DownAndPressButton>(press);
		press.SendMessage("OnPress", true);
		press.SendMessage("OnPress", false);
		Recorder kamera = Add<Recorder>(St._kamera);
		GameObject ball = Obj("iron ball");
		tekkyuu iron = Fill(Add<tekkyuu>(ball));
		ball.SendMessage("rakka");
		ball.SendMessage("delet");
		Assert.Equal(new[] { "DownButtonKan", "PressButtonKan", "CloudDustKan2" }, manager.got);
		Assert.Equal(new[] { "wigglee" }, kamera.got);
		Assert.False(iron.render.activeSelf);
		ball.SendMessage("turn");
		Engine.Run(1.9f);
		Assert.False(iron.render.activeSelf);
		Engine.Run(0.2f);
		Assert.True(iron.render.activeSelf);
	}
}
