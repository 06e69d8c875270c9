using UnityEngine;

[System.Serializable]
public class DownAndPressButton : MonoBehaviour {
  
   /// <summary>
   /// NGUI sends true on press and false on release. They map to DownButtonKan and PressButtonKan
   /// respectively.
   /// </summary>
   public virtual void  OnPress ( bool isOver  ){
		bool flag = true;
		bool flag2 = isOver;
		if (flag2 == flag)
			St.Stobj.SendMessage( "DownButtonKan" , SendMessageOptions.DontRequireReceiver );
		else if (!flag2)
			St.Stobj.SendMessage( "PressButtonKan" , SendMessageOptions.DontRequireReceiver );
   }
}
