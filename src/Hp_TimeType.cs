/*
 * Drains a bar over time by shrinking this object's x scale from its starting width. When it runs
 * out, it sends BarEndKan to SendObj if set and to St._player, then destroys DestroyObj.
 */
using System;
[System.Serializable]
public class Hp_TimeType : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject SendObj;
    public UnityEngine.GameObject DestroyObj;
    public float Speed = 1;
    private float hpNow = 100;
    private float hpMax = 100;
    private float scale;
    private string str;
    /// <summary>
    /// Starting at one full interval makes the first Update drain at once.
    /// </summary>
    private float time_update = 0.04f;

    public virtual void Start ()  {
        scale = transform.localScale.x;
        var localScale = transform.localScale;
        localScale.x = hpNow / hpMax * scale;
        transform.localScale = localScale;
    }

    public virtual void Update ()  {
        DestroyObj.transform.eulerAngles = new UnityEngine.Vector3(0, 0, 0);
        time_update += UnityEngine.Time.deltaTime;
        // At most one tick runs per frame, and leftover time carries over. With Speed 1, the width
        // reaches zero on tick 100 and the bar ends on tick 101, about 4 s after the first tick.
        if (time_update >= 0.04f) {
            time_update -= 0.04f;
            hpNow -= Speed;
            if (hpNow >= 0) {
                var localScale = transform.localScale;
                localScale.x = hpNow / hpMax * scale;
                transform.localScale = localScale;
            }
            else {
                if (SendObj) {
                    SendObj.SendMessage("BarEndKan", UnityEngine.SendMessageOptions.DontRequireReceiver);
                }
                St._player.SendMessage("BarEndKan", UnityEngine.SendMessageOptions.DontRequireReceiver);
                UnityEngine.Object.Destroy(DestroyObj);
            }
        }
    }
}
