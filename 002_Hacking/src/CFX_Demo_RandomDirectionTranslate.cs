/*
 * Inspector data only: a speed, a base direction, an axis and a gravity flag that starts off.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
    public float speed;
    public Vector3 baseDir;
    public Vector3 axis;
    public bool gravity = false;
}
