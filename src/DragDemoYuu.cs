/*
 * Relays taps on an object: TapStartKan sends it OnStartKan, reparents it under this object's
 * parent and sends paperKan to St.Stobj; TapOnKan sends it OnEndKan and paperKan2.
 */
using UnityEngine;

[System.Serializable]
public class DragDemoYuu : MonoBehaviour {
	public virtual void Start () {
	   
	}

	public virtual void TapStartKan ( GameObject obj  ){
		obj.SendMessage("OnStartKan", SendMessageOptions.DontRequireReceiver);
		obj.transform.parent = transform.parent;
		St.Stobj.SendMessage("paperKan", SendMessageOptions.DontRequireReceiver);
	}
   
   public virtual void TapOnKan ( GameObject obj  ){
		obj.SendMessage("OnEndKan", SendMessageOptions.DontRequireReceiver);
		St.Stobj.SendMessage("paperKan2", SendMessageOptions.DontRequireReceiver);
   }
}
