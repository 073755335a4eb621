/*
 * Holds a fired arrow's transform, its direction and a liveTime starting at 4.
 */
using UnityEngine;

public class ShootedArrow 
{
	public Transform arrow;
	public Vector3 direction;
	public float liveTime = 4.0f;

	public ShootedArrow(Transform a, Vector3 d)
	{
		arrow = a;
		direction = d;
	}
}
