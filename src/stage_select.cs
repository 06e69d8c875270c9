/*
 * On click, sends scroll_nguiOn to menu_ngui.Stobj, ignoring a missing receiver.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class stage_select : MonoBehaviour
{
public virtual void OnClick()
{
	menu_ngui.Stobj.SendMessage("scroll_nguiOn", null, SendMessageOptions.DontRequireReceiver);
}
}
