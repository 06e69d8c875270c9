using System;
using UnityEngine;
using Boo.Lang;
using es.pollitoapps.unity.admob;
using GoogleMobileAds;
using GoogleMobileAds.Api;

[System.Serializable]
public partial class stage_select : MonoBehaviour
{
public virtual void OnClick()
{
	menu_ngui.Stobj.SendMessage("scroll_nguiOn", null as object, SendMessageOptions.DontRequireReceiver);
}
}
