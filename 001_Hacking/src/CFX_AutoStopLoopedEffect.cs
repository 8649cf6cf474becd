/*
 * Counts effectDuration seconds down after each enable. It then stops the particle system and its
 * children, and disables a CFX_Demo_Translate on the same object if there is one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;
    float d;

    void OnEnable()
    {
        d = effectDuration;
    }

    void Update()
    {
        // An effectDuration of zero or less never triggers the stop.
        if(d > 0)
        {
            d -= Time.deltaTime;
            if(d <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);
                var DemoTranslate = gameObject.GetComponent<CFX_Demo_Translate>();
                if(DemoTranslate != null)
                {
                    DemoTranslate.enabled = false;
                }
            }
        }
    }
}
