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

	Light lightSource;
	float baseIntensity;
	float targetIntensity;

	void Awake()
	{
		lightSource = GetComponent<Light>();
		baseIntensity = lightSource.intensity;
		targetIntensity = baseIntensity + Random.Range(0f, addIntensity);
	}

	// The intensity wanders towards a random value between its own and its own plus addIntensity;
	// with loop it picks a new one each time it gets there.
	void Update()
	{
		lightSource.intensity = Mathf.Lerp(lightSource.intensity, targetIntensity, smoothFactor * Time.deltaTime);
		if (loop && Mathf.Abs(lightSource.intensity - targetIntensity) < 0.01f)
		{
			targetIntensity = baseIntensity + Random.Range(0f, addIntensity);
		}
	}
}
