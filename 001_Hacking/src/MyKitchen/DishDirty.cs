/*
 * Declares an empty component with no fields or methods of its own.
 */
using UnityEngine;

namespace MyKitchen
{
    public class DishDirty : MonoBehaviour
    {
    }
}
