/*
 * Fades the attached light to finalIntensity, starting from the intensity it had at Awake. Each
 * enable restarts the fade, and the object can optionally be destroyed when the fade ends.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class CFX_LightIntensityFade : MonoBehaviour
{
    public float duration = 1.0f;
    public float delay = 0.0f;
    public float finalIntensity = 0.0f;
    public bool autodestruct = false;

    Light lightSource;
    float baseIntensity;
    float time;

    void Awake()
    {
        lightSource = GetComponent<Light>();
        baseIntensity = lightSource.intensity;
    }

    void OnEnable()
    {
        time = 0f;
        lightSource.intensity = baseIntensity;
    }

    // After the delay the intensity goes from its own to finalIntensity over duration.
    void Update()
    {
        time += Time.deltaTime;
        if (time < delay)
            return;

        // Lerp clamps its fraction to 0..1, so the light holds finalIntensity once the fade is
        // done; e.g. delay 0.5, duration 2 and time 1.5 give 0.5, halfway.
        lightSource.intensity = Mathf.Lerp(baseIntensity, finalIntensity, (time - delay) / duration);
        if (autodestruct && time >= delay + duration)
        {
            Destroy(gameObject);
        }
    }
}
