using UnityEngine;

namespace CartoonFX {
    /// <summary>
    /// Fields only; no behaviour is defined here.
    /// </summary>
    public class CFXR_Demo_Rotate : MonoBehaviour
    {
        public Vector3 axis;
        public Vector3 center;
        public float speed;
    }
}
