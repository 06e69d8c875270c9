using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using es.pollitoapps.unity.admob;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the objects as a scene holds them, on a cleared stand-in engine. Objects whose fields Awake reads are
/// built inactive and copied in with Instantiate, as a loaded scene has its fields set before Awake.
/// </summary>
public abstract class Scene {
	readonly GameObject assets;

	protected Scene() {
		Engine.Clear();
		assets = new GameObject("assets");
		assets.SetActiveRecursively(false);
		PlayerPrefs.DeleteAll();
		Application.systemLanguage = SystemLanguage.English;
		AdMobManager.instance.shown = false;
		St.PlayerStopBoo = false;
	}

	protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	protected GameObject Prefab(string name) { return Obj(name, "Untagged", assets); }

	protected static GameObject Load(GameObject template) {
		return (GameObject)UnityEngine.Object.Instantiate(template, template.transform.position, template.transform.rotation);
	}

	protected static object Add(GameObject o, Type type) {
		return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);
	}

	protected static T Add<T>(GameObject o) where T : Component { return o.AddComponent<T>(); }

	/// <summary>Gives every unset public GameObject or component field an object of its own.</summary>
	protected static T Fill<T>(T b) where T : MonoBehaviour {
		foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.GetValue(b) == null && f.FieldType == typeof(GameObject))
				f.SetValue(b, Obj(f.Name));
			else if (f.GetValue(b) == null && typeof(Component).IsAssignableFrom(f.FieldType))
				f.SetValue(b, Add(Obj(f.Name), f.FieldType));
		return b;
	}

	/// <summary>The game scene's manager: St, status_ngui_manager and timeSlot on St.Stobj.</summary>
	protected status_ngui_manager Manager(GameObject player = null, GameObject kamera = null) {
		GameObject m = Prefab("Manager");
		St st = Add<St>(m);
		st.PlayerObj = player ?? Obj("player", "Player");
		st.KameraObj = kamera;
		Fill(Add<status_ngui_manager>(m));
		Fill(Add<timeSlot>(m));
		return Load(m).GetComponent<status_ngui_manager>();
	}

	/// <summary>A player with its hit area (PCollider), its item bar and a Joystick, in a scene with the manager.</summary>
	protected GameObject Player() {
		GameObject p = Obj("player", "Player");
		Add<Rigidbody>(p);
		Add<Collider>(p);
		player pl = Add<player>(p);
		pl.DeadCollider = Obj("PCollider", "PCollider", p);
		Add<Collider>(pl.DeadCollider);
		pl.BarObj = Prefab("bar");
		Hp_TimeType bar = Add<Hp_TimeType>(pl.BarObj);
		bar.DestroyObj = pl.BarObj;
		bar.Speed = 25;
		Fill(pl).PlayerMoveX = 4;
		pl.PlayerMoveY = 4;
		Add<Joystick>(Obj("joystick"));
		Manager(p);
		return p;
	}

	protected static T Field<T>(object o, string name) {
		return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	/// <summary>An object with that tag and a collider, sent to target as OnTriggerEnter.</summary>
	protected static GameObject Enter(GameObject target, string tag, string message = "OnTriggerEnter") {
		GameObject o = Obj(tag, tag);
		Add<Collider>(o);
		target.SendMessage(message, o.collider);
		return o;
	}

	protected static void Hit(GameObject target, GameObject other, float x, float y) {
		target.SendMessage("OnCollisionEnter", new Collision { collider = other.collider ?? Add<Collider>(other), relativeVelocity = new Vector3(x, y, 0) });
	}

	protected static void Touch(float x, float y, TouchPhase phase = TouchPhase.Moved, float dx = 0) {
		Input.touches = new[] { new UnityEngine.Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, 0), phase = phase } };
	}
}

/// <summary>Records the messages that the scripts send to objects outside src/.</summary>
public class Recorder : MonoBehaviour {
	public readonly List<string> got = new List<string>();
	void succesOnKan() { got.Add("succesOnKan"); }
	void missOnKan() { got.Add("missOnKan"); }
	void paperKan() { got.Add("paperKan"); }
	void paperKan2() { got.Add("paperKan2"); }
	void SuccessKan() { got.Add("SuccessKan"); }
	void MissKan() { got.Add("MissKan"); }
	void StopOnKan() { got.Add("StopOnKan"); }
	void Jump_hit() { got.Add("Jump_hit"); }
	void RigidFall_BGM1() { got.Add("RigidFall_BGM1"); }
	void CloudDustKan2() { got.Add("CloudDustKan2"); }
	void DownButtonKan() { got.Add("DownButtonKan"); }
	void PressButtonKan() { got.Add("PressButtonKan"); }
	void PCornerLeftKan() { got.Add("PCornerLeftKan"); }
	void PCornerRightKan() { got.Add("PCornerRightKan"); }
	void BossSnailHit() { got.Add("BossSnailHit"); }
	void wigglee() { got.Add("wigglee"); }
	void special() { got.Add("special"); }
	void enemy_dead() { got.Add("enemy_dead"); }
	void OnAttackKan() { got.Add("OnAttackKan"); }
	void OnDeadKan() { got.Add("OnDeadKan"); }
	void BarEndKan() { got.Add("BarEndKan"); }
}
