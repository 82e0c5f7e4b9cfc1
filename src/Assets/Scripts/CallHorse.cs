/*
 * Once at start, shows the button only if an object named Horse1 exists, and hides it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class CallHorse : MonoBehaviour
{
    public GameObject horse;
    public GameObject button;

    public virtual void Start()
    {
        horse = GameObject.Find("Horse1");
        if ( horse )
        {
            button.active = true;
        }

        if ( !horse )
        {
            button.active = false;
        }
    }
}
