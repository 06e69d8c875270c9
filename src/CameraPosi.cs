/*
 * Every 0.02 s, lifts this object's y to St._kamera's y when that is at or above it, so it follows
 * upward but never moves down.
 */
using UnityEngine;

[System.Serializable]
public class CameraPosi : MonoBehaviour {
	public UILabel ScoreLabel;
	private float time_update = 0.02f;
	
	// Update is called once per frame
	public virtual void Update () {
	   time_update += Time.deltaTime;
	   if (time_update >= 0.02f) {
	      time_update -= 0.02f;
		  if (St._kamera.transform.position.y >= transform.position.y) {
		      Vector3 position = transform.position;
		      position.y = St._kamera.transform.position.y;
		      transform.position = position;
	      }
	   }
	}
}
