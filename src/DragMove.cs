/*
 * Moves player horizontally to follow touches and tilts it by swipe speed. Every 0.02 s each touch
 * is converted to world space through this object's camera and sets player's x, so with several
 * touches the last one wins.
 */
using UnityEngine;

[System.Serializable]
public class DragMove : MonoBehaviour {
	public GameObject player;
	private Vector3 MovePoint;
	/// <summary>
	/// Last tilt angle; below a 3-pixel swipe it decays by 0.95 per step, so 10 falls to 0.2 after
	/// 77 steps, about 1.5 s, then snaps to zero.
	/// </summary>
	private float skin = 2.4f;

	private float time_update = 0.02f;

	public virtual void Update () {
	   time_update += Time.deltaTime;
	   if (time_update >= 0.02f) {
	   time_update -= 0.02f;
	    for (int i = 0; i < Input.touchCount; i++) {
	         MovePoint = Input.GetTouch( i ).position; // タッチのスクリーン座標を取得
	         MovePoint.z = transform.position.z; // スクリーン座標のZ座標だけワールド座標用に設定（とりあえずPlayer自身のZ座標）
	         MovePoint = camera.ScreenToWorldPoint( MovePoint ); // スクリーン座標をワールド座標に変換
	         Vector3 position = player.transform.position;
	         position.x = MovePoint.x; // プレイヤーのX座標にタッチ位置のX座標をセット
	         player.transform.position = position;
		  if (Mathf.Abs(Input.GetTouch ( i ).deltaPosition.x) >= 3) {
	         player.transform.eulerAngles = new Vector3(0, 0, Input.GetTouch ( i ).deltaPosition.x * -1);
		      skin = Input.GetTouch ( i ).deltaPosition.x;
		   } else if (Mathf.Abs (skin) > 0.2f) {
		      skin *= 0.95f;
	         player.transform.eulerAngles = new Vector3(0, 0, skin * -1);
		   } else 
		      		  player.transform.eulerAngles = new Vector3(0, 0, 0);
		}
	   }
	}
}
