/*
 * On click, sends scroll_nguiOff to menu_ngui.Stobj, ignoring a missing receiver.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class scroll_nguiOff : MonoBehaviour
{
public virtual void OnClick()
{
	menu_ngui.Stobj.SendMessage("scroll_nguiOff", null, SendMessageOptions.DontRequireReceiver);
}
}
