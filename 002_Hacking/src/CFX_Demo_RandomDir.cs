/*
 * Each time it is enabled, sets the local rotation from Euler angles, each axis drawn at random
 * between min and max.
 */
using UnityEngine;

public class CFX_Demo_RandomDir : MonoBehaviour
{
	public Vector3 min;
	public Vector3 max;

    void OnEnable ()
	{
		transform.localRotation = Quaternion.Euler(
			Random.Range(min.x,max.x),
			Random.Range(min.y,max.y),
			Random.Range(min.z,max.z)
		);
	}
}
