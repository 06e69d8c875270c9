/*
 * Swaps this object's mesh for the character saved in PlayerPrefs CharacterNo by BuyYesKan: 0 to 3
 * pick ChaNo0 to ChaNo3, an unset key reads 0, and other values keep the current mesh.
 */
using UnityEngine;

[System.Serializable]
public class CharacterNo : MonoBehaviour {
	public Mesh ChaNo0;
	public Mesh ChaNo1;
	public Mesh ChaNo2;
	public Mesh ChaNo3;
  
   // Use this for initialization
   public virtual void  Start (){
		int characterNo = PlayerPrefs.GetInt( "CharacterNo" );
		if (characterNo == 0)
			((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = ChaNo0;
		else if (characterNo == 1)
			((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = ChaNo1;
		else if (characterNo == 2)
			((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = ChaNo2;
		else if (characterNo == 3)
			((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = ChaNo3;
   }
}
