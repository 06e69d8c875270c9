using UnityEngine;

/// <summary>
/// The menu scene's manager, on the object that also holds BuyCheck.
/// </summary>
[System.Serializable]
public class menu_ngui : MonoBehaviour {
	public static GameObject Stobj;
	public GameObject scroll;

	public virtual void Awake () {
		Stobj = gameObject;
	}

	public virtual void scroll_nguiOn () {
		scroll.SetActiveRecursively( true );
	}

	public virtual void scroll_nguiOff () {
		scroll.SetActiveRecursively( false );
	}
}
