/*
 * Runs one time-attack mission. Start clears the kill counter in PlayerPrefs, finds the player,
 * reads the chosen mission index and loads its time limit. Each frame Update counts the timer down
 * and destroys the player once time runs out. Reaching the mission's kill target opens the
 * completion menu and unlocks the next mission.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TimeAttackMission : MonoBehaviour
{
	public int TimeAttackMissionNumber;
	public int inimigosmortos;
	public float[] times;
	public float timer;
	public GUIText timeText;
	public int[] NumberOfKills;
	public GameObject CompleteMenu;
	public GameObject Player;

	public virtual void Start()
	{
		PlayerPrefs.SetInt("inimigosmortos", 0);
		Player = GameObject.FindGameObjectWithTag("Player");
		TimeAttackMissionNumber = PlayerPrefs.GetInt("TimeAttackMissionNumber");
		// The timer starts at the mission's limit and counts down, unlike the save-all mission,
		// which counts up.
		timer = times[TimeAttackMissionNumber];
	}

	public virtual void Update()
	{
		// Re-read every frame, so kills recorded under "inimigosmortos" by any script show up
		// immediately.
		inimigosmortos = PlayerPrefs.GetInt("inimigosmortos");
		if (timer > 0)
		{
			timer -= Time.deltaTime;
		}
		// Once set to 0 the timer satisfies neither check, so LooseMission runs only on the frame
		// the time runs out.
		if (timer < 0)
		{
			timer = 0;
			LooseMission();
		}
		timeText.text = timer.ToString("0");
		// Inclusive, so a target of 10 completes on the tenth kill. It is checked after the timer,
		// so a frame can both time out and complete.
		if (inimigosmortos >= NumberOfKills[TimeAttackMissionNumber])
		{
			CompleteMission();
		}
	}

	public virtual void CompleteMission()
	{
		CompleteMenu.active = true;
		int MissionNumber = TimeAttackMissionNumber + 1;
		Debug.Log(MissionNumber);
		// Unlocks mission index + 1, e.g. completing mission 4 stores "TimeAttackMissionNumber5" =
		// 1 for the picker to read.
		PlayerPrefs.SetInt(RuntimeServices.op_Addition("TimeAttackMissionNumber", MissionNumber), 1);
	}

	public virtual void LooseMission()
	{
		UnityEngine.Object.Destroy(Player);
	}

	public virtual void Main()
	{
	}
}
