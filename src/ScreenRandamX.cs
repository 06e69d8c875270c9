using UnityEngine;

/// <summary>
/// Empty component; player holds a field of this type and nothing calls it.
/// </summary>
public class ScreenRandamX : MonoBehaviour {
}
