/*
 * Toggle flag; DisplayMenu reads off to decide whether to open the dropdown.
 */
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public int position_x;
    public bool off = false;

    public void ChangeState()
    {
        off = !off;
    }
}
