/*
 * Inspector data only: a speed, a rotation, an axis and a gravity flag that starts off.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
    public float speed;
    public Vector3 rotation;
    public Vector3 axis;
    public bool gravity = false;
}
