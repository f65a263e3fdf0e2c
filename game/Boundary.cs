/*
 * Serializable pair of Vector2 corners, min and max, which is editable in the Inspector when used
 * as a field.
 */
using UnityEngine;

[System.Serializable]
public class Boundary 
{
	public Vector2 min, max;
}
