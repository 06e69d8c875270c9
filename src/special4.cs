/*
 * When a "Player"-tagged collider enters, enemy1 and enemy2 are activated with all their children;
 * later entries just activate them again.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class special4 : MonoBehaviour
{
public GameObject enemy1;

public GameObject enemy2;

public virtual void OnTriggerEnter(Collider other)
{
	if (other.tag == "Player")
	{
		enemy1.SetActiveRecursively(true);
		enemy2.SetActiveRecursively(true);
	}
}
}
