using UnityEngine;

namespace CartoonFX {
    /// <summary>
    /// Fields only; no behaviour is defined here.
    /// </summary>
    public class CFXR_Demo_Translate : MonoBehaviour
    {
        public Vector3 direction;
        public bool randomRotation;
    }
}
