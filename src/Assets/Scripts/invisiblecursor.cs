/*
 * Hides the system cursor and draws cursorImage at the mouse position in its place on each GUI
 * pass.
 */
using UnityEngine;

[System.Serializable]
public class invisiblecursor : MonoBehaviour
{
	public Texture cursorImage;

	public  void  Start (){
		
		Screen.showCursor = false;
	}
	
	public  void  OnGUI (){
		
		GUI.depth = 0;
		// copy mouse position
		Vector3 cursorHolder = Input.mousePosition;
		
		// initialize position rect
		Rect position = new Rect(cursorHolder.x,Screen.height - cursorHolder.y,cursorImage.width,cursorImage.height);
		
		// draw cursor
		GUI.Label(position, cursorImage);
	}
}
