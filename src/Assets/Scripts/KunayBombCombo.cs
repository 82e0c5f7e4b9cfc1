/*
 * Half a second after start, spawns one kunayobj at each target point, then one bomb at each
 * target1 point, copying each point's position and rotation, all in one frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KunayBombCombo : MonoBehaviour {

   public GameObject[] target = new GameObject[3];
   public GameObject kunayobj;
   public GameObject[] target1= new GameObject[3];
   public GameObject bomb;
   


   // Use this for initialization
   void  Start (){
	   StartCoroutine (Kunay ());
   }
   
   // Update is called once per frame
   void  Update (){

   }

   IEnumerator  Kunay (){
	   yield return new WaitForSeconds (0.5f);
	   // Indices 0 to 2 must all be assigned in both arrays.
	   for(int i=0; i<3; i++){
		   Instantiate(kunayobj, target[i].transform.position, target[i].transform.rotation);
		  
	   }
	   
	   for(int ii=0; ii<3; ii++){
		   Instantiate(bomb, target1[ii].transform.position, target1[ii].transform.rotation);
		  
	   }
   }
}
