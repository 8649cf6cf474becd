/*
 * Spins the object every frame around a world point and axis, at speed degrees per second.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace CartoonFX
{
public class CFXR_Demo_Rotate : MonoBehaviour
{
	public Vector3 center;
	public Vector3 axis = new Vector3(0, 1, 0);
	public float speed = 1;

	private void Update()
	{
		transform.RotateAround(center, axis, speed*Time.deltaTime);
	}
}
}
