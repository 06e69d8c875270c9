/*
 * On click, sends pause_NeoPlayKan to St.Stobj, with no error if nothing receives it.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class reopen : MonoBehaviour
{
public virtual void OnClick()
{
	St.Stobj.SendMessage("pause_NeoPlayKan", null, SendMessageOptions.DontRequireReceiver);
}
}
