// The start: does the engine's part for the game scene and no more. It builds the scene's objects in code, attaches
// the project's own classes, and runs frames on the stand-in engine in stubs/ as a round goes. The engine has no
// physics, so this host moves the bodies by their velocity and sends the triggers where they meet.
using System;
using UnityEngine;

static class Program {
	static GameObject assets;

	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool collider = false) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		if (parent != null)
			o.transform.parent = parent.transform;
		if (collider)
			o.AddComponent<Collider>();
		return o;
	}

	// Prefabs are assets, not scene objects: they wait under an inactive holder until Instantiate copies them.
	static GameObject Prefab(string name) { return Make(name, "Untagged", assets); }

	static UILabel Label(string name) { return Make(name).AddComponent<UILabel>(); }

	static void Main() {
		Application.LoadLevel("stage1");
		Engine.Step(0.02f);
		assets = Make("assets");
		assets.SetActiveRecursively(false);

		GameObject camera = Make("camera", "MainCamera");
		camera.AddComponent<Camera>();
		Make("joystick").AddComponent<Joystick>();
		GameObject floor = Make("floor", "Floor", null, true);
		GameObject water = Make("water", "Water", null, true);
		water.transform.position = new Vector3(6, 0, 0);

		GameObject body = Make("player", "Player", null, true);
		body.AddComponent<Rigidbody>();
		player pl = body.AddComponent<player>();
		pl.PlayerMoveX = 3;
		pl.PlayerMoveY = 3;
		pl.DeadCollider = Make("hit area", "PCollider", body, true);
		pl.yazirusi = Make("arrow", "Untagged", body);
		pl.AuraObj = Make("aura", "Untagged", body);
		pl.TimeDestroy = Make("time bar");
		pl.P_Start = Prefab("P_Start");
		pl.P_Idol = Prefab("P_Idol");
		pl.P_Run = Prefab("P_Run");
		pl.P_Attack = Prefab("P_Attack");
		pl.P_Dead = Prefab("P_Dead");
		pl.Attack = Prefab("attack effect");
		pl.Water = Prefab("splash");

		GameObject foe = Make("enemy", "Untagged", null, true);
		foe.collider.isTrigger = true;
		foe.AddComponent<Rigidbody>();
		foe.transform.position = new Vector3(1.5f, 0, 0);
		enemy en = foe.AddComponent<enemy>();
		en.DeadCollider = Make("enemy hit area", "Enemy", foe, true);
		en.yazirusi = Make("enemy arrow", "Untagged", foe);
		en.P_Idol = Prefab("E_Idol");
		en.P_Start = Prefab("E_Start");
		en.P_Run = Prefab("E_Run");
		en.P_Dead = Prefab("E_Dead");

		// The manager is built inactive and copied in, so that St's fields are set before its Awake, as in a loaded scene.
		GameObject template = Prefab("manager");
		St st = template.AddComponent<St>();
		st.PlayerObj = body;
		st.KameraObj = camera;
		status_ngui_manager hud = template.AddComponent<status_ngui_manager>();
		hud.gameOverLabel = Label("game over");
		hud.TotalScoreLabel = Label("best score caption");
		hud.ScoreUILAbel = Label("score");
		hud.Score = Label("results score");
		hud.TotalScore = Label("results best score");
		hud.ani_start = Make("start animation");
		hud.TopLeftGui = Make("HUD left");
		hud.TopRightGui = Make("HUD right");
		hud._janken = Make("janken");
		hud.gamecomp = Make("results");
		hud.menu_button = Make("menu button");
		hud.sns_button = Make("sns button");
		hud.fadein = Make("fade in");
		hud.gamecomp.SetActiveRecursively(false);
		template.AddComponent<timeSlot>().TimeGui = Label("time");
		hud = ((GameObject)UnityEngine.Object.Instantiate(template, Vector3.zero, Quaternion.identity)).GetComponent<status_ngui_manager>();

		Engine.Run(0.2f);
		body.SendMessage("OnTriggerEnter", floor.collider);
		foe.SendMessage("OnTriggerEnter", floor.collider);
		Console.WriteLine("The player and the enemy land on the floor.");
		Input.touches = new[] { new Touch { position = new Vector2(300, 300), phase = TouchPhase.Began } };
		Engine.Step(0.02f);
		Input.touches = new[] { new Touch { position = new Vector2(420, 300), phase = TouchPhase.Moved } };
		Engine.Run(1.1f);
		Console.WriteLine("A touch drags the joystick right: the player runs at " + body.rigidbody.velocity + ".");

		bool hit = false, wet = false;
		for (int frame = 0; frame < 250 && !wet; frame++) {
			Engine.Step(0.02f);
			foreach (GameObject o in new[] { body, foe })
				if (o)
					o.transform.position = o.transform.position + o.rigidbody.velocity * Time.deltaTime;
			if (!hit && foe && en.DeadCollider.activeInHierarchy && (en.DeadCollider.transform.position - body.transform.position).magnitude < 1f) {
				hit = true;
				body.SendMessage("OnTriggerEnter", en.DeadCollider.collider);
				Console.WriteLine("The player runs into the enemy: score label " + hud.ScoreUILAbel.text + ".");
			}
			if ((water.transform.position - body.transform.position).magnitude < 1f) {
				wet = true;
				body.SendMessage("OnTriggerEnter", water.collider);
				Console.WriteLine("The player runs into the water.");
			}
		}
		Engine.Run(4f);
		Console.WriteLine("The round ends. Results: score " + hud.Score.text + ", best score " + hud.TotalScore.text + ".");
	}
}
