using UnityEngine;


namespace Futbol
{
    public class SyncTextWithSpriteLayer : MonoBehaviour
    {
        // Configura el Sorting Order de los Sprite Renderers
        public void ConfigSpriteLayerSpecificSortingOrder(int _sortingOrder)
        {
            // Adds to every SpriteRenderer under the parent, siblings included. Repeated calls
            // stack the offset.
            foreach (var item in transform.parent.GetComponentsInChildren<SpriteRenderer>())
                item.sortingOrder += _sortingOrder;
        }
    }
}
