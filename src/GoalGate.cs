/*
 * Shows a goal gate as a spawned model that swaps between two prefabs while an object tagged "Hit"
 * is inside its trigger. Start spawns the gate0 model; entering sets this gate's St flag, swaps to
 * gate1, spawns RaEff and sends succesOnKan to St.Stobj; leaving clears the flag and swaps back to
 * gate0.
 */
using System;
[System.Serializable]
public class GoalGate : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Model currently shown at the gate; every swap destroys it before spawning the next one.
    /// </summary>
    private UnityEngine.GameObject clone;
    public UnityEngine.GameObject gate0;
    public UnityEngine.GameObject gate1;
    public UnityEngine.GameObject RaEff;

    public virtual void Start ()  {
        clone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(gate0, transform.position, transform.rotation);
    }

    public virtual void OnTriggerEnter (UnityEngine.Collider other)  {
        if (other.gameObject.tag == "Hit") {
            var gateName = gameObject.name;
            // The flag is chosen by this object's own name; any name other than GoalGate1 to
            // GoalGate3 sets no flag but still swaps models and sends the message.
            if (gateName == "GoalGate1") {
                St.GateTrue1 = true;
            }
            else if (gateName == "GoalGate2") {
                St.GateTrue2 = true;
            }
            else if (gateName == "GoalGate3") {
                St.GateTrue3 = true;
            }
            UnityEngine.Object.Destroy(clone);
            clone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(gate1, transform.position, transform.rotation);
            UnityEngine.Object.Instantiate(RaEff, transform.position, transform.rotation);
            St.Stobj.SendMessage("succesOnKan", UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void OnTriggerExit (UnityEngine.Collider other)  {
        if (other.gameObject.tag == "Hit") {
            var gateName = gameObject.name;
            if (gateName == "GoalGate1") {
                St.GateTrue1 = false;
            }
            else if (gateName == "GoalGate2") {
                St.GateTrue2 = false;
            }
            else if (gateName == "GoalGate3") {
                St.GateTrue3 = false;
            }
            UnityEngine.Object.Destroy(clone);
            clone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(gate0, transform.position, transform.rotation);
        }
    }
}
