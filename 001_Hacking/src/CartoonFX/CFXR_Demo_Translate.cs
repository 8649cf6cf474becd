/*
 * Moves the object every frame along a fixed local direction. Each time it is re-enabled, it snaps
 * back to the position it had when first awakened, optionally with a random yaw.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace CartoonFX
{
public class CFXR_Demo_Translate : MonoBehaviour
{
	public Vector3 direction = new Vector3(0, 1, 0);
	public bool randomRotation;

	bool initialized;
	Vector3 initialPosition;

	void Awake()
	{
		if (!initialized)
		{
			initialized = true;
			initialPosition = transform.position;
		}
	}

	void OnEnable()
	{
		transform.position = initialPosition;
		if (randomRotation)
		{
			// Random.value lies in [0,1], so it maps to a yaw of 0 to 360 degrees; for example,
			// 0.25 gives 90.
			transform.eulerAngles = Vector3.Lerp(Vector3.zero, Vector3.up*360, Random.value);
		}
	}

	void Update()
	{
		transform.Translate(direction * Time.deltaTime);
	}
}
}
