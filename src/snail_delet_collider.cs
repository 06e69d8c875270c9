using System;
using UnityEngine;
using Boo.Lang;
using es.pollitoapps.unity.admob;
using GoogleMobileAds;
using GoogleMobileAds.Api;

[System.Serializable]
public partial class snail_delet_collider : MonoBehaviour
{
public virtual void OnTriggerEnter(Collider other)
{
	if ("rigidbody" == other.gameObject.tag)
	{
		// Any rigidbody-tagged block entering is destroyed outright, not reset.
		Destroy(other.gameObject);
	}
}
}
