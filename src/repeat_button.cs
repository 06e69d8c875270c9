/*
 * On click, sends repeat_button2 to St.Stobj; a missing receiver is ignored.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class repeat_button : MonoBehaviour
{
public virtual void OnClick()
{
	St.Stobj.SendMessage("repeat_button2", null, SendMessageOptions.DontRequireReceiver);
}
}
