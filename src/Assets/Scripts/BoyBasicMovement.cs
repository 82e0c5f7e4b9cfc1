/*
 * Empty MonoBehaviour component that adds no fields or behavior when attached.
 */
using System;
using UnityEngine;

[Serializable]
public class BoyBasicMovement : MonoBehaviour
{
}
