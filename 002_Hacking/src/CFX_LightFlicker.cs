using UnityEngine;

/// <summary>
/// Unity adds a Light when this component is attached without one.
/// </summary>
[RequireComponent (typeof(Light))]
public class CFX_LightFlicker : MonoBehaviour
{
	public bool loop = false;
	public float smoothFactor;
	public float addIntensity;
}
