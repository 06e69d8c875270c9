/*
 * Forwards NGUI press events to St.Stobj: DownButtonKan when pressed down, PressButtonKan when
 * released.
 */
using UnityEngine;

[System.Serializable]
public class DownAndPressButton : MonoBehaviour {
  
   public virtual void  OnPress ( bool isOver  ){
		if (isOver)
			St.Stobj.SendMessage( "DownButtonKan" , SendMessageOptions.DontRequireReceiver );
		else
			St.Stobj.SendMessage( "PressButtonKan" , SendMessageOptions.DontRequireReceiver );
   }
}
