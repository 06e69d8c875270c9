/*
 * Destroys its own GameObject whenever visible_off is called.
 */
using UnityEngine;
public class groundToge : MonoBehaviour {
	public void Start () {
	}
	public void visible_off (){
		Destroy(gameObject);
	}
}
