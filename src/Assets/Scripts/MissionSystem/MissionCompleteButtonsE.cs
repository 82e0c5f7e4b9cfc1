/*
 * Handles the mission-complete panel's menu, replay and next buttons while holding the game paused
 * through Time.timeScale.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionCompleteButtonsE : MonoBehaviour
{
     public GUITexture menu;
     public GUITexture play;
     public GUITexture next;
     public int DerrotarTodosMissionNumber;
 void Start()
 { DerrotarTodosMissionNumber = PlayerPrefs.GetInt("DerrotarTodosMissionNumber");
 }
 
        void Update()
        {Time.timeScale = 0;
            if (Input.GetMouseButtonDown(0)) {
            if(menu.HitTest(Input.mousePosition))
            { Application.LoadLevel("menu");
			  Time.timeScale = 1;
 
     		
            }}
            
            if (Input.GetMouseButtonDown(0)) {
           if(play.HitTest(Input.mousePosition))
            { Application.LoadLevel(Application.loadedLevel);
			  Time.timeScale = 1;;
 
     		
            }}
            
            if (Input.GetMouseButtonDown(0)) {
            if(next.HitTest(Input.mousePosition))
            { DerrotarTodosMissionNumber = DerrotarTodosMissionNumber + 1;
            // Stores the incremented mission under the key DerrotarTodosMission reads in Start, so
            // reloading the scene starts the next mission.
            PlayerPrefs.SetInt("DerrotarTodosMissionNumber",DerrotarTodosMissionNumber);
            Application.LoadLevel(Application.loadedLevel);
			Time.timeScale = 1;;
     		
            }}
            
         }
}
