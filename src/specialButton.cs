/*
 * On click, sends special to the BossFlag object, with no error if it is unhandled.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class specialButton : MonoBehaviour
{
public GameObject BossFlag;

public virtual void OnClick()
{
	BossFlag.SendMessage("special", null, SendMessageOptions.DontRequireReceiver);
}
}
