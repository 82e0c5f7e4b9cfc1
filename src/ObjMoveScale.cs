/*
 * Pulses the object's size each frame: the scale field plus a sine wave of amplitude 0.1 on every
 * axis, at rate tim.
 */
using UnityEngine;

[System.Serializable]
public class ObjMoveScale : MonoBehaviour
{
	public virtual void Start()
	{
		inicialscale = transform.localScale;
	}
	public virtual void Update()
	{
		transform.localScale = scale + Mathf.Sin(Time.time * tim) * Vector3.one * 0.1f;
	}
	public Vector3 scale;

	public float tim;

	public Vector3 inicialscale;

	public bool up;
}
