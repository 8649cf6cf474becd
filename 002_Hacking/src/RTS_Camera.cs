/*
 * Camera settings plus a pause flag that RayCast.RaycastPause sets whenever a UI panel opens or
 * closes.
 */
using UnityEngine;

public class RTS_Camera : MonoBehaviour
{
    [Header("Parametros")]
    public float moveSpeed = 50f;
    public float zoomSpeed;
    public float camSize;
    public float camSizeInit;
    public float resizeLimit;

    [Space(5), Header("Limites")]
    public Vector2 moveLimitsX;
    public Vector2 moveLimitsY;
    public Vector2 zoomLimits;

    [Space(5), Header("Varios")]
    public bool paused;

    public void MovementPause(bool newState)
    {
        paused = newState;
    }
}
