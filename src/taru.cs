using UnityEngine; 

/// <summary> 
    /// Taru. 
    /// </summary> 
	[System.Serializable]
	public class taru : MonoBehaviour { 

	public GameObject SuckCllider;//吸うの当り判定
	public GameObject PlayerHitCollider;//プレイヤーカッちゃっく用の判定

	/// <summary> 
	    /// Start this instance. 
	    /// </summary> 
	    public virtual void Start () 
	    { 
	    } 

    /// <summary> 
	    /// On start kan. アニメが開始した時
	    /// </summary> 
		public virtual void OnStartKan () 
	    {
		//当り判定を消す
		this.SuckCllider.collider.enabled = false;
		// Both hit areas are off while the animation plays, so nothing is sucked in or caught
		// mid-move.
		PlayerHitCollider.collider.enabled = false;
	       
		} 
		
	/// <summary> 
	    /// On end kan.アニメが終わったら
	    /// </summary> 
		public virtual void OnEndKan () 
		{ 
		//当り判定を復活させる
		this.SuckCllider.collider.enabled = true;
		// Only this method turns the hit areas back on. Without it they stay off after OnStartKan
		// or DefultMoveKan.
		PlayerHitCollider.collider.enabled = true;
	}

	/// <summary> 
	    /// Defult move kan.デフォですと。
	    /// </summary> 
		public virtual void DefultMoveKan () 
	    {
		this.SuckCllider.collider.enabled = false;
		PlayerHitCollider.collider.enabled = false;
		} 
		
	} 
