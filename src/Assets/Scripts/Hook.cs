/*
 * When the hook's trigger touches Ground or Enemy, the hook sticks and its rigidbody stops. The
 * player's movement script then gets a pull target, postofly, and a flag saying whether the hook
 * is above or below the player. The selection stored in PlayerPrefs decides which movement script
 * is used: Shingeki4 for character 4, Shingeki3 for the others. Destroyhook reads grudou to keep a
 * stuck hook alive.
 */
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class Hook : MonoBehaviour
{
    public int PlayerSelecionado = (int)1;
    public GameObject player;
    public Vector3 pos = Vector3.zero;
    public bool grudou = false;
    public int ab = (int)0;

    public virtual void Start()
    {
        // Replaces the initializer. A missing key gives 0, which matches no branch below, so the
        // hook only sticks and stops.
        PlayerSelecionado = PlayerPrefs.GetInt("PlayerSelecionado");
        // Looked up once, so the Player-tagged object must exist when the hook spawns.
        player = GameObject.FindGameObjectWithTag("Player");
    }

    public virtual void Update()
    {
        // The player receives this stored value from the last Update as postofly, not a position
        // read at the moment of contact.
        pos = transform.position;
    }

    public virtual void OnTriggerEnter(Collider Coli)
    {
        // Sticking and stopping happen for any selection, before the per-character branches.
        if (Coli.gameObject.tag == "Ground" || Coli.gameObject.tag == "Enemy") {
            grudou = true;
            rigidbody.velocity = Vector3.zero;
            Shingeki3 cs;
            if (PlayerSelecionado == 1) {
                // A player lower than the hook sets grudado, and a higher one sets grudadoDown; at
                // equal height neither is set. Example: player y 2 with hook y 5 gives grudado.
                if (!(player.transform.position.y >= transform.position.y )) {
                    ((Shingeki3)player.GetComponent(typeof(Shingeki3))).grudado = true;
                }

                if (!(player.transform.position.y <= transform.position.y )) {
                    ((Shingeki3)player.GetComponent(typeof(Shingeki3))).grudadoDown = true;
                }

                cs = player.GetComponent<Shingeki3>();
                cs.postofly = pos;
            }

            Shingeki3 cs2;
            if (PlayerSelecionado == 2) {
                if (!(player.transform.position.y >= transform.position.y )) {
                    ((Shingeki3)player.GetComponent(typeof(Shingeki3))).grudado = true;
                }

                if (!(player.transform.position.y <= transform.position.y )) {
                    ((Shingeki3)player.GetComponent(typeof(Shingeki3))).grudadoDown = true;
                }

                cs2 = player.GetComponent<Shingeki3>();
                cs2.postofly = pos;
            }

            Shingeki3 cs3;
            if (PlayerSelecionado == 3) {
                if (!(player.transform.position.y >= transform.position.y )) {
                    ((Shingeki3)player.GetComponent(typeof(Shingeki3))).grudado = true;
                }

                if (!(player.transform.position.y <= transform.position.y )) {
                    ((Shingeki3)player.GetComponent(typeof(Shingeki3))).grudadoDown = true;
                }

                cs3 = player.GetComponent<Shingeki3>();
                cs3.postofly = pos;
            }

            Shingeki4 cs4;
            // The only branch that uses Shingeki4; the branches for 1, 2, 3, 5 and 6 do the same
            // steps on Shingeki3.
            if (PlayerSelecionado == 4) {
                if (!(player.transform.position.y >= transform.position.y )) {
                    ((Shingeki4)player.GetComponent(typeof(Shingeki4))).grudado = true;
                }

                if (!(player.transform.position.y <= transform.position.y )) {
                    ((Shingeki4)player.GetComponent(typeof(Shingeki4))).grudadoDown = true;
                }

                cs4 = player.GetComponent<Shingeki4>();
                cs4.postofly = pos;
            }

            Shingeki3 cs5;
            if (PlayerSelecionado == 5) {
                if (!(player.transform.position.y >= transform.position.y )) {
                    ((Shingeki3)player.GetComponent(typeof(Shingeki3))).grudado = true;
                }

                if (!(player.transform.position.y <= transform.position.y )) {
                    ((Shingeki3)player.GetComponent(typeof(Shingeki3))).grudadoDown = true;
                }

                cs5 = player.GetComponent<Shingeki3>();
                cs5.postofly = pos;
            }

            Shingeki3 cs6;
            if (PlayerSelecionado == 6) {
                if (!(player.transform.position.y >= transform.position.y )) {
                    ((Shingeki3)player.GetComponent(typeof(Shingeki3))).grudado = true;
                }

                if (!(player.transform.position.y <= transform.position.y )) {
                    ((Shingeki3)player.GetComponent(typeof(Shingeki3))).grudadoDown = true;
                }

                cs6 = player.GetComponent<Shingeki3>();
                cs6.postofly = pos;
            }
        }
    }
}
