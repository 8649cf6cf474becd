/*
 * Plays the football mini-game through its buttons. Helpers enter a phase from the map, answer
 * each question right or wrong, and take bonus shots by timing presses on the ball against the
 * moving sights. The tests check the chosen level and keeper, answer colours and keeper triggers,
 * bonus target scoring and the wall, the extra x2 shot, and the end screen with replay and the
 * result taken home.
 */
using System.Linq;
using Futbol;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FutbolTests
{
    /// <summary>
    /// The sights point moved by the force and direction sweeps; Shoot waits on its position.
    /// </summary>
    static Transform Sight => Support.Find("Mirilla/Punt de mira").transform;

    /// <summary>From the map, the player opens the stadium and plays a phase.</summary>
    internal static void Play(string user, int fase)
    {
        Support.ToMap(user);
        Player.Click(Support.Find("Futbol"));
        Player.Press(Support.Find("Quadre MiniJoc 11/Fase " + fase + "/Desbloquejada/Jugar"));
        Engine.Run(2);
    }

    /// <summary>The answer button with the question's right answer, or one with a wrong one.</summary>
    static GameObject AnswerButton(bool right)
    {
        // The right answer is the first option of the question indexed by the shots taken so far.
        string answer = BDPreguntas.GetPregunta(Puntuation.totalTiradas).options[0].text;
        // Returns the first button whose label equals the right answer when right is true, or
        // differs from it when false.
        return Object.FindObjectsOfType<ButtonActions>().Select(b => b.gameObject)
            .First(b => (b.GetComponentInChildren<TMPro.TextMeshProUGUI>().text == answer) == right);
    }

    internal static GameObject Answer(bool right, float wait = 3.2f)
    {
        // Waits up to 3 for the button to become usable, then looks it up again after the wait.
        Engine.RunUntil(() => AnswerButton(right).GetComponent<Button>().interactable, 3);
        var button = AnswerButton(right);
        Player.Press(button);
        Engine.Run(wait);
        return button;
    }

    /// <summary>A bonus shot: the ball stops the force sweep at height y, the direction sweep at x, and shoots (when the target is in the sights).</summary>
    internal static void Shoot(float x, float y, GameObject target = null, float wait = 4.2f)
    {
        var ball = Support.Find("Canvas/Pilota");
        // Three presses: the first stops the force sweep with the sights within 0.06 of y, the
        // second stops the direction sweep within 0.06 of x, and the third shoots, after waiting
        // for a given target to come within 0.3 of the sights.
        Engine.RunUntil(() => ball.GetComponent<Button>().interactable && Mathf.Abs(Sight.position.y - y) < 0.06f, 10);
        Player.Press(ball);
        Engine.RunUntil(() => Mathf.Abs(Sight.position.x - x) < 0.06f, 10);
        Player.Press(ball);
        if (target != null) Engine.RunUntil(() => Vector2.Distance(target.transform.position, Sight.position) < 0.3f, 10);
        Player.Press(ball);
        Engine.Run(wait);
    }

    /// <summary>
    /// Score board texts under the canvas.
    /// </summary>
    static string Text(string path) => Support.Text("Canvas/Marcador/" + path);

    [Fact]
    public void MenuPlaysTheLevelAndKeeperChosen()
    {
        Support.ToMap("Pau");
        Player.Click(Support.Find("Futbol"));
        // Choosing level 4 lights all four level stars; choosing the Portera keeper starts the
        // game.
        Player.Press(Support.Find("Quadre MiniJoc 11/Nivells Futbol/Nivell 4"));
        Assert.All(Enumerable.Range(1, 4), i => Assert.True(Support.Find("Info Nivell/Estrella " + i).GetComponent<SpriteRenderer>().enabled));
        Player.Press(Support.Find("Info Nivell/Portera"));
        Engine.Run(2);

        Assert.Equal("Futbol Scene", SceneManager.GetActiveScene().name);
        Assert.Equal(4, GameController.levelLoaded);
        Assert.StartsWith("Para la pilota clicant a la vocal accentuada", Support.Text("Pregunta/Titol"));
        Assert.Equal("Portera", Support.Find("Porter").GetComponent<Animator>().runtimeAnimatorController.name);
        // The sights start fully transparent, before any bonus shot.
        Assert.Equal(0f, Sight.GetComponent<SpriteRenderer>().color.a);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnswerPressedBeforeTheQuestionIsReadyTakesNoShot()
    {
        Play("Pau", 1);

        // A wrong answer pressed before the buttons are ready leaves the first goal marker
        // unchanged and counts no shot.
        Player.Press(AnswerButton(false));
        Engine.Run(1.2f);

        Assert.NotEqual("fallada", Support.Find("Marcador/Gol 1").GetComponent<Image>().sprite.name);
        Assert.Equal(0, Puntuation.totalTiradas);
    }

    [Fact]
    public void AWrongAndARightAnswerTurnRedAndGreenAndTheKeeperDives()
    {
        Play("Pau", 1);
        // The title's line break and size tag become " / " so it compares as one line.
        Assert.Equal("Para la pilota clicant a la paraula que alfabèticament va a continuació del mot que s’indica:  / casa", Support.Text("Pregunta/Titol").Replace("\n<size=150%>", " / "));

        // A wrong answer turns its button red, marks a miss with no points, fires a noPara_
        // trigger and puts the keeper at that button's x.
        var wrong = Answer(false, 1.2f);
        Assert.Equal(new Color(0.7132075f, 0.2205102f, 0.2031969f, 0.9019608f), wrong.GetComponent<Image>().color);
        Assert.Equal("fallada", Support.Find("Marcador/Gol 1").GetComponent<Image>().sprite.name);
        Assert.Equal("0", Text("Punts 1"));
        Assert.Equal("0", Text("Gols"));
        var keeper = Support.Find("Porter");
        Assert.StartsWith("noPara_", keeper.GetComponent<Animator>().triggersFired.Last());
        Assert.Equal(wrong.transform.position.x, keeper.transform.position.x, 2);
        Engine.Run(2.2f);
        Assert.EndsWith("fill", Support.Text("Pregunta/Titol"));

        // A right answer turns green, marks a goal and fires a para_ trigger, with the ball on the
        // button's ball within 0.01; then six bonus targets appear and the question hides.
        var right = Answer(true, 1.2f);
        Assert.Equal(new Color(0.2068854f, 0.6754716f, 0.2026414f, 0.9019608f), right.GetComponent<Image>().color);
        Assert.Equal("gol", Support.Find("Marcador/Gol 2").GetComponent<Image>().sprite.name);
        Assert.Equal("1", Text("Gols"));
        Assert.StartsWith("para_", keeper.GetComponent<Animator>().triggersFired.Last());
        Assert.True(Vector3.Distance(Support.Find("Canvas/Pilota").transform.position, right.transform.Find("Pilota").position) < 0.01f);
        Engine.Run(2.2f);
        Assert.Equal(6, Support.Find("Bonus").transform.childCount);
        Assert.False(Support.Find("Canvas/Pregunta").activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ABonusShotScoresTheTargetItTouchesAndNothingWhenItMisses()
    {
        Play("Pau", 1);
        Answer(true);
        // The first target sits at x -3, height 0: hitting it turns it green and scores 40, and
        // two runs later the targets are cleared.
        var target = Support.Find("Bonus").transform.GetChild(0);
        Shoot(-3, 0, wait: 2.2f);
        Assert.Equal(new Color(0.1f, 0.9f, 0.1f, 0.9019608f), target.GetComponent<SpriteRenderer>().color);
        Assert.Equal("40", Text("Punts 1"));
        Assert.Equal("40", Text("Total"));
        Engine.Run(2);
        Assert.Equal(0, Support.Find("Bonus").transform.childCount);

        Answer(true);
        // The next bonus screen is B1, where a shot at 0, -1.2 hits nothing and the total stays
        // 40.
        Assert.Equal(GameController.PantallaBonus.B1, GameController.pantallaBonus);
        Shoot(0, -1.2f);
        Assert.Equal("0", Text("Punts 2"));
        Assert.Equal("40", Text("Total"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheWallHidesATargetBehindIt()
    {
        Play("Pau", 1);
        Answer(true);
        Shoot(2.25f, 0);   // between the 30 behind the wall and the 20 beside it

        Assert.Equal("20", Text("Punts 1"));
    }

    [Fact]
    public void FiveGoalsOfFiveEarnAnExtraShotThatMultipliesTheTotal()
    {
        // Phase 3 for Jordi: five goals, with bonus hits of 40 and 100, total 140.
        Play("Jordi", 3);
        Answer(true); Shoot(0, -1.2f);
        Answer(true); Shoot(-3, 0.2f);          // B3: the 40
        Answer(true); Shoot(0, -1.2f);
        Answer(true); Shoot(0, -1.2f);
        Answer(true); Shoot(-3, 0);             // E3: the 100
        Assert.Equal("140", Text("Total"));

        // A sixth answer after five goals of five brings screen F3 with one x2 target moving
        // between two positions; hitting it doubles 140 to 280, gives three stars, and the end
        // menu shows a run later.
        Answer(true);
        Assert.Equal(GameController.PantallaBonus.F3, GameController.pantallaBonus);
        var x2 = Support.Find("Bonus").transform.GetChild(0).GetComponent<Bonus>();
        Assert.Equal(new[] { "Posicions/F3/0", "Posicions/F3/1" }, x2.positionsList.Select(t => Player.PathOf(t.gameObject)));
        Shoot(-2.2f, 0.2f, x2.gameObject);

        Assert.Equal("x2", Text("Punts 6"));
        Assert.Equal("280", Text("Total"));
        Assert.Equal(3, Puntuation.GetStars());
        Engine.Run(1);
        Assert.True(Support.Find("Marcador/Menu").activeInHierarchy);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheEndShowsStarsAndBricksPlaysAgainAndTakesTheResultHome()
    {
        // Five wrong answers end the game; Reiniciar reloads the scene with no goals and the first
        // question again.
        Play("Marc", 1);
        for (int i = 0; i < 5; i++) Answer(false);
        Engine.Run(1);
        Player.Press(Support.Find("Marcador/Reiniciar"));
        Engine.Run(2);
        Assert.Equal("Futbol Scene", SceneManager.GetActiveScene().name);
        Assert.Equal("0", Text("Gols"));
        Assert.EndsWith("casa", Support.Text("Pregunta/Titol"));

        // Two goals, a bonus hit of 40 and a miss, then three wrong answers give one star and 40
        // bricks.
        Answer(true); Shoot(-3, 0);
        Answer(true); Shoot(0, -1.2f);
        for (int i = 0; i < 3; i++) Answer(false);
        Engine.Run(1);
        Assert.Equal(1, Puntuation.GetStars());
        Assert.Equal(40, Puntuation.GetLadrillos());
        // Menu takes the result home, where the HUD shows it, and it still shows after entering
        // the map again.
        Player.Press(Support.Find("Marcador/Menu"));
        Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene", 3);
        Engine.Run(2);

        Assert.Equal("1", Support.Text("HUD/Estrelles Futbol"));
        Assert.Equal("40", Support.Text("HUD/Maons"));
        Support.ToMap();
        Assert.Equal("1", Support.Text("HUD/Estrelles Futbol"));
        Assert.Equal("40", Support.Text("HUD/Maons"));
        Assert.Empty(Engine.Errors);
    }
}
