/*
 * Start and Update have empty bodies, so the component does nothing at runtime.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class vegetable_gage : MonoBehaviour
{
public virtual void Start()
{
}

public virtual void Update()
{
}
}
