/*
 * Keeps this GameObject alive when a new scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class dontdestroy : MonoBehaviour
{
	void Awake()
	{DontDestroyOnLoad(transform.gameObject); 
	}
}
