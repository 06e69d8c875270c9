/*
 * Moves the object sideways on each 0.04-second tick, with a sine-driven vertical drift, and turns
 * and mirrors it when it passes points a fifth of a screen width beyond either edge. Once EOffKan
 * sets DeadBoo, each tick instead parents it to St._player at the local origin with a
 * near-90-degree tilt. GetKan sets GetBoo to stop that, then tilts the object, pins it at a height
 * that depends on its tag, and destroys it after two or three seconds.
 */
using UnityEngine; 
using System.Collections; 
using System; 

[System.Serializable]	 
    
 /// <summary> 
    /// Sakana. 
    /// </summary> 
	public class sakana : MonoBehaviour { 
	public float x;//x軸方向の移動軌跡
	public float y;//y軸方向の移動軌跡

	private Vector3 ScreenX;//スクリーンの左右端
	private Vector3 ScreenY;
	private bool leftboo;//左右どちらから来たかの判定
	private	bool DeadBoo;//死んだかの判定
	private bool GetBoo;//羊が動いても拾われた状態をキープする判定
	private float time_update = 0.04f;//ロ定間隔で思考していきます

	/// <summary> 
	    /// Start this instance. 
	    /// </summary> 
	    public virtual void Start () 
	    { 
			//スクリーンの左右端
			ScreenX = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 1.2f,0,0));
			ScreenY = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * -0.2f,0,0));

			// The left turning point is kept in ScreenX.y, so ScreenX holds both bounds.
			ScreenX.y = ScreenY.x;

			//x軸方向の移動
			x = UnityEngine.Random.Range(Screen.width*0.00006f,Screen.width*0.00008f);
			//左右どちらから来たかをランダムで決める
			if(UnityEngine.Random.Range(0,2) == 0)
			{
				leftboo = true; 
				x *= -1;
				this.transform.eulerAngles = new Vector3(0,180,0);
			}

	    } 

	public float sokudo = 1;//y軸スピード
	public float yiesec;//食われて食われるまでの時間 
		   
	/// <summary> 
	    /// Update this instance. 
	    /// </summary> 
		public virtual void Update () 
	    { 
			time_update += Time.deltaTime;

			if(time_update >= 0.04f)
			{
				// Subtracting keeps the leftover time, so ticks average 25 per second.
				time_update -= 0.04f;

				if(!DeadBoo)
				{
					//y軸方向の移動
					float yPos = Mathf.Sin(Time.time * sokudo); 
					// Each tick adds y times the sine, so this is an offset, not a set height.
					transform.position += new Vector3(x, yPos * y, 0); 
					//移動による左右のぶれ
					transform.rotation = Quaternion.Euler(0, this.transform.eulerAngles.y, yPos*10);

					//画面端に接触を感知する
					//左から右へ
					if(ScreenX.x <= this.transform.position.x && !leftboo)
					{ 
						// leftboo is flipped along with x, so the turn happens once rather than on
						// every tick spent beyond the edge.
						leftboo = true;
						x *= -1;
						this.transform.eulerAngles = new Vector3(0,180,0);
					}
					//右から左へ
					else if(ScreenX.y >= this.transform.position.x && leftboo)
					{
						leftboo = false;
						x *= -1;
						this.transform.eulerAngles = new Vector3(0,0,0);
					} 
				}
		
				else if(DeadBoo && !GetBoo)//拾われていない時
				{
					//player(毛繕い)の子に
					this.transform.parent = St._player.transform; 
					//位置と角度を元羊に合わせる
					this.transform.localPosition = new Vector3(0,0,0);
					// Integer Range excludes 92, which gives 88 to 91 degrees.
					this.transform.eulerAngles = new Vector3(0,0,UnityEngine.Random.Range(88,92));
				}
			}

	    } 

	/// <summary> 
	    /// Es the off kan. エネミーの食うに反応
	    /// </summary> 
		public virtual void EOffKan () 
	    { 
			DeadBoo = true; 
		} 

	/// <summary> 
	    /// Gets the kan. プレイヤーの食うに反応
	    /// </summary> 
		public virtual IEnumerator GetKan () 
	    { 
			//z軸を回す
			Vector3 angles = this.transform.eulerAngles;
			angles.z = 125;
			this.transform.eulerAngles = angles;
			//上下の位置を固定する
			if(this.gameObject.tag == "Enemy")
			{
				this.transform.position = new Vector3(this.transform.position.x,4.2f,this.transform.position.z);
				yiesec = 2; 
			}
			else
			{
				this.transform.position = new Vector3(this.transform.position.x,4.8f,this.transform.position.z);
				yiesec = 3; 
			} 
			GetBoo = true;//拾われた時の判定を維持する
			yield return new WaitForSeconds(yiesec); 
			//オブジェクトを消す
			UnityEngine.Object.Destroy(this.gameObject); 
		} 
		
	} 
