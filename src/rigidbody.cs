/*
 * A pushable block that starts hidden and kinematic. visible_on makes it drawn and physical with
 * zeroed velocity, visible_off reverses that, and zero_posi returns it to its Start pose. Update
 * keeps a spawned catch icon 0.6 above the block, bobbing, and shows it only after 1.5 s of
 * near-rest while the block is tagged "rigidbody" and drawn. Collisions kill enemies when EnemyHit
 * is set and request a fall sound on hard vertical impacts.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class rigidbody : MonoBehaviour
{
public bool EnemyHit;

public GameObject catch_icon;

private Vector3 vec;

private Vector3 vec_r;

private float time_cach;

public virtual void Start()
{
	// Spawns the icon from the prefab and keeps the copy in the same field.
	catch_icon = (GameObject)Instantiate(catch_icon, transform.position, catch_icon.transform.rotation);
	vec = transform.position;
	vec_r = transform.eulerAngles;
	rigidbody.isKinematic = true;
	renderer.enabled = false;
}

public virtual void Update()
{
	// The icon is switched off every frame and switched on again only in the idle branch below.
	catch_icon.SetActiveRecursively(false);
	catch_icon.transform.position = transform.position;
	Vector3 iconPos = catch_icon.transform.position;
	iconPos.y = catch_icon.transform.position.y + 0.6f;
	catch_icon.transform.position = iconPos;
	iconPos = catch_icon.transform.position;
	iconPos.y = catch_icon.transform.position.y + (Mathf.Sin(Time.time * 3) * 0.07f);
	catch_icon.transform.position = iconPos;
	// Speed above 0.3 on x or y, a tag other than "rigidbody", or a hidden block restarts the
	// 1.5 s idle count.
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
	transform.position = vec;
	transform.eulerAngles = vec_r;
	// Velocities are written only on a non-kinematic body; a kinematic block just moves to the
	// saved pose.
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
				// Either axis reaching 0.4 counts as a hit, e.g. x -0.5 with y 0.1.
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
