/*
 * An "enemy_damage" or "damage" trigger entry disables this collider, so it fires once, and plays
 * the default animation.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class stage3_3 : MonoBehaviour
{
public virtual void OnTriggerEnter(Collider other)
{
	if ((other.tag == "enemy_damage") || (other.tag == "damage"))
	{
		collider.enabled = false;
		animation.Play();
	}
}
}
