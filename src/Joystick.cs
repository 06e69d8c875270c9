using UnityEngine;

/// <summary>
/// Turns the first touch into axes from -1 to 1: how far it has moved from where it began, over
/// range pixels. No touch gives 0, 0.
/// </summary>
[System.Serializable]
public class Joystick : MonoBehaviour {
	public static float St_JoyX;
	public static float St_JoyY;
	public float range = 100;
	private Vector2 StartPosi;
	private bool TouchBoo;

	public virtual void Update () {
		if (Input.touchCount == 0) {
			TouchBoo = false;
			St_JoyX = 0;
			St_JoyY = 0;
			return;
		}
		Touch touch = Input.GetTouch( 0 );
		if (!TouchBoo || touch.phase == TouchPhase.Began) {
			TouchBoo = true;
			StartPosi = touch.position;
		}
		Vector2 move = touch.position - StartPosi;
		St_JoyX = Mathf.Clamp( move.x / range , -1 , 1 );
		St_JoyY = Mathf.Clamp( move.y / range , -1 , 1 );
	}
}
