/*
 * Animates a horse and, once called, moves it toward the Player-tagged object until it is within 3
 * units. A call comes from the CallHorse button or from a touch on the CallHorseButton GUI
 * texture. It sets p, which keeps movtoPlayer on while the horse is farther than 3 units, and
 * arrival clears both flags. andando, which this class only reads, forces the gallop and smoke.
 * Otherwise, when the horse is not heading to the player, it idles with the smoke off.
 */
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class HorseAnim : MonoBehaviour
{
    public bool andando = false;
    public Transform smoke;
    public GUITexture callButton;
    public bool movtoPlayer = false;
    public GameObject player;
    public float speed = 5;
    public float rotspeed = 5;
    public float dist;
    public bool p = false;
    public GameObject GetObj;
    public GameObject getO;

    public virtual void Start()
    {
        // Needs an object named CallHorseButton to exist at start.
        callButton = GameObject.Find("CallHorseButton").guiTexture;
        player = GameObject.FindGameObjectWithTag("Player");
        // The idle clip is slowed to 0.3 and the gallop is sped up to 3.
        animation["Horseparado"].speed = 0.3f;
        animation["Galope"].speed = 3;
    }

    public virtual void Update()
    {
        // Finds the player again if it is missing. While none exists, dist keeps its last value.
        if( !player) {
            player = GameObject.FindGameObjectWithTag("Player");
        }

        if ( player ) { dist = Vector3.Distance(transform.position, player.transform.position); }
        if (movtoPlayer) {
            animation.CrossFade("Galope");
            animation.Stop("Horseparado");
            Vector3 direction = (player.transform.position - transform.position).normalized*speed;
            // Covers a fixed fraction of the remaining gap each frame: with speed 5 at 60 fps,
            // about 8% of the gap, so the horse slows as it closes in.
            transform.position = Vector3.Lerp(transform.position, player.transform.position, speed*Time.deltaTime);
            Vector3 horsePosition = transform.position;
            // Pins the horse to height 0 whatever the player's height.
            horsePosition.y = 0;
            transform.position = horsePosition;
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(direction), Time.deltaTime*rotspeed);
            Quaternion horseRotation = transform.rotation;
            // Zeroes the quaternion's x and z components directly, not Euler angles, so the horse
            // only yaws toward the player.
            horseRotation.z = 0;
            transform.rotation = horseRotation;
            horseRotation = transform.rotation;
            horseRotation.x = 0;
            transform.rotation = horseRotation;
        }

        // Arrival clears p as well, so the horse will not start following again until it is called
        // anew.
        if (dist < 3 ) {
            movtoPlayer = false;
            p = false;
        }

        if (dist > 3 && p ) {
            movtoPlayer = true;
        }

        if (!andando && !movtoPlayer) {
            foreach (Transform aa in  smoke)
            {
                aa.gameObject.particleEmitter.emit = false;
            }

            animation.CrossFade("Horseparado");
        }

        if (andando) {
            foreach (Transform aa in  smoke)
            {
                aa.gameObject.particleEmitter.emit = true;
            }

            animation.CrossFade("Galope");
        }

        if (Input.GetButtonDown("CallHorse")) {
            p = true;
            animation.Stop("Galope");
            CallHorse();
        }

        int t = 0;
        Touch[] touchArray = Input.touches;
        int total = touchArray.Length;
        while (t<total) {
            int i = 0;
            while (i<Input.touchCount) {
                // Every pair of touches is checked; a repeated call within one frame only sets the
                // same flags again.
                if ( callButton.guiTexture.HitTest(Input.GetTouch(i).position) ) { if (Input.GetTouch(i).phase == TouchPhase.Began && callButton.guiTexture.HitTest(touchArray[t].position) ) {
                    p = true;
                    animation.Stop("Galope");
                    CallHorse();
                } }

                ++i;
            }

            ++t;
        }
    }

    public virtual void CallHorse()
    {
        movtoPlayer = true;
    }
}
