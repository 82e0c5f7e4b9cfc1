/*
 * Each frame, sizes a GUI button from screen width and places it at the bottom-right, with a, b
 * and yy set in the inspector as divisors.
 */
using UnityEngine;

[System.Serializable]
public class botao : MonoBehaviour
{
	public Vector2 Dimensoes;
	public Vector2 Posicoes;
	public float Proporcao;
	public float Margem;
	public float yy;
	public float a;
	public float b;
	
	public  void  Start (){
	
	}
	
	public  void  Update (){
		Dimensoes.x = ((float)Screen.width) * (Proporcao / a);
		Dimensoes.y = ((float)Screen.width) * (Proporcao / b);
		
		Rect inset = guiTexture.pixelInset;
		inset.width = Dimensoes.x;
		inset.height = Dimensoes.y;
		guiTexture.pixelInset = inset;
		
		// At width 800, Proporcao 10, a = b = 100 and Margem 5, the side is 80 and x = 400-40-20 =
		// 340. y sits Dimensoes.y/yy above the bottom edge.
		Posicoes.x = (Screen.width / 2) - (Screen.width * (Margem / 100)) - (Dimensoes.x / 4);
		Posicoes.y = ((-Screen.height) / 2) + (Dimensoes.y / yy);
		
		inset = guiTexture.pixelInset;
		inset.x = Posicoes.x;
		inset.y = Posicoes.y;
		guiTexture.pixelInset = inset;
	}
}
