/*
 * Destroys a stage entry whose numeric name is above CompNo + 1 (CompNo 3 keeps "4" and drops
 * "5"); entries that remain pick a sprite by system language.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class stage_del : MonoBehaviour
{
public UILabel label;

public UISprite splite;

public bool Boss;

public virtual void Start()
{
	if ((PlayerPrefs.GetInt("CompNo") + 1) < int.Parse(transform.name))
	{
		Destroy(gameObject);
	}
	else if ((Application.systemLanguage).ToString() == "Japanese")
	{
		splite.spriteName = "StageNo_ja";
	}
	else
	{
		splite.spriteName = "StageNo";
	}
}
}
