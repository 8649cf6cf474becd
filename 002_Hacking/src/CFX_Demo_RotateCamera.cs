/*
 * Inspector data only: a speed and a rotation centre, plus a static rotating flag that Timer waits
 * on.
 */
using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour
{
    public static bool rotating = false;
	public float speed;
	public Transform rotationCenter;
}
