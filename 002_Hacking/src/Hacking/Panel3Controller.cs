/*
 * Inspector data only: panel objects, selector transforms, validate and decode objects, and two
 * scores, the first starting at 0.
 */
using MyKitchen;
using System.Collections.Generic;
using UnityEngine;

namespace Hacking
{
    public class Panel3Controller : MonoBehaviour
    {
        public GameObject miniPanel, gameController, transitions;
        public List<Transform> selectors, superSelector;
        public GameObject validate, decode;
        public int puntuacion = 0, superPuntuacion;
    }
}
