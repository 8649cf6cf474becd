using UnityEngine;

/// <summary>
/// Unity adds a Light when this component is attached without one.
/// </summary>
[RequireComponent(typeof(Light))]
public class CFX_LightIntensityFade : MonoBehaviour
{
    public float duration = 1.0f;
    public float delay = 0.0f;
    public float finalIntensity = 0.0f;
    public bool autodestruct = false;
}
