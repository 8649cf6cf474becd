/*
 * Moves the object every frame along a direction fixed at start and, when gravity is set, also
 * along Physics.gravity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
    public float speed = 30f;
    public bool gravity;
    public Vector3 baseDir = Vector3.zero;
    public Vector3 axis = Vector3.forward;

    private Vector3 dir;

    void Start()
    {
        dir = (new Vector3(
               Random.Range(0f, 360f),
               Random.Range(0f, 360f),
               Random.Range(0f, 360f)
            )).normalized;
        // Scaling by axis zeroes each component whose axis entry is zero. With the default forward
        // axis, only z of the normalized random vector survives, a value between 0 and 1, before
        // baseDir is added.
        dir.Scale(axis);

        dir = dir + baseDir;
    }

    void Update()
    {
        transform.Translate(dir * speed * Time.deltaTime);
        if(gravity)
        {
            transform.Translate(Physics.gravity * Time.deltaTime);
        }
    }
}
