/*
 * Spawns a copy of ObjSound when a Player-tagged object collides with this object.
 */
using UnityEngine;

public class ItemSound : MonoBehaviour {

    public GameObject ObjSound;

    void  Start ()
    {
    }
    
    void  Update ()
    {
    }
    
    void  OnCollisionEnter ( Collision collision  ){
        // Each new contact spawns another copy at this object's position and rotation.
        if (collision.gameObject.tag == "Player") Instantiate( ObjSound, this.transform.position, this.transform.rotation );
    }
}
