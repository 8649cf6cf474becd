/*
 * Drives an orthographic top-down camera from the keyboard axes, the scroll wheel and a
 * right-button drag, and reads no input while paused is set. Keyboard movement and dragging both
 * clamp the position to moveLimitsX and moveLimitsY. Zooming rewrites those limits from the new
 * size, so the panning bounds widen as the camera zooms in. Position changes go to this object's
 * transform, while size changes and screen-to-world mapping use Camera.main.
 */
using UnityEngine;

public class RTS_Camera : MonoBehaviour
{
    [Header("Parametros")]
    public float moveSpeed = 20f;
    public float zoomSpeed = 10f;
    /// <summary>
    /// Written on each scroll with the clamped orthographic size; AdjustMovementLimits reads it to
    /// rebuild the bounds.
    /// </summary>
    public float camSize;
    public float camSizeInit = 50f;
    public float resizeLimit = 50f;
    private Vector2 originalMoveLimitsX;
    private Vector2 originalMoveLimitsY;
    [Space(5)]
    [Header("Limites")]
    public Vector2 moveLimitsX = new Vector2(-50, 50);
    public Vector2 moveLimitsY = new Vector2(-50, 50);
    public Vector2 zoomLimits = new Vector2(20, 60);
    [Space(5), Header("Varios")]
    public bool paused;

    private Vector3 dragOrigin;
    private Camera cam;

    void Start()
    {
        cam = Camera.main;
        // Zoom works by changing orthographicSize, which only affects an orthographic projection.
        if (!cam.orthographic)
        {
            Debug.LogWarning("La cámara no está en modo ortográfico. Cambiándola automáticamente.");
            cam.orthographic = true;
        }

        originalMoveLimitsX = moveLimitsX;
        originalMoveLimitsY = moveLimitsY;
    }

    void Update()
    {
        if (!paused)
        {
            HandleMovement();
            HandleZoom();
            HandleDrag();
        }


    }

    void HandleMovement()
    {
        float moveX = Input.GetAxis("Horizontal");
        float moveY = Input.GetAxis("Vertical");
        // The axes range from -1 to 1, so full input moves moveSpeed world units per second on x
        // or y, and z is left alone.
        Vector3 moveDirection = new Vector3(moveX, moveY, 0) * moveSpeed * Time.deltaTime;

        Vector3 newPosition = transform.position + moveDirection;
        newPosition.x = Mathf.Clamp(newPosition.x, moveLimitsX.x, moveLimitsX.y);
        newPosition.y = Mathf.Clamp(newPosition.y, moveLimitsY.x, moveLimitsY.y);

        transform.position = newPosition;
    }

    void HandleZoom()
    {
        float scroll = Input.GetAxis("Mouse ScrollWheel");

        if (scroll != 0)
        {
            cam.orthographicSize -= scroll * zoomSpeed;
            // A positive scroll subtracts and zooms in. For example, size 50, scroll 0.1 and
            // zoomSpeed 10 give 49, which is then clamped to zoomLimits.
            camSize = Mathf.Clamp(cam.orthographicSize, zoomLimits.x, zoomLimits.y);
            cam.orthographicSize = camSize;

            // Calcular y actualizar los límites de movimiento
            AdjustMovementLimits();
        }
    }

    void AdjustMovementLimits()
    {
        // Calcular la nueva escala en función del cambio en el zoom desde el valor inicial
        float scaleAdjustment = camSizeInit - camSize;
        // For example, camSizeInit 50 and camSize 30 give an adjustment of 20 and limits of ±57 on
        // x and ±43 on y. A camSize of 60 gives ±9 and ±16. The limits only change on a scroll, so
        // until then the inspector values apply.
        float newLimitX = 25 + (scaleAdjustment * 1.6f);
        float newLimitY = 25 + (scaleAdjustment * 0.9f);

        // Ajustar los límites de movimiento
        moveLimitsX = new Vector2(newLimitX * -1f, newLimitX);
        moveLimitsY = new Vector2(newLimitY * -1f, newLimitY);
    }

    void HandleDrag()
    {
        if (Input.GetMouseButtonDown(1))
        {
            // Records the world point under the cursor at the moment the right button goes down.
            dragOrigin = cam.ScreenToWorldPoint(Input.mousePosition);
        }

        if (Input.GetMouseButton(1))
        {
            // The camera moves by the gap between the anchor and the point now under the cursor,
            // so the grabbed world point stays under the mouse as it moves.
            Vector3 difference = dragOrigin - cam.ScreenToWorldPoint(Input.mousePosition);
            Vector3 newPosition = transform.position + difference;
            newPosition.x = Mathf.Clamp(newPosition.x, moveLimitsX.x, moveLimitsX.y);
            newPosition.y = Mathf.Clamp(newPosition.y, moveLimitsY.x, moveLimitsY.y);
            transform.position = newPosition;
        }
    }

    /// <summary>
    /// UiController.PauseMapsInteractions calls this to freeze all camera input while a panel is
    /// open.
    /// </summary>
    public void MovementPause(bool newState)
    {
        paused = newState;
    }

}
