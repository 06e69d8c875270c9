/*
 * Sends this object's name, as the item id, to BuyCheckKan on menu_ngui.Stobj when clicked.
 */
using UnityEngine;

[System.Serializable]
public class BuySelect : MonoBehaviour {
  
   public virtual void  OnClick (){
		menu_ngui.Stobj.SendMessage( "BuyCheckKan" , transform.name , SendMessageOptions.DontRequireReceiver );
   }
}
