/*
 * Keeps this object on the citizen's position each frame and destroys itself once the citizen is
 * gone.
 */
using System;
using UnityEngine;

[Serializable]
public class citizenDFace : MonoBehaviour
{
    public GameObject citizen;
    void Start()
    {}

    void Update()
	 {if(citizen)
     transform.position = citizen.transform.position;
     if(citizen == null)
     delete();
	 }
     public  void delete()
     {Destroy(gameObject);}
}
