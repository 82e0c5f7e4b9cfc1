/*
 * At start it sets the render queue of each material on the attached MeshRenderer to cor, fixing
 * their drawing order among other materials.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Array = System.Array;
using Object = UnityEngine.Object;

[Serializable]
public class silueta1 : MonoBehaviour
{
	public int cor;

	public silueta1()
	{
	}

	public virtual void Start()
	{
		Material[] materials;
		materials = (this.GetComponent<MeshRenderer>()).materials;
		for (int i = 0; i < materials.Length; i++)
		{
			this.gameObject.renderer.materials[i].renderQueue = cor;
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
