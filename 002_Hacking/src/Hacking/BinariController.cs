/*
 * Inspector data only: three shades of green.
 */
using UnityEngine;

namespace Hacking
{
    public class BinariController : MonoBehaviour
    {
        public Color darkGreen, mediumGreen, lightGreen;
    }
}
