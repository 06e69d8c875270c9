/*
 * A trigger volume that shows objects as they enter and hides them as they leave, by sending
 * visible_on or visible_off to colliders with the listed tags.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class stage_collider : MonoBehaviour
{
public virtual void OnTriggerEnter(Collider other)
{
	if (((((other.tag == "stage") || (other.tag == "rigidbody")) || (other.tag == "push")) || (other.tag == "Enemy")) || (other.tag == "rigid_zero"))
	{
		other.SendMessage("visible_on", null, SendMessageOptions.DontRequireReceiver);
	}
}

public virtual void OnTriggerExit(Collider other)
{
	// Exit also covers the "damage" tag, which entry does not.
	if ((((((other.tag == "stage") || (other.tag == "rigidbody")) || (other.tag == "push")) || (other.tag == "Enemy")) || (other.tag == "rigid_zero")) || (other.tag == "damage"))
	{
		other.SendMessage("visible_off", null, SendMessageOptions.DontRequireReceiver);
	}
}
}
