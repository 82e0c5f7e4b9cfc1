/*
 * Stage-selection clicks: back loads the menu scene, and the two stage buttons load scenes by
 * name, so those names must match scenes included in the build.
 */
using System;
using UnityEngine;

[Serializable]
public class StageSelectButtons1 : MonoBehaviour
{
	public GUITexture back;
	public GUITexture cityButton;
	public GUITexture forestButton;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// GetMouseButtonDown is true only on the press frame, so holding the button triggers at
		// most one load per press.
		if (Input.GetMouseButtonDown(0) && back.HitTest(Input.mousePosition))
		{
			Application.LoadLevel("menu");
		}
		if (Input.GetMouseButtonDown(0) && cityButton.HitTest(Input.mousePosition))
		{
			Application.LoadLevel("testes");
		}
		if (Input.GetMouseButtonDown(0) && forestButton.HitTest(Input.mousePosition))
		{
			Application.LoadLevel("forest");
		}
	}

	public virtual void Main()
	{
	}
}
