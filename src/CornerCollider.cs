/*
 * On entering a trigger tagged ConnerCllider, sends St._player PCornerLeftKan or PCornerRightKan
 * according to the left flag.
 */
using UnityEngine;

[System.Serializable]
public class CornerCollider : MonoBehaviour {
	public bool left;
  
   public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.tag == "ConnerCllider") {
			if (left)
				St._player.SendMessage( "PCornerLeftKan" , SendMessageOptions.DontRequireReceiver );
			else
				St._player.SendMessage( "PCornerRightKan" , SendMessageOptions.DontRequireReceiver );
		}
   }
}
