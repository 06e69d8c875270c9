/*
 * When a "Player"-tagged collider enters, this reports success or a miss depending on TarGetBoo.
 * It then deactivates St._player, spawns obj under the same parent and destroys itself.
 */
using UnityEngine;
public class marshHit : MonoBehaviour {
	public GameObject obj;
	public bool TarGetBoo;
	public void OnTriggerEnter (Collider other){
		if(other.gameObject.tag == "Player"){
			if(TarGetBoo) {
				St.Stobj.SendMessage("SuccessKan", SendMessageOptions.DontRequireReceiver);
			} else {
				St.Stobj.SendMessage("MissKan", SendMessageOptions.DontRequireReceiver);
			}
			St._player.SetActiveRecursively(false);
			GameObject marsh2 = (GameObject)Instantiate(obj, transform.position, transform.rotation);
			marsh2.transform.parent = gameObject.transform.parent;
			Destroy(gameObject);
		}
	}
}
