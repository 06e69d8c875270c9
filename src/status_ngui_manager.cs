/*
 * Drives the in-game interface. Start sets localized labels, shows the start animation for 6 s
 * before destroying it, and enables the top bars. Other methods update lives, score and a timed
 * info popup, and they pause or resume by setting Time.timeScale and showing or hiding an ad.
 * gameover_comp2 scales and saves the score before showing the end screen. App pause events stop
 * time unless St.GameOverMenuBoo is set, and on return time resumes only if the pause screen is
 * hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using es.pollitoapps.unity.admob;

[System.Serializable]
public partial class status_ngui_manager : MonoBehaviour
{
public UIAtlas stage_interface;

public GameObject BigWarningObj;

public UILabel ScoreUILAbel;

public UILabel Score;

public UILabel TodayScore;

public UILabel TotalScore;

public UILabel ScoreLabel;

public UILabel TodayScoreLabel;

public UILabel TotalScoreLabel;

public GameObject InfoGui;

public UILabel InfoLabel;

public Animation InfoGuiAnime;

public UILabel InfoSpeedUp;

public AudioSource audiosorce;

public GameObject FlashAlpha;

public GameObject fadein;

public GameObject fadeout;

public GameObject poause_now;

public GameObject gameover;

public GameObject sns_button;

public GameObject menu_button;

public GameObject gamecomp;

public GameObject loading_ani;

public GameObject block_collider;

public GameObject ani_start;

public GameObject ani_goal;

public GameObject start;

public GameObject TopLeftGui;

public GameObject TopRightGui;

public GameObject _janken;

public UILabel gameOverLabel;

public UILabel lives;

public virtual void Start()
{
	if ((Application.systemLanguage).ToString() == "Japanese")
	{
		gameOverLabel.text = "GameOver";
		TotalScoreLabel.text = "最高スコア";
	}
	else
	{
		gameOverLabel.text = "GameOver";
		TotalScoreLabel.text = "highest score";
	}
	// Runs the start animation as a coroutine so that Start returns immediately.
	StartCoroutine_Auto(GameStart_on2());
	TopLeftGui.SetActiveRecursively(true);
	TopRightGui.SetActiveRecursively(true);
}

public virtual IEnumerator GameStart_on2()
{
	ani_start.SetActiveRecursively(true);
	yield return new WaitForSeconds(6f);
	Destroy(ani_start);
}

public virtual void LivesKan(int i)
{
	lives.text = i.ToString();
}

/// <summary>
/// Must be started as a coroutine: it sets the text, waits 0.1 s, shows and animates the popup,
/// then hides it 1.5 s later.
/// </summary>
public virtual IEnumerator InfoNguiKan(string str)
{
	InfoLabel.text = str;
	yield return new WaitForSeconds(0.1f);
	InfoGui.SetActiveRecursively(true);
	InfoGuiAnime.Play();
	yield return new WaitForSeconds(1.5f);
	InfoGui.SetActiveRecursively(false);
}

public virtual void ScoreKan(string S)
{
	ScoreUILAbel.text = S;
}

public virtual void FlashAlphaKan()
{
	FlashAlpha.SetActiveRecursively(true);
}

public virtual void pause_NeoKan()
{
	Time.timeScale = 0;
	// Ad display failures are swallowed so that the pause still takes effect.
	try
	{
		AdMobManager.instance.show();
	}
	catch (Exception)
	{
	}
	poause_now.SetActiveRecursively(true);
}

public virtual void pause_NeoPlayKan()
{
	Time.timeScale = 1;
	try
	{
		AdMobManager.instance.hide();
	}
	catch (Exception)
	{
	}
	poause_now.SetActiveRecursively(false);
}

public virtual void pause_on2()
{
	if (!St.GameOverMenuBoo)
	{
		Time.timeScale = 0;
	}
}

public virtual IEnumerator pause_off2()
{
	// Resume from app pause sets timeScale 1, unless the pause screen is still shown.
	if (!poause_now.activeSelf)
	{
		Time.timeScale = 1;
	}
	yield return new WaitForSeconds(0.1f);
}

public virtual void OnApplicationPause(bool pause)
{
	if (pause)
	{
		pause_on2();
	}
	else
	{
		// Resuming runs through a coroutine, while pausing applies immediately.
		StartCoroutine_Auto(pause_off2());
	}
}

public virtual IEnumerator gameover_comp2()
{
	St.Stobj.SendMessage("GameEndKan", null, SendMessageOptions.DontRequireReceiver);
	yield return new WaitForSeconds(1.7f);
	// The raw score is multiplied by 100 before it is saved and displayed, e.g. 12 becomes 1200.
	St.St_ScoreInt = St.St_ScoreInt * 100;
	if (PlayerPrefs.GetInt("BestScore") < St.St_ScoreInt)
	{
		// Best score is stored only when beaten.
		PlayerPrefs.SetInt("BestScore", St.St_ScoreInt);
	}
	// St.Languag picks the unit suffix: the Japanese character when true, "pt" otherwise.
	if (St.Languag)
	{
		St.Ltext = "点";
	}
	else
	{
		St.Ltext = "pt";
	}
	Score.text = St.St_ScoreInt.ToString() + St.Ltext;
	// Reads back the stored best, so it shows the new score when that score was just beaten.
	TotalScore.text = PlayerPrefs.GetInt("BestScore").ToString() + St.Ltext;
	try
	{
		AdMobManager.instance.show();
	}
	catch (Exception)
	{
	}
	yield return new WaitForSeconds(0.1f);
	_janken.SetActiveRecursively(false);
	gamecomp.SetActiveRecursively(true);
	TopLeftGui.SetActiveRecursively(false);
	TopRightGui.SetActiveRecursively(false);
	menu_button.SetActiveRecursively(true);
	sns_button.SetActiveRecursively(true);
	fadein.SetActiveRecursively(false);
}

public virtual void menu_button2()
{
	St.Stobj.SendMessage("loading_start", "menu", SendMessageOptions.DontRequireReceiver);
}

public virtual void repeat_button2()
{
	// Sends the current level's name as the loading_start target.
	St.Stobj.SendMessage("loading_start", Application.loadedLevelName, SendMessageOptions.DontRequireReceiver);
}
}
