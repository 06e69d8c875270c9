using UnityEngine;

/// <summary>
/// The shop dialog's Yes button. BuyCheck sends NoGoldFound and then, when the item may be
/// bought, GoldFound; a click buys only after GoldFound.
/// </summary>
[System.Serializable]
public class BuyYes : MonoBehaviour {
	private bool GoldBoo = false;

	public virtual void GoldFound (){
		GoldBoo = true;
	}

	public virtual void NoGoldFound (){
		GoldBoo = false;
	}

	public virtual void OnClick (){
		if (GoldBoo)
			menu_ngui.Stobj.SendMessage( "BuyYesKan" , SendMessageOptions.DontRequireReceiver );
	}
}
