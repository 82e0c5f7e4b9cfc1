/*
 * Switches which of three control components on the player is active: a left click on one of three
 * GUI textures enables Sawai, PlayerController5 or Sawai2 and disables the other two, so one runs
 * after each switch.
 */
using UnityEngine;

[System.Serializable]
public class trocardecontrole : MonoBehaviour {
	
public GUITexture gui1;
public GUITexture gui2;
public GUITexture gui3;
public GameObject player;
    public virtual void FixedUpdate() {
        // Looks up the object tagged "Player" whenever the field is empty, which includes when the
        // assigned object has been destroyed.
        if(!player) player = GameObject.FindGameObjectWithTag("Player");
}

    public virtual void Update() {
        if(Input.GetMouseButtonDown(0) && this.gui1.HitTest(Input.mousePosition) == true) {
            (this.player.GetComponent(typeof(Sawai)) as Sawai).enabled = true;
            (this.player.GetComponent(typeof(PlayerController5)) as PlayerController5).enabled = false;
            (this.player.GetComponent(typeof(Sawai2)) as Sawai2).enabled = false;
        }
        if(Input.GetMouseButtonDown(0) && this.gui2.HitTest(Input.mousePosition) == true) {
            (this.player.GetComponent(typeof(Sawai)) as Sawai).enabled = false;
            (this.player.GetComponent(typeof(PlayerController5)) as PlayerController5).enabled = true;
            (this.player.GetComponent(typeof(Sawai2)) as Sawai2).enabled = false;
        }
        // The checks run in order, so a click inside overlapping textures leaves the last matching
        // texture's component enabled.
        if(Input.GetMouseButtonDown(0) && this.gui3.HitTest(Input.mousePosition) == true) {
            (this.player.GetComponent(typeof(Sawai)) as Sawai).enabled = false;
            (this.player.GetComponent(typeof(PlayerController5)) as PlayerController5).enabled = false;
            (this.player.GetComponent(typeof(Sawai2)) as Sawai2).enabled = true;
        }
    }
}
