/*
 * Applies the inspector color once at start to the material's _TintColor property.
 */
using UnityEngine;

[System.Serializable]
public class ColorChange : MonoBehaviour {
	public Color color = new Color( 1f, 1f, 1f, 1f );
   
   // Use this for initialization
   public virtual void  Start (){
		renderer.material.SetColor( "_TintColor" , color );
   }
}
