/*
 * When a Player-tagged collider enters this trigger while target's HorseAnim.andando is false,
 * spawns GetObj at target; removes it one second after the player leaves, or at once once andando
 * turns true.
 */
using UnityEngine;

[System.Serializable]
public class SpawnGetObj : MonoBehaviour{
	

public GameObject GetObj;
public GameObject getO;
public GameObject target;



public void  Update (){
		
if (target.GetComponent<HorseAnim>().andando == true) {

			Destroy (getO);




		}
	
	}

public void  OnTriggerEnter ( Collider coli ){

if (!target.GetComponent<HorseAnim>().andando) {
	
			if (coli.gameObject.tag == "Player") {
GameObject Objgeting = null;
				// The null check limits it to one instance; a destroyed getO compares as null,
				// allowing a respawn.
				if (getO == null)
					Objgeting = (GameObject)Instantiate(GetObj, target.transform.position, GetObj.transform.rotation);
				if (Objgeting) getO = Objgeting;
			}

		}


	}
	
public void  OnTriggerExit ( Collider coli ){

		if (coli.gameObject.tag == "Player") {

		



			Destroy (getO,1);
			
		

		}
	}
	



}
