/*
 * On start, turns toward the Player-tagged object, zeroes the rotation's x and z quaternion
 * components, then spawns Smokeshoot at target's position and rotation.
 */
using UnityEngine;



[System.Serializable]
public class ShootSmoke : MonoBehaviour{


public GameObject player;
public GameObject target;
public GameObject Smokeshoot;



public void  Start (){

player = GameObject.FindGameObjectWithTag("Player");

transform.LookAt(player.transform.position);


var newRotationx = transform.rotation;
newRotationx.x = 0;
transform.rotation = newRotationx;

var newRotationz = transform.rotation;
newRotationz.z = 0;
transform.rotation = newRotationz;


Instantiate(Smokeshoot, target.transform.position, target.transform.rotation);

}

	public void  Update (){
	
		
}






}
