/*
 * When an object named exactly "attack_coli" enters this trigger, St._player receives
 * BossSnailHit.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class snail_collider : MonoBehaviour
{
public virtual void OnTriggerEnter(Collider other)
{
	if ("attack_coli" == other.gameObject.name)
	{
		St._player.SendMessage("BossSnailHit", null, SendMessageOptions.DontRequireReceiver);
	}
}
}
