/*
 * Destroys any object tagged "rigidbody" that enters this trigger.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class snail_delet_collider : MonoBehaviour
{
public virtual void OnTriggerEnter(Collider other)
{
	if ("rigidbody" == other.gameObject.tag)
	{
		Destroy(other.gameObject);
	}
}
}
