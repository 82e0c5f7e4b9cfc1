/*
 * After impacto is called, turns off the selected character's movement script for cooldown seconds
 * and, during that time, turns the player to face away from this object's velocity and forward
 * direction. The character stored in PlayerPrefs decides the script: Shingeki4 for character 4,
 * Shingeki3 for 1, 2, 3, 5 and 6. When the countdown drops below zero, the script is turned back
 * on and the timer resets to 0. player is not looked up here, so it must be assigned beforehand.
 */
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class Impact : MonoBehaviour
{
    public GameObject player;
    public bool rotplayer = false;
    public float impacttime = 0;
    public float cooldown = 0.5f;
    public int PlayerSelecionado = (int)0;

    public virtual void Start()
    {
        // A missing key gives 0, which matches no branch, so impacto would then have no effect.
        PlayerSelecionado = PlayerPrefs.GetInt("PlayerSelecionado");
    }

    public virtual void Update()
    {
        // Runs before the countdown, so turning starts the frame after impacto and its last turn
        // happens in the same frame that re-enables movement.
        if (rotplayer) {
            // The player looks along minus (velocity plus forward). Zeroing the quaternion's x and
            // z components afterwards leaves only yaw.
            player.transform.rotation = Quaternion.LookRotation(rigidbody.velocity*-1+transform.forward*-1);
            Quaternion playerRotation = player.transform.rotation;
            playerRotation.z = 0;
            player.transform.rotation = playerRotation;
            playerRotation = player.transform.rotation;
            playerRotation.x = 0;
            player.transform.rotation = playerRotation;
        }

        if (PlayerSelecionado == 1) {
            if (!(impacttime <= 0 )) {
                ((Shingeki3)player.GetComponent(typeof(Shingeki3))).enabled = false;
                rotplayer = true;
                impacttime -= Time.deltaTime;
            }

            // The same frame can end the stun: 0.01 left with a 0.016 s frame gives -0.006, which
            // turns the script back on and resets the timer to 0.
            if (!(impacttime >= 0 )) {
                ((Shingeki3)player.GetComponent(typeof(Shingeki3))).enabled = true;
                rotplayer = false;
                impacttime = 0;
            }
        }

        if (PlayerSelecionado == 2) {
            if (!(impacttime <= 0 )) {
                ((Shingeki3)player.GetComponent(typeof(Shingeki3))).enabled = false;
                rotplayer = true;
                impacttime -= Time.deltaTime;
            }

            if (!(impacttime >= 0 )) {
                ((Shingeki3)player.GetComponent(typeof(Shingeki3))).enabled = true;
                rotplayer = false;
                impacttime = 0;
            }
        }

        if (PlayerSelecionado == 3) {
            if (!(impacttime <= 0 )) {
                ((Shingeki3)player.GetComponent(typeof(Shingeki3))).enabled = false;
                rotplayer = true;
                impacttime -= Time.deltaTime;
            }

            if (!(impacttime >= 0 )) {
                ((Shingeki3)player.GetComponent(typeof(Shingeki3))).enabled = true;
                rotplayer = false;
                impacttime = 0;
            }
        }

        if (PlayerSelecionado == 4) {
            if (!(impacttime <= 0 )) {
                ((Shingeki4)player.GetComponent(typeof(Shingeki4))).enabled = false;
                rotplayer = true;
                impacttime -= Time.deltaTime;
            }

            if (!(impacttime >= 0 )) {
                ((Shingeki4)player.GetComponent(typeof(Shingeki4))).enabled = true;
                rotplayer = false;
                impacttime = 0;
            }
        }

        if (PlayerSelecionado == 5) {
            if (!(impacttime <= 0 )) {
                ((Shingeki3)player.GetComponent(typeof(Shingeki3))).enabled = false;
                rotplayer = true;
                impacttime -= Time.deltaTime;
            }

            if (!(impacttime >= 0 )) {
                ((Shingeki3)player.GetComponent(typeof(Shingeki3))).enabled = true;
                rotplayer = false;
                impacttime = 0;
            }
        }

        if (PlayerSelecionado == 6) {
            if (!(impacttime <= 0 )) {
                ((Shingeki3)player.GetComponent(typeof(Shingeki3))).enabled = false;
                rotplayer = true;
                impacttime -= Time.deltaTime;
            }

            if (!(impacttime >= 0 )) {
                ((Shingeki3)player.GetComponent(typeof(Shingeki3))).enabled = true;
                rotplayer = false;
                impacttime = 0;
            }
        }
    }

    public virtual void impacto()
    {
        // Starts or restarts the stun, so a second hit resets the remaining time to the full
        // cooldown, 0.5 s by default.
        impacttime = cooldown;
    }
}
