/*
 * Every frame it sets the ShadowStep clip's speed to 1.2 and plays it on the attached Animation
 * component.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;

[Serializable]
public class ShadowStep : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		this.animation["ShadowStep"].speed = 1.2f;
		this.animation.Play("ShadowStep");
	}

	public virtual void Main()
	{
	}
}
