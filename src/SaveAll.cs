/*
 * Mission picker for the save-all mode. Start marks mission 1 as unlocked and loads every unlock
 * flag from PlayerPrefs. Update then shows the selected mission's goal, moves the selection with
 * next/back clicks, and lets play through only when the selected mission's flag is 1. Play stores
 * the chosen index under "SaveAllMissionNumber" and loads build index 13, where the mission scene
 * reads that key back.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SaveAll : MonoBehaviour
{
	/// <summary>
	/// Currently selected mission, 1-based. Index 0 of each per-mission array is never used for it.
	/// </summary>
	public int SaveAllMissionNumber;
	public int SaveAllMissionNumberMax;
	/// <summary>
	/// Unlock flag per mission: 1 means playable, and any other value leaves Play disabled. Its
	/// length must exceed SaveAllMissionNumberMax, because the loop writes index Max.
	/// </summary>
	public int[] SaveAllMissionLockedNumber;
	public GUIText Descricao;
	public GUIText numerodeCitizensText;
	/// <summary>
	/// Per-mission values shown in the goal text, indexed like the mission number.
	/// </summary>
	public int[] numerodeCitizens;
	public int[] tempo;
	public GUITexture NextMissionButton;
	public GUITexture BackMissionButton;
	public GUITexture PlayButton;

	public virtual void Start()
	{
		// Both the array and the saved key are forced to 1 on every start, so mission 1 is always
		// playable even on a fresh install.
		SaveAllMissionLockedNumber[1] = 1;
		PlayerPrefs.SetInt("SaveAllMissionNumber1", 1);
		int i = 1;
		for (
			;
			i <= SaveAllMissionNumberMax;
			i++
		)
		{
			// Builds keys by appending the index, e.g. i = 3 reads "SaveAllMissionNumber3". A key
			// that was never written yields 0, so that mission counts as locked until a completed
			// earlier mission writes its flag.
			SaveAllMissionLockedNumber[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("SaveAllMissionNumber", i));
		}
		Descricao.text = "Protecting citizens from attacks by zombies.";
		// Initial text without the time. Update overwrites it when the selection is 1 to 10.
		numerodeCitizensText.text = RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]);
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void Update()
	{
		// Every branch builds the same string, for example 5 citizens and tempo 30 give
		// "Protecting 5 in 30s". Selections outside 1 to 10 keep whatever text was last set.
		if (SaveAllMissionNumber == 1)
		{
			numerodeCitizensText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]), " in "), tempo[SaveAllMissionNumber]), "s");
		}
		if (SaveAllMissionNumber == 2)
		{
			numerodeCitizensText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]), " in "), tempo[SaveAllMissionNumber]), "s");
		}
		if (SaveAllMissionNumber == 3)
		{
			numerodeCitizensText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]), " in "), tempo[SaveAllMissionNumber]), "s");
		}
		if (SaveAllMissionNumber == 4)
		{
			numerodeCitizensText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]), " in "), tempo[SaveAllMissionNumber]), "s");
		}
		if (SaveAllMissionNumber == 5)
		{
			numerodeCitizensText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]), " in "), tempo[SaveAllMissionNumber]), "s");
		}
		if (SaveAllMissionNumber == 6)
		{
			numerodeCitizensText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]), " in "), tempo[SaveAllMissionNumber]), "s");
		}
		if (SaveAllMissionNumber == 7)
		{
			numerodeCitizensText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]), " in "), tempo[SaveAllMissionNumber]), "s");
		}
		if (SaveAllMissionNumber == 8)
		{
			numerodeCitizensText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]), " in "), tempo[SaveAllMissionNumber]), "s");
		}
		if (SaveAllMissionNumber == 9)
		{
			numerodeCitizensText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]), " in "), tempo[SaveAllMissionNumber]), "s");
		}
		if (SaveAllMissionNumber == 10)
		{
			numerodeCitizensText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Protecting ", numerodeCitizens[SaveAllMissionNumber]), " in "), tempo[SaveAllMissionNumber]), "s");
		}
		// Pulls the selection back into the range 1 to Max at the start of each frame, before this
		// frame's next/back click is applied.
		if (SaveAllMissionNumber >= SaveAllMissionNumberMax)
		{
			SaveAllMissionNumber = SaveAllMissionNumberMax;
		}
		if (SaveAllMissionNumber <= 0)
		{
			SaveAllMissionNumber = 1;
		}
		if (Input.GetMouseButtonDown(0) && NextMissionButton.HitTest(Input.mousePosition))
		{
			SaveAllMissionNumber++;
		}
		if (Input.GetMouseButtonDown(0) && BackMissionButton.HitTest(Input.mousePosition))
		{
			SaveAllMissionNumber--;
		}
		// Play visibility follows the flag of the current selection and is recomputed every frame,
		// so stepping onto a locked mission disables it at once.
		if (SaveAllMissionLockedNumber[SaveAllMissionNumber] == 1)
		{
			PlayButton.active = true;
		}
		else
		{
			PlayButton.active = false;
		}
		// Requires the active check as well as the hit test, so a click on the area of a locked
		// mission's button does nothing.
		if (Input.GetMouseButtonDown(0) && PlayButton.HitTest(Input.mousePosition) && PlayButton.active == true)
		{
			// The mission scene reads this key in its Start, so it must be saved before the load.
			PlayerPrefs.SetInt("SaveAllMissionNumber", SaveAllMissionNumber);
			Application.LoadLevel(13);
		}
	}

	public virtual void Main()
	{
	}
}
