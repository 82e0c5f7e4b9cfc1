/*
 * Pauses the game and serves as the completion menu for the time-attack mode. Start caches the
 * index stored under "TimeAttackMissionNumber", and a click either returns to the menu scene,
 * replays the loaded scene, or saves index plus one and reloads.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionCompleteButtonsTA : MonoBehaviour
{
	public GUITexture menu;
	public GUITexture play;
	public GUITexture next;
	public int TimeAttackMissionNumber;

	public virtual void Start()
	{
		TimeAttackMissionNumber = PlayerPrefs.GetInt("TimeAttackMissionNumber");
	}

	public virtual void Update()
	{
		// Reapplied every frame, which keeps gameplay frozen while this menu exists.
		Time.timeScale = 0;
		if (Input.GetMouseButtonDown(0) && menu.HitTest(Input.mousePosition))
		{
			Application.LoadLevel("menu");
			Time.timeScale = 1;
		}
		if (Input.GetMouseButtonDown(0) && play.HitTest(Input.mousePosition))
		{
			Application.LoadLevel(Application.loadedLevel);
			Time.timeScale = 1;
		}
		if (Input.GetMouseButtonDown(0) && next.HitTest(Input.mousePosition))
		{
			// Only this branch changes the stored index. Replay reloads with the index unchanged,
			// so the same mission's data is used again.
			TimeAttackMissionNumber++;
			PlayerPrefs.SetInt("TimeAttackMissionNumber", TimeAttackMissionNumber);
			Application.LoadLevel(Application.loadedLevel);
			// Restores normal speed, because timeScale persists across the reload.
			Time.timeScale = 1;
		}
	}

	public virtual void Main()
	{
	}
}
