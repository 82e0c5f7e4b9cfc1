/*
 * Draws a line from pointHook[0] to an object found by the name namef in Start, updating both ends
 * every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class liniheek : MonoBehaviour
{
	
     public 	LineRenderer line ;
     public       GameObject[] pointHook;
     public 	string namef;
     public int points;
    void Start()
    {pointHook[1] = GameObject.Find(namef);
}

    void Update()
	 {
	 	line.SetPosition(0, pointHook[0].transform.position);   
	 	 line.SetPosition(1, pointHook[1].transform.position);   

	 	 

	 }
}
