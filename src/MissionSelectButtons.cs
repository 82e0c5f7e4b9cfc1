/*
 * Handles mode-selection clicks. Back loads the menu scene by name, and the three mode buttons
 * load scenes by build index 6, 7 and 8. Reordering scenes in the build settings therefore changes
 * where those buttons lead.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionSelectButtons : MonoBehaviour
{
	public GUITexture back;
	public GUITexture TimeAttackButton;
	public GUITexture DerroteTodosButton;
	public GUITexture SalveTodosButton;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Each button is tested on its own on the frame the left mouse button goes down. HitTest
		// compares the cursor's screen position with the texture's area.
		if (Input.GetMouseButtonDown(0) && back.HitTest(Input.mousePosition))
		{
			Application.LoadLevel("menu");
		}
		if (Input.GetMouseButtonDown(0) && TimeAttackButton.HitTest(Input.mousePosition))
		{
			Application.LoadLevel(6);
		}
		if (Input.GetMouseButtonDown(0) && DerroteTodosButton.HitTest(Input.mousePosition))
		{
			Application.LoadLevel(7);
		}
		if (Input.GetMouseButtonDown(0) && SalveTodosButton.HitTest(Input.mousePosition))
		{
			Application.LoadLevel(8);
		}
	}

	public virtual void Main()
	{
	}
}
