/*
 * Hides the ad, waits 0.3 seconds, then shows it again if the stored ContGameOver count is 4 or
 * less.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShowAdIn : MonoBehaviour{

public int contgameovers;
public GameObject ad;

	public IEnumerator  Start (){

ad.active = false;


	yield return new WaitForSeconds(0.3f);

contgameovers = PlayerPrefs.GetInt ("ContGameOver");


	if (contgameovers <= 4) {
		ad.active = true;

	
	}
	
	

	}
}
