/*
 * Inspector data only: requires a particle system and stores an effect duration of one second by
 * default.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 1.0f;
}
