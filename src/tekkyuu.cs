/*
 * rakka asks St._kamera to run wigglee. turn, run as a coroutine, shows render after 2 s. delet
 * sends this object's position to St.Stobj's CloudDustKan2 and hides render.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public partial class tekkyuu : MonoBehaviour
{
public GameObject render;

public virtual void rakka()
{
	St._kamera.SendMessage("wigglee", null, SendMessageOptions.DontRequireReceiver);
}

public virtual IEnumerator turn()
{
	yield return new WaitForSeconds(2f);
	render.gameObject.SetActiveRecursively(true);
}

public virtual void delet()
{
	St.Stobj.SendMessage("CloudDustKan2", transform.position, SendMessageOptions.DontRequireReceiver);
	render.gameObject.SetActiveRecursively(false);
}
}
