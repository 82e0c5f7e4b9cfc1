/*
 * Runs a kill-count mission. Start resets the shared PlayerPrefs counter inimigosmortos and reads
 * the chosen mission number. Each frame the counter, which dying enemies raise, is compared with
 * NumberOfKills for that mission. Once the target is reached, the completion menu is shown and the
 * next mission's unlock flag is written.
 */
using System;
using UnityEngine;

[Serializable]
public class DerrotarTodosMission : MonoBehaviour
{
     public int DerrotarTodosMissionNumber;
     public int inimigosmortos;
     public int[]NumberOfKills; 
     public GameObject CompleteMenu;
     public GameObject Player;
     
     void Start()
     {Player = GameObject.FindGameObjectWithTag("Player");
     PlayerPrefs.SetInt("inimigosmortos", 0);
     DerrotarTodosMissionNumber = PlayerPrefs.GetInt("DerrotarTodosMissionNumber");}


     void Update()
     {
     inimigosmortos  = PlayerPrefs.GetInt("inimigosmortos");
     if(inimigosmortos >= NumberOfKills[DerrotarTodosMissionNumber])
     CompleteMission();}

	public virtual void CompleteMission()
	{
     CompleteMenu.active = true;
     var MissionNumber = DerrotarTodosMissionNumber+1;
     Debug.Log(MissionNumber);
     
     PlayerPrefs.SetInt("DerrotarTodosMissionNumber" + MissionNumber,1);}
     
	public virtual void LooseMission()
	{
     Destroy(Player);}
	
}
