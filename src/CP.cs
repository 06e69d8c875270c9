/*
 * Fades this object's tint from StartAlpha and slides it left 0.1 per 0.04 s step; with defaults
 * 1.0 and 0.01 it takes 100 steps, about 4 seconds, before destroying DestroyObj.
 */
using UnityEngine;

[System.Serializable]
public class CP : MonoBehaviour {
	public GameObject DestroyObj;
	public float StartAlpha = 1.0f;
	public float speed = 0.01f;
	private Color color = new Color( 1f, 1f, 1f, 1f );
	/// <summary>
	/// Starts at the step length so the first frame runs a step at once; subtracting rather than
	/// zeroing keeps leftover time.
	/// </summary>
	private float time_update = 0.04f;
	
	// Use this for initialization
	public virtual void  Start (){
		color.a = StartAlpha;
		renderer.material.SetColor( "_TintColor" , color );
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		time_update += Time.deltaTime;
		
		if (time_update >= 0.04f) {
			time_update -= 0.04f;
			
			color.a = color.a - speed;
			renderer.material.SetColor( "_TintColor" , color );
			Vector3 position = transform.position;
			position.x += -0.10f;
			transform.position = position;
			if (color.a <= 0)
				Destroy( DestroyObj );
		}
	}
}
