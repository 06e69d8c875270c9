/*
 * A block that explodes on a hard landing. A vertical impact of 2 or more plays rigid_exp, retags
 * the block "push" and plays the first clip. animation_exit then spawns exp_eff, restores the tag,
 * hides the block and plays the second clip. Start saves the pose that zero_posi restores, and
 * zero_posi also clears exp_boo so the block can explode again. A bobbing catch icon appears after
 * 1.5 s at rest.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class rigid_exp : MonoBehaviour
{
public GameObject catch_icon;

public GameObject exp_eff;

public AudioClip rigidExpBgm01;

public AudioClip rigidExpBgm02;

private Vector3 vec;

private Vector3 vec_r;

/// <summary>
/// Set on the first qualifying impact and cleared only by zero_posi, so the block explodes at most
/// once per reset.
/// </summary>
private bool exp_boo;

private float time_cach;

public virtual void Start()
{
	// Replaces the prefab reference with the spawned copy, so every later call moves and toggles
	// that copy.
	catch_icon = (GameObject)Instantiate(catch_icon, transform.position, catch_icon.transform.rotation);
	vec = transform.position;
	vec_r = transform.eulerAngles;
	rigidbody.isKinematic = true;
	renderer.enabled = false;
	catch_icon.SetActiveRecursively(false);
}

public virtual void Update()
{
	catch_icon.SetActiveRecursively(false);
	catch_icon.transform.position = transform.position;
	Vector3 iconPos = catch_icon.transform.position;
	// The icon sits 0.65 above the block, and the next step bobs it by sin(3t)×0.07, so it stays
	// within ±0.07 of that height.
	iconPos.y = catch_icon.transform.position.y + 0.65f;
	catch_icon.transform.position = iconPos;
	iconPos = catch_icon.transform.position;
	iconPos.y = catch_icon.transform.position.y + (Mathf.Sin(Time.time * 3) * 0.07f);
	catch_icon.transform.position = iconPos;
	// Moving faster than 0.3 on x or y, tagged other than "rigidbody" (e.g. "push" while
	// exploding), or hidden, resets the idle timer.
	if (((Mathf.Abs(rigidbody.velocity.x) > 0.3f) || (Mathf.Abs(rigidbody.velocity.y) > 0.3f)) || (gameObject.tag != "rigidbody") || !renderer.enabled)
	{
		catch_icon.SetActiveRecursively(false);
		time_cach = 0;
	}
	else
	{
		time_cach = time_cach + Time.deltaTime;
		if (time_cach >= 1.5f)
		{
			catch_icon.SetActiveRecursively(true);
		}
	}
}

public virtual void zero_posi()
{
	animation.Stop();
	exp_boo = false;
	renderer.material.color = new Color(1f, 1f, 1f, 1f);
	renderer.enabled = true;
	catch_icon.SetActiveRecursively(true);
	gameObject.tag = "rigidbody";
	transform.position = vec;
	transform.eulerAngles = vec_r;
	if (!rigidbody.isKinematic)
	{
		rigidbody.velocity = new Vector3(0f, 0f, 0f);
		rigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
	}
}

public virtual void visible_off()
{
	rigidbody.isKinematic = true;
	renderer.enabled = false;
	catch_icon.SetActiveRecursively(false);
}

public virtual void visible_on()
{
	transform.eulerAngles = transform.eulerAngles;
	renderer.enabled = true;
	catch_icon.SetActiveRecursively(true);
	rigidbody.isKinematic = false;
	rigidbody.velocity = new Vector3(0f, 0f, 0f);
	rigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
}

public virtual void OnCollisionEnter(Collision hit)
{
	if (!exp_boo)
	{
		if (Mathf.Abs(hit.relativeVelocity.y) >= 2)
		{
			exp_boo = true;
			animation.Play("rigid_exp");
			gameObject.tag = "push";
			St.Stobj.SendMessage("RigidFall_BGM1", gameObject.name, SendMessageOptions.DontRequireReceiver);
			audio.clip = rigidExpBgm01;
			audio.Play();
		}
	}
}

public virtual void animation_exit()
{
	Instantiate(exp_eff, new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z), transform.rotation);
	// Restores the "rigidbody" tag, but the renderer is turned off below, so Update's idle check
	// still keeps the icon hidden.
	gameObject.tag = "rigidbody";
	Vector3 pos = transform.position;
	// Moves the hidden block one unit back on z, e.g. z 0 becomes -1.
	pos.z = transform.position.z + -1;
	transform.position = pos;
	renderer.enabled = false;
	catch_icon.SetActiveRecursively(false);
	audio.clip = rigidExpBgm02;
	audio.Play();
}
}
