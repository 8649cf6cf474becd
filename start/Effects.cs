// The game's particle and light effects, made as their prefabs would be and placed on the
// scenes' objects as the inspector would.
using CartoonFX;
using UnityEngine;
using static Build;

static class Effects
{
    static ParticleSystem Particles(GameObject go, bool loop, float duration, float lifetime, float rate)
    {
        var ps = go.Add<ParticleSystem>();
        ps.loop = loop;
        ps.duration = duration;
        ps.startLifetime = lifetime;
        ps.rateOverTime = rate;
        return ps;
    }

    /// <summary>A one-shot puff: the game switches it on, and it switches itself off when its particles are done.</summary>
    public static GameObject Puff(string name, Transform parent)
    {
        var go = Go(name, parent).Off();
        Particles(go, false, 0.3f, 0.5f, 40);
        go.Add<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        go.Add<CFX_Demo_RandomDir>();
        return go;
    }

    /// <summary>A looped shine that turns while it is on.</summary>
    public static GameObject Shine(string name, Transform parent)
    {
        var go = Go(name, parent).Off();
        Particles(go, true, 1, 1, 10);
        go.Add<CFX_AutoRotate>().rotation = new Vector3(0, 0, 90);
        return go;
    }

    /// <summary>A looped burst that stops after its duration and then switches off; its light fades out.</summary>
    public static GameObject Burst(string name, Transform parent)
    {
        var go = Go(name, parent).Off();
        Particles(go, true, 1, 0.5f, 30);
        go.Add<CFX_AutoStopLoopedEffect>();
        go.Add<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        Go("Llum", go).Add<CFX_LightIntensityFade>(f => { f.delay = 0.5f; f.duration = 1; });
        return go;
    }

    /// <summary>Bubbles whose rate follows the surface they cover.</summary>
    public static GameObject Bubbles(string name, Transform parent, float width, float height)
    {
        var go = Go(name, parent).Off();
        go.transform.localScale = new Vector3(width, height, 1);
        Particles(go, true, 1, 1, 0);
        go.Add<CFXR_EmissionBySurface>().particlesPerUnit = 20;
        return go;
    }

    /// <summary>The smoke of a shot's points: a puff with a fading light.</summary>
    public static GameObject Smoke(string name, Transform parent)
    {
        var go = Puff(name, parent);
        Go("Llum", go).Add<CFX_LightIntensityFade>(f => f.duration = 0.5f);
        return go;
    }

    /// <summary>A floodlight that flickers, and a spotlight that turns around the centre.</summary>
    public static void Lights(Transform parent, Transform centre)
    {
        for (int i = 0; i < 2; i++)
            Go("Focus " + (i + 1), parent, i == 0 ? -8 : 8, 5).Add<CFX_LightFlicker>(f => { f.loop = true; f.smoothFactor = 5; f.addIntensity = 0.5f; });
        Go("Focus Giratori", parent, 4, 6).Add<CFX_Demo_RotateCamera>().rotationCenter = centre;
    }

    /// <summary>Sparkles that turn around a centre and drift away from it.</summary>
    public static void Sparkles(Transform overlay)
    {
        var stars = Go("Estrelles", overlay, 0.3f, 0);
        stars.Add<CFXR_Demo_Rotate>(r => { r.center = overlay.position; r.axis = Vector3.forward; r.speed = 90; });
        stars.Add<CFX_AutoRotate>().rotation = new Vector3(0, 0, 180);
        Go("Espurnes", overlay).Add<CFXR_Demo_Translate>(t => { t.direction = Vector3.up; t.randomRotation = true; });
        Go("Cometa", overlay).Add<CFX_Demo_Translate>(t => { t.speed = 3; t.axis = Vector3.right; });
        Go("Guspira", overlay).Add<CFX_Demo_RandomDirectionTranslate>(t => { t.speed = 2; t.axis = new Vector3(1, 1, 0); });
    }
}
