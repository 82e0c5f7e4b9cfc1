/*
 * While move is true, slides the object 0.1 units along x each frame, reversing direction every
 * Tim seconds for five intervals, then stops.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Lightiningmove : MonoBehaviour {

	public float Tim;
	public bool b;
	public bool move;

void Start (){
	StartCoroutine(LM ());
}
// Update is called once per frame
void Update (){
		if(move==true)
		{
		if(b==true)
		{
			transform.position=new Vector3(transform.position.x+0.1f,transform.position.y,transform.position.z);
		}
		else
		{
				transform.position=new Vector3(transform.position.x-0.1f,transform.position.y,transform.position.z);
		}
      }
}

IEnumerator LM (){
	// Five waits of Tim each, so with Tim 0.5 motion stops after 2.5 seconds.
	for(int i = 0; i < 5; i++)
	{
		yield return new WaitForSeconds(Tim);
		if(b==true)
			b=false;
		else
			b=true;
	}

	move=false;
}


}
