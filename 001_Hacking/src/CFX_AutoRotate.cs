/*
 * Rotates the object each frame by rotation degrees per second in space.
 */
using UnityEngine;

public class CFX_AutoRotate : MonoBehaviour
{
	public Vector3 rotation;
    public Space space = Space.Self;
		
	void Update ()
	{
        transform.Rotate( rotation * Time.deltaTime, space );
	}
}
