/*
 * Drives a citizen's idle, fear and grab animations, health and danger state. Entering the trigger
 * named DangerArea spawns a danger-face object linked back to this citizen, shows areaderisco and
 * sets EmPerigo on the MiraDanger component. Leaving undoes this and destroys the face a second
 * later. Each hit from an EnemyAtaqueColisor-tagged trigger costs one life. At zero, kill adds to
 * a death total in PlayerPrefs, destroys the citizen and leaves blood.
 */
using UnityEngine;

[System.Serializable]
public class Citizen : MonoBehaviour
{
    public int Citizensmortos = (int)0;
    public int vida = (int)3;
    public bool parado = true;
    public bool perigo = false;
    public bool grab = false;
    public GameObject Morteenemy;
    public GameObject nucatraget;
    public GameObject blood;
    public GameObject mira;
    public GameObject areaderisco;
    public GameObject Smokeshoot;
    public GameObject target;
    public GameObject dangerface;
    public GameObject dFace;

    public virtual void Start()
    {
        mira = GameObject.Find("MiraDanger");
    }

    public virtual void Awake()
    {
    }

    public virtual void Update()
    {
        // Reloaded every frame so that kill adds to the shared stored total rather than to a stale
        // local copy.
        Citizensmortos = PlayerPrefs.GetInt("Citizensmortos");
        if (parado) {
            animation.Stop("grab");
            animation.CrossFade("CombatPose");
        }

        // Runs after the idle block, so when both flags hold, the fear cross-fade is the later
        // request.
        if (perigo) {
            animation.Stop("CombatPose");
            animation.CrossFade("fear");
        }

        if (grab) {
            parado = false;
            animation.Stop("CombatPose");
            animation.Stop("fear");
            animation.CrossFade("grab");
        }

        // parado comes back in the same Update that grab clears, but the idle block has already
        // run, so idle resumes on the next frame.
        if (!grab) {
            parado = true;
        }

        // Keeps the zero check below reachable: two hits in one frame from 1 give -1, which is
        // clamped to 0 and then kills.
        if (vida < 0) {
            vida = (int)0;
        }

        if (vida == 0) {
            kill();
        }
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        GameObject obj = default(GameObject);
        if (hit.gameObject.name == "DangerArea" ) {
            // A destroyed object compares equal to null, so a new face can spawn only after the
            // previous one is gone.
            if (!dFace) {
                obj = (GameObject)Object.Instantiate(dangerface, transform.position, dangerface.transform.rotation);
                ((citizenDFace)obj.gameObject.GetComponent(typeof(citizenDFace))).citizen = gameObject;
                dFace = obj;
            }

            perigo = true;
            areaderisco.active = true;
            if (mira)
            {
                ((MiraDanger)mira.GetComponent(typeof(MiraDanger))).EmPerigo = true;
            }
        }

        if (hit.gameObject.tag == "EnemyAtaqueColisor") {
            animation.CrossFade("StunHit");
            vida--;
        }
    }

    public virtual void OnTriggerExit(Collider coli)
    {
        if (coli.gameObject.name == "DangerArea") {
            Object.Destroy(dFace, 1f);
            perigo = false;
            areaderisco.active = false;
            if (mira)
            {
                ((MiraDanger)mira.GetComponent(typeof(MiraDanger))).EmPerigo = false;
            }
        }
    }

    public virtual void Shoot()
    {
        Object.Instantiate(Smokeshoot, target.transform.position, target.transform.rotation);
    }

    public virtual void kill()
    {
        Citizensmortos++;
        PlayerPrefs.SetInt("Citizensmortos", Citizensmortos);
        if (mira)
        {
            ((MiraDanger)mira.GetComponent(typeof(MiraDanger))).EmPerigo = false;
        }

        // Destroy takes effect at the end of the frame, so transform can still be read for the
        // blood spawn.
        Object.Destroy(gameObject);
        Object.Instantiate(blood, nucatraget.transform.position, transform.rotation);
    }
}
