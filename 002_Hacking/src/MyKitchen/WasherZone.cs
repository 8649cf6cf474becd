/*
 * Inspector data only: a reference to a WasherDragging component.
 */
using UnityEngine;

namespace MyKitchen
{
    public class WasherZone : MonoBehaviour
    {
        public WasherDragging washerDragging;
    }
}
