/*
 * Pause flag for map clicks; setting it also pauses the camera and notifies UiController.
 */
using UnityEngine;

public class RayCast : MonoBehaviour
{
    [Header("Varios")]
    public bool paused;

    public void RaycastPause(bool newState)
    {
        paused = newState;

        // GameObject.Find matches only active objects with these exact names.
        GameObject.Find("RTS_Camera").GetComponent<RTS_Camera>().MovementPause(newState);

        GameObject.Find("City Controller").GetComponent<UiController>().PauseMapsInteractions(paused);
    }
}
