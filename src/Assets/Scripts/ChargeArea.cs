/*
 * While a Player-tagged collider is inside this trigger, effect is kept active.
 */
using UnityEngine;

[System.Serializable]
public class ChargeArea : MonoBehaviour
{
    public GameObject effect;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider coli)
    {
        if (coli.gameObject.tag == "Player") {
            effect.active = true;
        }
    }

    public virtual void OnTriggerExit(Collider coli)
    {
        // No count is kept, so the first Player exit turns the effect off.
        if (coli.gameObject.tag == "Player") {
            effect.active = false;
        }
    }
}
