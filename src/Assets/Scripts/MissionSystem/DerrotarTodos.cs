/*
 * Drives a mission-selection screen. Next and Back buttons move a selected mission number within
 * 1..DerrotarTodosMissionNumberMax, and a label shows that mission's enemy count. Play is shown
 * only for unlocked missions. Unlock flags live in PlayerPrefs under DerrotarTodosMissionNumber
 * plus the mission number and are read once in Start, which always writes mission 1 as unlocked.
 * Play saves the choice under the bare DerrotarTodosMissionNumber key and loads scene index 10,
 * where DerrotarTodosMission reads it back.
 */
using System;
using UnityEngine;

[Serializable]
public class DerrotarTodos : MonoBehaviour
{
	 public int DerrotarTodosMissionNumber;
     public int DerrotarTodosMissionNumberMax;
     /// <summary>
     /// Indexed from 1 to Max with slot 0 unused, so its length must be at least Max + 1; a value
     /// of 1 marks an unlocked mission.
     /// </summary>
     public int	[] DerrotarTodosMissionLockedNumber;
     public GUIText Descricao;
     public GUIText numerodeinimigosText;
     /// <summary>
     /// Enemy count per mission, indexed by mission number like the unlock array.
     /// </summary>
     public int []numerodeinimigos;
     public int [] tempo;
     public GUITexture NextMissionButton;
     public GUITexture BackMissionButton;
     public GUITexture PlayButton;
	 void Start()
	 {
	 	DerrotarTodosMissionLockedNumber[1] = 1;
         	PlayerPrefs.SetInt("DerrotarTodosMissionNumber1",1);
         
         // PlayerPrefs.GetInt returns 0 for a missing key, so missions whose flag was never
         // written read as locked.
         for(var i=1; i <= DerrotarTodosMissionNumberMax; i++)
         DerrotarTodosMissionLockedNumber[i] = PlayerPrefs.GetInt("DerrotarTodosMissionNumber" + i);
         
	   Descricao.text = "Defeat the enemies needed to complete the mission.";
		numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
	 }
	 
	 	 void FixedUpdate()
	 {
	 	}
     
     void Update()
     {
     	
     	
     	
     	
     	// Refreshes the label so it follows the selection after Next or Back; a number outside
     	// 1..10 leaves the last text in place.
     	if(DerrotarTodosMissionNumber == 1)
			numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
     		
     	if(DerrotarTodosMissionNumber == 2)
			numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
     		
     	if(DerrotarTodosMissionNumber == 3)
			numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
     		
     	if(DerrotarTodosMissionNumber == 4)
			numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
     		
     	if(DerrotarTodosMissionNumber == 5)
			numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
     		
     	if(DerrotarTodosMissionNumber == 6)
			numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
     		
     	if(DerrotarTodosMissionNumber == 7)
			numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
     		
     	if(DerrotarTodosMissionNumber == 8)
			numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
     		
     	if(DerrotarTodosMissionNumber == 9)
			numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
     		
     	if(DerrotarTodosMissionNumber == 10)
			numerodeinimigosText.text = "Defeat " + numerodeinimigos[DerrotarTodosMissionNumber];
     		
     		
     		
		
		// The clamp runs before the clicks are handled. For example, with Max 5 and number 5, a
		// Next click sets 6 for the rest of this frame, and the next frame's clamp brings it back
		// to 5.
		if(DerrotarTodosMissionNumber >= DerrotarTodosMissionNumberMax)
		 DerrotarTodosMissionNumber =  DerrotarTodosMissionNumberMax;
		 
     	if(DerrotarTodosMissionNumber <= 0)
     	 	DerrotarTodosMissionNumber = 1;
     	
     	if (Input.GetMouseButtonDown(0)) {
            if(NextMissionButton.HitTest(Input.mousePosition))
            { DerrotarTodosMissionNumber = DerrotarTodosMissionNumber + 1;
        	
			  
     		
            }}
            
             if (Input.GetMouseButtonDown(0)) {
            if(BackMissionButton.HitTest(Input.mousePosition))
            { DerrotarTodosMissionNumber = DerrotarTodosMissionNumber - 1;
        	
			  
     		
            }}
         
         
         // PlayButton.active both shows or hides the Play texture and gates the click check below.
         if(DerrotarTodosMissionLockedNumber[DerrotarTodosMissionNumber] == 1 )
     	 {PlayButton.active = true;  }
     	else 
     	 {PlayButton.active = false;  }
     	 
     	
     	 if (Input.GetMouseButtonDown(0)) {
            if(PlayButton.HitTest(Input.mousePosition) && PlayButton.active == true)
            {PlayerPrefs.SetInt("DerrotarTodosMissionNumber",DerrotarTodosMissionNumber);
             Application.LoadLevel(10);}}
     }
     }
