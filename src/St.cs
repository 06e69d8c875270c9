using UnityEngine;

/// <summary>
/// The game scene's manager, on the object that also holds status_ngui_manager. Its statics are the
/// round's shared state that the other scripts read and set.
/// </summary>
[System.Serializable]
public class St : MonoBehaviour {
	public static GameObject Stobj;
	public static GameObject _player;
	public static GameObject _kamera;
	public static bool PlayerStopBoo;
	public static bool GateTrue1;
	public static bool GateTrue2;
	public static bool GateTrue3;
	public static bool Languag;
	public static string Ltext;
	public static int St_ScoreInt;
	public static bool GameOverMenuBoo;
	public GameObject PlayerObj;
	public GameObject KameraObj;

	public virtual void Awake () {
		Stobj = gameObject;
		_player = PlayerObj;
		_kamera = KameraObj;
		Languag = Application.systemLanguage == SystemLanguage.Japanese;
		// A new round starts with no score and no results shown.
		St_ScoreInt = 0;
		GameOverMenuBoo = false;
	}

	/// <summary>
	/// Only the first call of a round shows the results; gameover_comp2 sends GameEndKan again,
	/// which then does nothing.
	/// </summary>
	public virtual void GameEndKan () {
		if (!GameOverMenuBoo) {
			GameOverMenuBoo = true;
			gameObject.SendMessage( "gameover_comp2" , SendMessageOptions.DontRequireReceiver );
		}
	}

	public virtual void loading_start ( string str ) {
		Application.LoadLevel( str );
	}
}
