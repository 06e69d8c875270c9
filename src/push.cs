/*
 * Handles collisions of a pushable block. With EnemyHit set, hitting an "Enemy" collider at 0.4 or
 * more relative speed on x or y kills that enemy and notifies St.Stobj. A vertical impact of 3 or
 * more requests a fall sound.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class push : MonoBehaviour
{
public bool EnemyHit;

public GameObject rigid_zero;

public virtual void visible_off()
{
	// Leaves rigid_zero at this object's spot before this object deactivates.
	rigid_zero.transform.position = this.transform.position;
	gameObject.SetActiveRecursively(false);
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
