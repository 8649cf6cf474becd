/*
 * Declares an empty MonoBehaviour that adds no fields or behaviour.
 */
using UnityEngine;

namespace Hacking
{
    public class MiniPanel5Controller : MonoBehaviour
    {
    }
}
