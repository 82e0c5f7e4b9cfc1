/*
 * Sets the main camera's orthographic size every frame so that its visible width equals
 * widthToBeSeen.
 */
using UnityEngine;

[System.Serializable]
public class fit : MonoBehaviour
{
	public float widthToBeSeen;
	public  void  Start (){
	
	}
	
	public  void  Update (){
		Camera.main.orthographicSize = widthToBeSeen * Screen.height/Screen.width*0.5f;
	}
}
