using System;
using UnityEngine;
using Boo.Lang;
using es.pollitoapps.unity.admob;
using GoogleMobileAds;
using GoogleMobileAds.Api;

[System.Serializable]
public partial class vegetable_gage : MonoBehaviour
{
/// <summary>
/// Both methods are empty; the component does nothing.
/// </summary>
public virtual void Start()
{
}

public virtual void Update()
{
}
}
