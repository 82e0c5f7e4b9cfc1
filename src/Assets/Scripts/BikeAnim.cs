/*
 * Each frame, plays the bike's idle or moving clip and switches the particle emitters under smoke
 * off or on to match andando, which this class only reads.
 */
using UnityEngine;

[System.Serializable]
public class BikeAnim : MonoBehaviour
{
    public bool andando = false;
    public Transform smoke;

    public virtual void Start()
    {
        // The idle clip plays at normal speed and the moving clip at double speed.
        animation["bikeaction_001"].speed = 1;
        animation["bikeaction"].speed = 2;
    }

    public virtual void Update()
    {
        if (!andando) {
            foreach (Transform i  in  smoke)
            {
                i.gameObject.particleEmitter.emit = false;
            }

            animation.CrossFade("bikeaction_001");
        }

        if (andando) {
            foreach (Transform i  in  smoke)
            {
                i.gameObject.particleEmitter.emit = true;
            }

            animation.CrossFade("bikeaction");
        }
    }
}
