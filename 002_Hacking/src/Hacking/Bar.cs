/*
 * Component holding a single settable flag, avalaible, which stays false until a caller sets it.
 */
using UnityEngine;
using Hacking;

namespace Hacking
{
    public class Bar : MonoBehaviour
    {
        public bool avalaible
        {
            get;
            set;
        }
    }
}
