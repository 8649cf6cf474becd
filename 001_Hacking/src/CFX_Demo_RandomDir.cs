/*
 * Gives the object a random rotation once at start. Each Euler angle is drawn between the matching
 * min and max components, so the defaults vary only yaw, over 0 to 360 degrees.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CFX_Demo_RandomDir : MonoBehaviour
{
    public Vector3 min = new Vector3(0f, 0f, 0f);
    public Vector3 max = new Vector3(0f, 360f, 0f);

    void Start()
    {
        transform.eulerAngles = new Vector3(
            Random.Range(min.x, max.x),
            Random.Range(min.y, max.y),
            Random.Range(min.z, max.z)
        );
    }
}
