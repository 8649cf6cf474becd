/*
 * Logs a message when a left mouse press lands on this object's 2D collider, found with a
 * zero-length raycast at the cursor's world position from the main camera.
 */
using UnityEngine;

namespace MyKitchen
{
    public class SpriteTrigger : MonoBehaviour
    {
        // Update is called once per frame
        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                RaycastHit2D hit = Physics2D.Raycast(mousePosition, Vector2.zero);

                if (hit.collider != null && hit.collider.gameObject == gameObject)
                {
                    Debug.Log("Input");
                }
            }
        }
    }
}
