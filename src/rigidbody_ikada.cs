/*
 * A pushable block that starts hidden and kinematic. visible_on and visible_off toggle drawing and
 * physics, and zero_posi moves it to zeroPosi's current position with its Start rotation. Update
 * places a spawned catch icon 0.6 above it with a bob and shows it after 1.5 s idle. With EnemyHit
 * set, "Enemy" objects hit at 0.4 or more are killed, and vertical impacts of 3 or more request a
 * fall sound.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class rigidbody_ikada : MonoBehaviour
{
public bool EnemyHit;

public GameObject catch_icon;

/// <summary>
/// The reset target is read on each zero_posi call, so moving this object moves the respawn point.
/// </summary>
public GameObject zeroPosi;

private Vector3 vec;

private Vector3 vec_r;

private float time_cach;

public virtual void Start()
{
	catch_icon = (GameObject)Instantiate(catch_icon, transform.position, catch_icon.transform.rotation);
	vec = transform.position;
	vec_r = transform.eulerAngles;
	rigidbody.isKinematic = true;
	renderer.enabled = false;
}

public virtual void Update()
{
	catch_icon.SetActiveRecursively(false);
	catch_icon.transform.position = transform.position;
	Vector3 iconPos = catch_icon.transform.position;
	iconPos.y = catch_icon.transform.position.y + 0.6f;
	catch_icon.transform.position = iconPos;
	iconPos = catch_icon.transform.position;
	// The bob offset is sin(3t)×0.07; e.g. t = 0.5 s gives sin(1.5) ≈ 1.0, about +0.07.
	iconPos.y = catch_icon.transform.position.y + (Mathf.Sin(Time.time * 3) * 0.07f);
	catch_icon.transform.position = iconPos;
	// Speed above 0.3 on x or y, another tag, or a hidden block restarts the 1.5 s wait before
	// the icon shows.
	if (((Mathf.Abs(rigidbody.velocity.x) > 0.3f) || (Mathf.Abs(rigidbody.velocity.y) > 0.3f)) || (gameObject.tag != "rigidbody") || !renderer.enabled)
	{
		catch_icon.SetActiveRecursively(false);
		time_cach = 0;
	}
	else
	{
		time_cach = time_cach + Time.deltaTime;
		// Time adds up only over consecutive idle frames; e.g. 90 frames at 60 fps reach 1.5 s.
		if (time_cach >= 1.5f)
		{
			catch_icon.SetActiveRecursively(true);
		}
	}
}

public virtual void zero_posi()
{
	transform.position = zeroPosi.transform.position;
	transform.eulerAngles = vec_r;
	// Only a dynamic body gets its velocities cleared.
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
}

public virtual void visible_on()
{
	transform.eulerAngles = transform.eulerAngles;
	renderer.enabled = true;
	rigidbody.isKinematic = false;
	rigidbody.velocity = new Vector3(0f, 0f, 0f);
	rigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
}

public virtual void OnCollisionEnter(Collision hit)
{
	if (EnemyHit)
	{
		switch (hit.collider.tag)
		{
			case "Enemy":
			{
				if ((Mathf.Abs(hit.relativeVelocity.x) >= 0.4f) || (Mathf.Abs(hit.relativeVelocity.y) >= 0.4f))
				{
					St.Stobj.SendMessage("Jump_hit", null, SendMessageOptions.DontRequireReceiver);
					hit.gameObject.SendMessage("enemy_dead", null, SendMessageOptions.DontRequireReceiver);
				}
				break;
			}
		}
	}
	if (Mathf.Abs(hit.relativeVelocity.y) >= 3)
	{
		St.Stobj.SendMessage("RigidFall_BGM1", gameObject.name, SendMessageOptions.DontRequireReceiver);
	}
}
}
