/*
 * Each frame restarts the RunNinja animation and sets it to play at triple speed.
 */
using System;
using UnityEngine;

[Serializable]
public class ShadowShida : MonoBehaviour
{
	public ShadowShida()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		animation.Play("RunNinja");
		animation["RunNinja"].speed = 3;
	}

	public virtual void Main()
	{
	}
}
