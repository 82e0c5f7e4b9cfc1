/*
 * Runs one save-all mission. Start clears the death counter stored in PlayerPrefs, finds the
 * player and reads the selected mission index. Each frame Update counts the survival time up while
 * the player exists. Reaching the mission's time limit shows the completion menu and unlocks the
 * next mission. Deaths beyond the mission's allowance destroy the player.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SaveAllMission : MonoBehaviour
{
	public int SaveAllMissionNumber;
	public int Citizensmortos;
	public float[] times;
	public float timer;
	public GUIText timeText;
	public int[] NumberOfSCitizens;
	public GameObject CompleteMenu;
	public GameObject Player;

	public virtual void Start()
	{
		// Resets the shared counter so deaths from an earlier run do not carry over. Update
		// re-reads the key every frame, so any writer to "Citizensmortos" affects this mission.
		PlayerPrefs.SetInt("Citizensmortos", 0);
		Player = GameObject.FindGameObjectWithTag("Player");
		SaveAllMissionNumber = PlayerPrefs.GetInt("SaveAllMissionNumber");
	}

	public virtual void Update()
	{
		Citizensmortos = PlayerPrefs.GetInt("Citizensmortos");
		// A destroyed Player tests false, so losing also stops the clock.
		if (Player) timer += Time.deltaTime;
		// Clamping keeps the displayed value at the limit. While the player lives, the timer
		// passes the limit again the next frame, so CompleteMission repeats, rewriting the same
		// flag.
		if (timer > times[SaveAllMissionNumber])
		{
			timer = times[SaveAllMissionNumber];
			CompleteMission();
		}
		timeText.text = timer.ToString("0");
		// Strictly greater, so an allowance of 3 tolerates three deaths and the fourth loses.
		if (Citizensmortos > NumberOfSCitizens[SaveAllMissionNumber])
		{
			LooseMission();
		}
	}

	public virtual void CompleteMission()
	{
		CompleteMenu.active = true;
		int MissionNumber = SaveAllMissionNumber + 1;
		Debug.Log(MissionNumber);
		// Unlocks the following mission, e.g. finishing mission 2 writes "SaveAllMissionNumber3" =
		// 1, which the picker reads as playable.
		PlayerPrefs.SetInt(RuntimeServices.op_Addition("SaveAllMissionNumber", MissionNumber), 1);
	}

	public virtual void LooseMission()
	{
		UnityEngine.Object.Destroy(Player);
	}

	public virtual void Main()
	{
	}
}
