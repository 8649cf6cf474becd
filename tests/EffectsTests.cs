/*
 * Checks visual effects by advancing engine time and reading particle, light, transform and size
 * values: the kitchen stove steam, the football shot smoke, the stadium lights and celebration
 * sparkles, the full screen buttons and a text box sized to its text.
 */
using System.Linq;
using CartoonFX;
using UnityEngine;
using Xunit;

public class EffectsTests
{
    /// <summary>
    /// Enters phase 1 of the kitchen game with a fixed random seed so each run behaves alike, then
    /// presses the free refill button.
    /// </summary>
    static void Kitchen()
    {
        Support.ToMap("Pau");
        Random.InitState(3);
        Player.Click(Support.Find("Cuina 1"));
        Player.Press(Support.Find("Quadre MiniJoc 2/Fase 1/Desbloquejada/Jugar"));
        Engine.Run(2);
        Player.Press(Support.Find("Recàrrega gratis"));
    }

    [Fact]
    public void StoveSteamStopsAfterItsDurationItsLightFadesAndItSwitchesOff()
    {
        Kitchen();
        // Dragging the burger box onto stove 1 starts cooking; the steam shows within 12.
        Player.Drag(Support.Find("Caixa Hamburguesa"), Support.Find("Fogó 1"));
        var steam = Support.Find("Fogó 1/coockedFX");
        Engine.RunUntil(() => steam.activeSelf, 12);
        var ps = steam.GetComponent<ParticleSystem>();
        var light = steam.transform.Find("Llum").GetComponent<Light>();

        // One run in, the steam emits with its light near 0.5; two runs later emission and light
        // have stopped but the object stays on, and 1.5 later it switches off.
        Engine.Run(1);
        Assert.True(ps.isEmitting);
        Assert.InRange(light.intensity, 0.4f, 0.6f);
        Engine.Run(2);
        Assert.False(ps.isEmitting);
        Assert.Equal(0f, light.intensity);
        Assert.True(steam.activeSelf);
        Engine.Run(1.5f);
        Assert.False(steam.activeSelf);
    }

    [Fact]
    public void ShotSmokeFadesItsLightAndSwitchesOff()
    {
        FutbolTests.Play("Pau", 1);
        FutbolTests.Answer(true);
        // A right answer, then a shot at x -3, height 0 with no wait, so the smoke is caught as it
        // appears.
        FutbolTests.Shoot(-3, 0, wait: 0);

        var smoke = Support.Find("Marcador/Fum");
        Assert.True(Engine.RunUntil(() => smoke.activeSelf, 5));
        Engine.Frame();
        // A frame after it appears the smoke has turned about y; 0.6 later its light is out, and
        // one run later it is off.
        Assert.NotEqual(0f, smoke.transform.eulerAngles.y);
        Engine.Run(0.6f);
        Assert.Equal(0f, smoke.transform.Find("Llum").GetComponent<Light>().intensity);
        Engine.Run(1);
        Assert.False(smoke.activeSelf);
    }

    [Fact]
    public void StadiumLightsFlickerAndTurnAndTheSparklesMove()
    {
        FutbolTests.Play("Pau", 1);
        var flood = Support.Find("Focus 1").GetComponent<Light>();
        var spot = Support.Find("Focus Giratori").transform;
        var stars = Support.Find("Celebracio/Estrelles").transform;
        var sparks = new[] { "Espurnes", "Cometa", "Guspira" }.Select(n => Support.Find("Celebracio/" + n).transform).ToArray();
        var before = sparks.Select(t => t.position).ToArray();
        Vector3 spotAt = spot.position, starsAt = stars.position;
        float starsTurn = stars.eulerAngles.z;

        Engine.Run(1);

        // After one run the flood light is above 1 and at most 1.5, and the spot, the stars (place
        // and turn) and every spark have moved.
        Assert.InRange(flood.intensity, 1.001f, 1.5f);
        Assert.NotEqual(spotAt, spot.position);
        Assert.NotEqual(starsAt, stars.position);
        Assert.NotEqual(starsTurn, stars.eulerAngles.z);
        for (int i = 0; i < sparks.Length; i++) Assert.NotEqual(before[i], sparks[i].position);
    }

    [Fact]
    public void FullScreenButtonsChangeTheScreenMode()
    {
        Support.ToMap("Pau");

        // Entering full screen shows Sortir and hides Entrar; Sortir reverses both.
        Player.Press(Support.Find("Pantalla Completa/Entrar"));
        Assert.True(Screen.fullScreen);
        Assert.True(Support.Find("Pantalla Completa/Sortir").activeSelf);
        Assert.False(Support.Find("Pantalla Completa/Entrar").activeSelf);

        Player.Press(Support.Find("Pantalla Completa/Sortir"));
        Assert.False(Screen.fullScreen);
        Assert.True(Support.Find("Pantalla Completa/Entrar").activeSelf);
    }

    [Fact]
    public void TextBoxTakesTheSizeOfItsText()
    {
        Support.ToMap("Marta");

        var box = (RectTransform)Support.Find("Caixa Professor").transform;
        Assert.Equal(Support.Find("Caixa Professor/Professor").GetComponent<TMPro.TextMeshProUGUI>().GetPreferredValues(), box.sizeDelta);
    }
}
