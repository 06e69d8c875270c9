/*
 * Controls the visible object. At Start it saves this object's pose and hides visible. It shows or
 * hides visible on request, and zero_posi puts visible back at the saved pose. visible_off moves
 * this object to wherever visible is.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class rigid_zero : MonoBehaviour
{
public GameObject visible;

private Vector3 vec;

private Vector3 vec_r;

public virtual void Start()
{
	vec = transform.position;
	vec_r = transform.eulerAngles;
	off();
}

public virtual void visible_on()
{
	on();
}

public virtual void rigid_off()
{
	off();
}

public virtual void on()
{
	visible.gameObject.SetActiveRecursively(true);
}

public virtual void off()
{
	visible.gameObject.SetActiveRecursively(false);
}

public virtual void zero_posi()
{
	visible.transform.position = vec;
	visible.transform.eulerAngles = vec_r;
}

public virtual void visible_off()
{
	transform.position = visible.transform.position;
}
}
