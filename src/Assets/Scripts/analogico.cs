/*
 * Each frame, sizes a joystick base and its Analogico child as squares scaled by screen width. It
 * then places only the base near the bottom-left corner, inset by the Margem percentage.
 */
using UnityEngine;

[System.Serializable]
public class analogico : MonoBehaviour
{
	public Vector2 Dimensoes;
	public Vector2 Posicoes;
	public float Proporcao;
	public float Margem;
	public Transform Analogico;
	
	public  void  Start (){
	
	}
	
	public  void  Update (){
		Dimensoes.x = ((float)Screen.width) * (Proporcao / 100);
		Dimensoes.y = ((float)Screen.width) * (Proporcao / 100);

		Rect inset = guiTexture.pixelInset;
		inset.width = Dimensoes.x;
		inset.height = Dimensoes.y;
		guiTexture.pixelInset = inset;
		Rect analogicoInset = Analogico.guiTexture.pixelInset;
		analogicoInset.width = Dimensoes.x;
		analogicoInset.height = Dimensoes.y;
		Analogico.guiTexture.pixelInset = analogicoInset;
		
		// Offsets are measured from the screen centre. At 800x600 with Proporcao 10 and Margem 5
		// the side is 80, so x = -400+40+20 = -340 and y = -300+30+20 = -250.
		Posicoes.x = ((-Screen.width) / 2) + (Screen.width * (Margem / 100)) + (Dimensoes.x / 4);
		Posicoes.y = ((-Screen.height) / 2) + (Screen.height * (Margem / 100)) + (Dimensoes.y / 4);
		
		inset = guiTexture.pixelInset;
		inset.x = Posicoes.x;
		inset.y = Posicoes.y;
		guiTexture.pixelInset = inset;
	}
}
