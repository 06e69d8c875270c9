/*
 * Counts down a time limit once every loopint seconds by chaining coroutines: LoopwatchKan waits
 * and then calls yieldKan, which updates the label and starts LoopwatchKan again. When count
 * reaches TimeLimit, GameEndKan is sent once and StopBoo ends the chain.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class timeSlot : MonoBehaviour
{
    private bool TimeStopBoo;
    private float TimeLimit = 70;
    public UILabel TimeGui;
    private bool StopBoo;
    public int loopint = 1;
    public int count;
    public virtual void Start()
    {
        StartCoroutine(LoopwatchKan());
    }
    public virtual IEnumerator LoopwatchKan()
    {
        if (!StopBoo)
        {
            yield return new WaitForSeconds(loopint);
            yieldKan();
        }
    }
    public virtual void yieldKan()
    {
        count++; 
        TimeGui.text = "Time : "+(TimeLimit - count); 
          if (count == TimeLimit&&!TimeStopBoo)
          {
            TimeStopBoo = true;
            St.Stobj.SendMessage("GameEndKan",SendMessageOptions.DontRequireReceiver);
            StopwatchKan();
        }
          // This restarts even after the end, but the new LoopwatchKan sees StopBoo and exits
          // without another tick.
          StartCoroutine(LoopwatchKan());
    }
    public virtual void StopwatchKan()
    {
        StopBoo = true;
    }
    public virtual void PluswatchKan()
    {
        TimeLimit += 5;
    }
}
