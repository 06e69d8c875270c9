using UnityEngine;

/// <summary>
/// The @ prefix lets the keyword new serve as the class name. Both methods are empty.
/// </summary>
public class @new : MonoBehaviour {
	public void Start () {
	}
	public void Update () {
	}
}
