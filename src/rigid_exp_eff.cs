/*
 * Explosion effect trigger: any "Enemy"-tagged collider that enters gets enemy_dead, with the
 * effect's position as the argument.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class rigid_exp_eff : MonoBehaviour
{
public virtual void OnTriggerEnter(Collider other)
{
	switch (other.tag)
	{
		case "Enemy":
		{
			other.gameObject.SendMessage("enemy_dead", transform.position, SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
}
}
