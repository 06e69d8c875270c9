using UnityEngine;

/// <summary>
/// Starts disabled; TitleMovie enables it, and when it starts it loads LevelName.
/// </summary>
[System.Serializable]
public class loading_auto : MonoBehaviour {
	public string LevelName = "menu";

	public virtual void Start () {
		Application.LoadLevel( LevelName );
	}
}
