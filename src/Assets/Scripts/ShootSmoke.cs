using UnityEngine;



[System.Serializable]
public class ShootSmoke : MonoBehaviour{


public GameObject player;
public GameObject target;
public GameObject Smokeshoot;



public void  Start (){

player = GameObject.FindGameObjectWithTag("Player");

transform.LookAt(player.transform.position);


var rotationX = 0;
var newRotationx = transform.rotation;
newRotationx.x = rotationX;
transform.rotation = newRotationx;

var rotationZ = 0;
var newRotationz = transform.rotation;
newRotationz.z = rotationZ;
transform.rotation = newRotationz;


Instantiate(Smokeshoot, target.transform.position, target.transform.rotation);

}

	public void  Update (){
	
		
}






}
