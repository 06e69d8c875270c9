/*
 * On a trigger hit, bursts 30 randomly colored particles at the target, then a frame later jumps
 * the target to a random point inside the min/max X and Y bounds, at z = 0.
 */
using System;
[System.Serializable]
public class DemoSceneTarget : UnityEngine.MonoBehaviour {
    public float minX = -5;
    public float maxX = 8;
    public float minY = -4;
    public float maxY = 4;
    public UnityEngine.ParticleSystem hitEffect;

    public virtual System.Collections.IEnumerator OnTriggerEnter ()  {
        hitEffect.transform.position = transform.position;
        hitEffect.startColor = new UnityEngine.Color(UnityEngine.Random.Range(0, 1f), UnityEngine.Random.Range(0, 1f), UnityEngine.Random.Range(0, 1f));
        hitEffect.Emit(30);
        // Unity runs an IEnumerator trigger handler as a coroutine, so the move below happens one
        // frame after the burst.
        yield return null;
        var pos = new UnityEngine.Vector3(UnityEngine.Random.Range(minX, maxX), UnityEngine.Random.Range(minY, maxY), 0);
        transform.position = pos;
    }
}
