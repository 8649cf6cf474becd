/*
 * Inspector data only: a rotation vector and the Space it is given in.
 */
using UnityEngine;

public class CFX_AutoRotate : MonoBehaviour
{
    public Vector3 rotation;
    public Space space;
}
