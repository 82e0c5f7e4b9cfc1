/*
 * Loads the MissionSelect1 scene when a left click lands inside the back GUITexture.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonsMissions : MonoBehaviour
{
	public GUITexture back;
	void Start()
	{}

	void Update()
	{ if (Input.GetMouseButtonDown(0) && back.HitTest(Input.mousePosition))
	  Application.LoadLevel("MissionSelect1");
	}
}
