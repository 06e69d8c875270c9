// Stand-in for the NGUI interface kit: a small working replacement of the three widgets that the scripts use.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
}

public class UIAtlas : MonoBehaviour {
}
