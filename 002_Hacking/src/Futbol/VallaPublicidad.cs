/*
 * Inspector data only: a list of sprites.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Futbol
{
    public class VallaPublicidad : MonoBehaviour
    {
        public List<Sprite> renders;
    }
}
