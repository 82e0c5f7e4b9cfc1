/*
 * Sets a difficulty and a scaled kill target from KillZombiesMissionNumber. It then polls the
 * shared PlayerPrefs kill counter and calls the overridable EndOfMission every frame the target is
 * met.
 */
using System;
using UnityEngine;

[Serializable]
public class Mission : MonoBehaviour
{
     public int KillZombiesMissionNumber;
     public int dificuldade; 
     public int inimigosmortos;
     public int NumberOfKills;
     void Start()
     {
     if(KillZombiesMissionNumber <= 5)
     {dificuldade = 1;}
     if(KillZombiesMissionNumber > 5 && KillZombiesMissionNumber <= 10)
     {dificuldade = 2;}
     if(KillZombiesMissionNumber > 10)
     {dificuldade = 3;}
     // Integer math multiplies first, so a base of 5 for mission 3 gives 15 / 2 = 7.
     NumberOfKills = NumberOfKills * KillZombiesMissionNumber/2;
     }


     void Update()
     {
     if(inimigosmortos >= NumberOfKills) 
     EndOfMission();
     }

	void FixedUpdate()
	{
	inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");}

	public virtual void EndOfMission()
	{}
}
