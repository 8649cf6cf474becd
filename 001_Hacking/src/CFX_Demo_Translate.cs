/*
 * Gives the object a random start angle on each axis where rotation is nonzero, then moves it
 * every frame along its local axis at speed units per second.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {

	public float speed = 30f;
	public bool gravity = false;
	private Vector3 dir;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	
	void Start () {
		dir = new Vector3(Random.Range(0f,360f), Random.Range(0f,360f), Random.Range(0f,360f));
		// Component-wise product: with the default forward rotation, only the Z angle stays
		// random.
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}

	//Update is called once per frame
	void Update () {
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
