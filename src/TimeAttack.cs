/*
 * Mission picker for the time-attack mode. Start forces mission 1 unlocked and loads the unlock
 * flags stored as "TimeAttackMissionNumber" followed by the index. Update shows the selected
 * mission's kill target and time, moves the selection with next/back, and enables Play only for
 * unlocked missions. Play saves the selection under "TimeAttackMissionNumber" and loads build
 * index 9, whose mission script reads that key.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TimeAttack : MonoBehaviour
{
	/// <summary>
	/// Current selection, 1-based. It indexes every per-mission array here, so slot 0 of each is
	/// unused by the selection.
	/// </summary>
	public int TimeAttackMissionNumber;
	public int TimeAttackMissionNumberMax;
	/// <summary>
	/// 1 marks an unlocked mission. The array needs at least Max + 1 elements, since the loop and
	/// the selection reach index Max.
	/// </summary>
	public int[] TimeAttackMissionLockedNumber;
	public GUIText Descricao;
	public GUIText numerodeinimigosText;
	/// <summary>
	/// Kill targets and time limits shown for each mission. Their values are only displayed here,
	/// so they need to match what the mission scene actually uses.
	/// </summary>
	public int[] numerodeinimigos;
	public int[] tempo;
	public GUITexture NextMissionButton;
	public GUITexture BackMissionButton;
	public GUITexture PlayButton;

	public virtual void Start()
	{
		// Written to both the array and PlayerPrefs on every start, so the first mission can never
		// be locked.
		TimeAttackMissionLockedNumber[1] = 1;
		PlayerPrefs.SetInt("TimeAttackMissionNumber1", 1);
		int i = 1;
		for (
			;
			i <= TimeAttackMissionNumberMax;
			i++
		)
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so a mission stays locked until the
			// previous mission's CompleteMission writes its flag.
			TimeAttackMissionLockedNumber[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("TimeAttackMissionNumber", i));
		}
		Descricao.text = "Defeat all enemies within the time limit.";
		// Shown until Update replaces it; the replacement only happens for selections 1 to 10.
		numerodeinimigosText.text = RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]);
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void Update()
	{
		// Each branch formats the same text, e.g. 12 enemies and tempo 60 give "Defeat 12 in 60s".
		// Any selection above 10 keeps the previous text.
		if (TimeAttackMissionNumber == 1)
		{
			numerodeinimigosText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]), " in "), tempo[TimeAttackMissionNumber]), "s");
		}
		if (TimeAttackMissionNumber == 2)
		{
			numerodeinimigosText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]), " in "), tempo[TimeAttackMissionNumber]), "s");
		}
		if (TimeAttackMissionNumber == 3)
		{
			numerodeinimigosText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]), " in "), tempo[TimeAttackMissionNumber]), "s");
		}
		if (TimeAttackMissionNumber == 4)
		{
			numerodeinimigosText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]), " in "), tempo[TimeAttackMissionNumber]), "s");
		}
		if (TimeAttackMissionNumber == 5)
		{
			numerodeinimigosText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]), " in "), tempo[TimeAttackMissionNumber]), "s");
		}
		if (TimeAttackMissionNumber == 6)
		{
			numerodeinimigosText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]), " in "), tempo[TimeAttackMissionNumber]), "s");
		}
		if (TimeAttackMissionNumber == 7)
		{
			numerodeinimigosText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]), " in "), tempo[TimeAttackMissionNumber]), "s");
		}
		if (TimeAttackMissionNumber == 8)
		{
			numerodeinimigosText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]), " in "), tempo[TimeAttackMissionNumber]), "s");
		}
		if (TimeAttackMissionNumber == 9)
		{
			numerodeinimigosText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]), " in "), tempo[TimeAttackMissionNumber]), "s");
		}
		if (TimeAttackMissionNumber == 10)
		{
			numerodeinimigosText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Defeat ", numerodeinimigos[TimeAttackMissionNumber]), " in "), tempo[TimeAttackMissionNumber]), "s");
		}
		// Clamps the selection into 1 to Max at the start of the frame; clicks below then move it
		// by one from there.
		if (TimeAttackMissionNumber >= TimeAttackMissionNumberMax)
		{
			TimeAttackMissionNumber = TimeAttackMissionNumberMax;
		}
		if (TimeAttackMissionNumber <= 0)
		{
			TimeAttackMissionNumber = 1;
		}
		if (Input.GetMouseButtonDown(0) && NextMissionButton.HitTest(Input.mousePosition))
		{
			TimeAttackMissionNumber++;
		}
		if (Input.GetMouseButtonDown(0) && BackMissionButton.HitTest(Input.mousePosition))
		{
			TimeAttackMissionNumber--;
		}
		// Recomputed every frame from the unlock flags, so the Play button always reflects the
		// mission currently selected.
		if (TimeAttackMissionLockedNumber[TimeAttackMissionNumber] == 1)
		{
			PlayButton.active = true;
		}
		else
		{
			PlayButton.active = false;
		}
		// The extra active check stops a click over the hidden button of a locked mission from
		// starting it.
		if (Input.GetMouseButtonDown(0) && PlayButton.HitTest(Input.mousePosition) && PlayButton.active == true)
		{
			// Saved before the load because the mission scene reads this key in its Start.
			PlayerPrefs.SetInt("TimeAttackMissionNumber", TimeAttackMissionNumber);
			Application.LoadLevel(9);
		}
	}

	public virtual void Main()
	{
	}
}
