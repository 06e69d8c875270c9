/*
 * When an object tagged Player enters this trigger, sends P_GameOverKan with Vector2.zero to
 * St._player.
 */
using UnityEngine;

[System.Serializable]
public class DeadCollider : MonoBehaviour {
  
   public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.tag == "Player")
			St._player.SendMessage( "P_GameOverKan" , Vector2.zero , SendMessageOptions.DontRequireReceiver );
   }
}
