/*
 * Each frame, a left click while not paused casts a zero-length 2D ray at the pointer's world
 * position, so only colliders under that point are hit. Clicks over UI elements are ignored. A hit
 * object with Building is handled before one with MiniGame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RayCast : MonoBehaviour
{
    [Header("Varios")]
    public bool paused;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !paused)
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (hit.collider != null&& !EventSystem.current.IsPointerOverGameObject())
            {
                if (hit.collider.gameObject.GetComponent<Building>() != null)
                {
                    hit.collider.gameObject.GetComponent<Building>().StartBehavior();
                } 
                else if (hit.collider.gameObject.GetComponent<MiniGame>() != null) 
                {
                    hit.collider.gameObject.GetComponent<MiniGame>().StartBehavior();
                }  
            }
        }
    }

    public void RaycastPause(bool newState) 
    {
        paused = newState;
    }

    void OpenBuildingPanel() 
    {

    }
}
