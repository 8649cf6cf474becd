/*
 * Holds a public availability flag that is set true when the object starts.
 */
using UnityEngine;

namespace Hacking
{
public class Bar : MonoBehaviour
{

    public bool avalaible { get; set; }

    private void Start()
    {
        avalaible = true;
    }

}
}
