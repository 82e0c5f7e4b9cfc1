/*
 * Disables collisions between layer 12 and several other layers, then on each collision spawns
 * collisioneffect at this object's pose and, when destroy is set, removes itself.
 */
using UnityEngine;


[System.Serializable]
public class KunaybomColisionCombo : MonoBehaviour {

public GameObject collisioneffect;
public bool destroy;
// Use this for initialization

void Start () {
	// These are global physics settings, shared by every object on these layers.
	Physics.IgnoreLayerCollision (8, 12, true);
	Physics.IgnoreLayerCollision (10, 12, true);
	Physics.IgnoreLayerCollision (11, 12, true);
	Physics.IgnoreLayerCollision (12, 12, true);
	Physics.IgnoreLayerCollision (13, 12, true);
	Physics.IgnoreLayerCollision (14, 12, true);

}

// Update is called once per frame
void Update (){

}


void OnCollisionEnter(Collision collision)
{
	if(collision.gameObject)
	Instantiate(collisioneffect, transform.position, transform.rotation);
	if(destroy==true)
	Destroy(gameObject);


}

}
