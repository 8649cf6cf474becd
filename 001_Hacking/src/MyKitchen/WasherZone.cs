/*
 * Reports to the linked WasherDragging whether a collider carrying DishDirty is inside this 2D
 * trigger. The wash-zone flag is set on enter and cleared on exit.
 */
using UnityEngine;

namespace MyKitchen
{
    public class WasherZone : MonoBehaviour
    {
        public WasherDragging washerDragging;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.GetComponent<DishDirty>())
            {
                washerDragging.SetOnWashZone(true);
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.GetComponent<DishDirty>())
            {
                washerDragging.SetOnWashZone(false);
            }
        }
    }
}
