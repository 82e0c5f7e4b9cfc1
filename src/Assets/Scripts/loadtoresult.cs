/*
 * After one second, destroys the ads plugin object found by name and loads the scene index stored
 * under LevelNumb.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class loadtoresult : MonoBehaviour
{
     	public GameObject ad;
     	public int levelnumb;
		public IEnumerator Start()
		{levelnumb = PlayerPrefs.GetInt("LevelNumb");
		yield return new WaitForSeconds(1);
		
		ad = GameObject.Find("GoogleMobileAdsPlugin");
		Destroy(ad);
		Debug.Log("Destroyad");
		Application.LoadLevel(levelnumb);
		  
		}        
}
