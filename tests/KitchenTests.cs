// The cooking game, played from the start as a player would: the map's "Cuina 1" phase 1 loads
// "Cocina Scene", then the player presses, clicks and drags on its objects.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MyKitchen;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the kitchen scene by pressing, clicking and dragging its objects. Private fields are read
/// by reflection where the tests need the expected answer or a countdown.
/// </summary>
public class KitchenTests
{
    /// <summary>
    /// The default seed 3 makes ticket meals and questions repeat between runs. numOfQuestions and
    /// typesToOrder are static and outlive each test and scene load, so they are reset here before
    /// the level is launched.
    /// </summary>
    static void StartRound(int seed = 3)
    {
        Support.ToMap("Pau");
        Random.InitState(seed);
        GameController.numOfQuestions = 1;
        OrderTab.typesToOrder.Clear();
        Player.Click(Support.Find("Cuina 1"));
        Player.Press(Support.Find("Quadre MiniJoc 2/Fase 1/Desbloquejada/Jugar"));
        Engine.Run(2);
    }

    static void Press(string path) => Player.Press(Support.Find(path));

    static void Drag(string from, string to) => Player.Drag(Support.Find(from), Support.Find(to));

    /// <summary>
    /// Reads the sprite name from an Image when the object has one, and otherwise from its
    /// SpriteRenderer.
    /// </summary>
    static string Sprite(string path) => Support.Find(path).GetComponent<Image>()?.sprite.name ?? Support.Find(path).GetComponent<SpriteRenderer>().sprite.name;

    /// <summary>
    /// Turns "mm:ss" into seconds. For example, "01:35" gives 1 * 60 + 35 = 95.
    /// </summary>
    static int Clock() { var t = Support.Text("GameController/timeTMP"); return int.Parse(t.Substring(0, 2)) * 60 + int.Parse(t.Substring(3)); }

    /// <summary>Presses an option that is (or is not) the answer the question logs, and waits for the next question.</summary>
    static void Answer(bool right)
    {
        var question = Object.FindObjectOfType<PreguntaType1>();
        // The question's private correctAnswer1 field holds the answer text to match.
        var answer = typeof(PreguntaType1).GetField("correctAnswer1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(question);
        // Picks the first active option whose text equals the answer when right is true, or
        // differs from it when right is false.
        Player.Press(question.buttonOptions1.First(b => b.gameObject.activeSelf && b.GetComponentInChildren<TMPro.TMP_Text>().text.Equals(answer) == right).gameObject);
        Engine.Run(2);
    }

    /// <summary>Answers one question right, leaves the questions (banking the bonus) and goes back to the kitchen.</summary>
    static void AnswerAndCook()
    {
        // Leaving the questions after a right answer moves the bonus coin into the purse (see
        // PacksAreBoughtWithEnoughCoinsAndRefusedWithoutThem). Confirmar comanda then starts the
        // cooking.
        Answer(true);
        Press("Tancar preguntes");
        Press("Avis/Confirmar");
        Engine.Run(1);
        Press("Confirmar comanda");
    }

    /// <summary>Plates a dish and builds on it the meal a ticket names ("Menú" and its ingredients).</summary>
    static GameObject Make(string meal, string dish)
    {
        Drag("Plats nets", dish);
        var items = new List<GameObject>();
        int stove = 1, board = 1;
        // The first word of the meal is skipped and the rest are ingredients. "Pà" and
        // "Hamburguesa" go on stoves Fogó 1, 2 and so on, and every other ingredient goes on
        // boards Taula 1, 2 and so on. For example, "Menú Pà Tomàquet" uses Fogó 1 and Taula 1.
        foreach (var ingredient in meal.Split(' ').Skip(1))
        {
            bool cook = ingredient == "Pà" || ingredient == "Hamburguesa";
            string at = cook ? "Fogó " + stove++ : "Taula " + board++;
            Drag("Caixa " + ingredient, at);
            items.Add(Support.Find(at + "/" + ingredient + "(Clone)"));
            // Board items are clicked three times, because a tomato is cut only on the third
            // click.
            for (int i = 0; !cook && i < 3; i++) Player.Click(items.Last());
        }
        // 10.5 s lets the stove items cook. A patty is burnt after 21 s
        // (BurntPattyGoesToTheBinWithoutRefund), so this wait must stay well below that.
        Engine.Run(10.5f);
        foreach (var item in items) Player.Drag(item, Support.Find(dish));
        Engine.Run(0.5f);
        // Returns the first MealStatus under the dish, which the tests then drag as the finished
        // meal.
        return Support.Find(dish).GetComponentInChildren<MealStatus>().gameObject;
    }

    [Fact]
    public void RoundStartsWithTheQuestionsAndTheClockPausedWhileTicketsArrive()
    {
        StartRound();
        Engine.Run(3);

        Assert.Equal(Support.Find("Preguntes visibles").transform.position, Support.Find("Panell preguntes").transform.position);
        Assert.NotEqual("", Support.Text("PreguntaType1/textPregunta1TMP"));
        Assert.Equal("02:00", Support.Text("GameController/timeTMP"));
        Assert.Equal("0", Support.Text("Moneder/coinsTMP"));
        Assert.Equal("x0", Support.Text("Panell preguntes/remainBurguerTMP"));
        var tickets = Object.FindObjectsOfType<Ticket>();
        // Two tickets arrive while the questions are open. Both have recipe images and their meals
        // differ.
        Assert.Equal(2, tickets.Length);
        Assert.All(tickets, t => Assert.Contains(t.meal.sprite, MyKitchen.Resources.recipes.Select(r => r.imageRecipe)));
        Assert.NotEqual(tickets[0].meal.sprite, tickets[1].meal.sprite);
        Assert.Equal("40'", Support.Text("Tiquet 1/timeTMP"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void RightAnswerBuildsTheBonusAndAWrongOneBanksIt()
    {
        StartRound();

        Answer(true);
        // A right answer raises only the bonus. A wrong one then banks it into coins, resets the
        // bonus and marks Encert 2 as incorrect.
        Assert.Equal("1", Support.Text("Moneder/coinsBonusTMP"));
        Assert.Equal("0", Support.Text("Moneder/coinsTMP"));
        Assert.Equal("1 / 1", Support.Text("Puntuacio/preguntasNumTMP"));

        Answer(false);
        Assert.Equal("0", Support.Text("Moneder/coinsBonusTMP"));
        Assert.Equal("1", Support.Text("Moneder/coinsTMP"));
        Assert.Equal("1 / 2", Support.Text("Puntuacio/preguntasNumTMP"));
        Assert.Equal("incorrectSpr", Sprite("Encert 2"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FourRightAnswersInARowPayTheStreakAndCountAsFourQuestions()
    {
        StartRound();

        for (int i = 0; i < 4; i++) Answer(true);

        // numOfQuestions is 1, but each of the four answers still counts toward the question
        // total.
        Assert.Equal("4 / 4", Support.Text("Puntuacio/preguntasNumTMP"));
        Assert.Equal("6", Support.Text("Moneder/coinsTMP"));
    }

    [Fact]
    public void PacksAreBoughtWithEnoughCoinsAndRefusedWithoutThem()
    {
        StartRound();
        Answer(true);
        Press("Tancar preguntes");
        Press("Avis/Confirmar");
        Engine.Run(1);
        Assert.Equal("1", Support.Text("Moneder/coinsTMP"));

        var burger = Support.Find("Comprar Hamburguesa");
        Player.Press(burger);
        // With 1 coin the burger pack is refused: its name changes color and nothing is added. The
        // bread pack is bought, leaving 0 coins and x4 bread.
        Assert.NotEqual(Color.white, burger.GetComponent<MealOrderButton>().nameTMP.color);
        Assert.Equal("0", Support.Text("Panell preguntes/burguerToAddTMP"));

        Press("Comprar Pà");
        Press("Confirmar comanda");
        Engine.Run(1);
        Assert.Equal("0", Support.Text("Moneder/coinsTMP"));
        Assert.Equal("x4", Support.Text("Panell preguntes/remainBreadTMP"));
        Assert.Equal(Support.Find("Preguntes amagades").transform.position, Support.Find("Panell preguntes").transform.position);
        // After the order the questions hide and the clock starts running down from 120 s.
        Assert.True(Clock() < 120);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void QuestionsReopenDuringPlayWithANewQuestionAndTheClockPaused()
    {
        StartRound();
        Press("Tancar preguntes");
        Press("Confirmar comanda");
        Engine.Run(2);

        Press("Obrir preguntes");
        Engine.Run(1);
        // The clock is read after reopening and must not move during the next 2 s.
        int clock = Clock();
        Engine.Run(2);

        Assert.Equal(clock, Clock());
        Assert.Equal(Support.Find("Preguntes visibles").transform.position, Support.Find("Panell preguntes").transform.position);
        Assert.True(Support.Find("PreguntaType1/Opcio 1").activeInHierarchy);
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("Tancar preguntes", "Preguntes")]
    [InlineData("Recàrrega gratis")]
    public void QuestionsOpenAgainAfterLeavingThemWithNothingOrdered(params string[] way)
    {
        StartRound();
        foreach (var button in way) Press(button);
        Engine.Run(1);
        Assert.Equal(Support.Find("Preguntes amagades").transform.position, Support.Find("Panell preguntes").transform.position);

        Press("Obrir preguntes");
        Engine.Run(1);

        Assert.Equal(Support.Find("Preguntes visibles").transform.position, Support.Find("Panell preguntes").transform.position);
        Assert.True(Support.Find("PreguntaType1/Opcio 1").activeInHierarchy);
    }

    [Fact]
    public void ServedTicketTakesNoSecondMealWhileItSlidesOut()
    {
        StartRound();
        Press("Recàrrega gratis");
        var ticket = Object.FindObjectsOfType<Ticket>()[0];
        var first = Make(ticket.meal.sprite.name, "Plat 1");
        var second = Make(ticket.meal.sprite.name, "Plat 2");

        // The second meal is dragged to the same ticket while the first serve is still sliding
        // out. It must stay on Plat 2 and must not be destroyed, as Unity's implicit bool checks.
        Player.Drag(first, ticket.gameObject);
        Player.Drag(second, ticket.gameObject);
        Engine.Run(2);

        Assert.Equal("1", Support.Text("Puntuacio/correctsNumTMP"));
        Assert.True(second);
        Assert.Equal("Plat 2", second.transform.parent.name);
    }

    /// <summary>Frames until the ticket's countdown reaches its 40 s, as the ticket adds them up.</summary>
    static int FramesLeft(Ticket ticket)
    {
        // Reads the ticket's private elapsed time and adds Time.deltaTime once per frame until 40,
        // so the count holds while the frame time stays the same. For example, 0.2 s left at 0.02
        // s per frame is about 10 frames.
        var time = (float)typeof(Ticket).GetField("time", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ticket);
        int frames = 0;
        for (; time < 40; frames++) time += Time.deltaTime;
        return frames;
    }

    [Fact]
    public void MealServedInTheLastFrameOfTheCountdownIsNotAlsoCountedLost()
    {
        StartRound();
        Press("Recàrrega gratis");
        var tickets = Object.FindObjectsOfType<Ticket>();
        var meal = Make(tickets[0].meal.sprite.name, "Plat 1");
        // Serving the other ticket first keeps it from running out and adding a lost meal while
        // the test waits.
        Player.Drag(Make(tickets[1].meal.sprite.name, "Plat 2"), tickets[1].gameObject);

        // A drag takes 12 frames and lets go in the last, the frame the countdown runs out.
        while (FramesLeft(tickets[0]) > 12) Engine.Frame();
        Player.Drag(meal, tickets[0].gameObject);
        Engine.Run(2);

        Assert.Equal("2", Support.Text("Puntuacio/correctsNumTMP"));
        Assert.Equal("0", Support.Text("Puntuacio/lostsNumTMP"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MealServedToATicketThatWantsItAndToOneThatWantsAnother()
    {
        StartRound();
        Press("Recàrrega gratis");
        var tickets = Object.FindObjectsOfType<Ticket>();

        var meal = Make(tickets[0].meal.sprite.name, "Plat 1");
        int clock = Clock();
        Player.Drag(meal, tickets[0].gameObject);
        Assert.Equal("1", Support.Text("Puntuacio/correctsNumTMP"));
        Assert.Equal("correctSpr", Sprite("Comprovacio"));
        // A right serve adds 4 to 5 seconds to the clock and a wrong one takes 5 to 6 off. The
        // range allows for the whole-second display.
        Assert.InRange(Clock(), clock + 4, clock + 5);

        // Picks a meal the ticket does not want, whichever of the two it named.
        meal = Make(tickets[1].meal.sprite.name == "Menú Pà" ? "Menú Tomàquet" : "Menú Pà", "Plat 2");
        clock = Clock();
        Player.Drag(meal, tickets[1].gameObject);
        Assert.Equal("1", Support.Text("Puntuacio/incorrectsNumTMP"));
        Assert.InRange(Clock(), clock - 6, clock - 5);
        Engine.Run(2);
        // A wrongly served ticket goes away and the meal is destroyed. Both plates used are now
        // dirty in the sink.
        Assert.False(tickets[1].gameObject.activeSelf);
        Assert.False(meal);
        Assert.Equal("plats bruts 2", Sprite("Pica/image"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TomatoIsCutOnlyByTheThirdPressAndStaysOnTheBoardMeanwhile()
    {
        StartRound();
        Press("Recàrrega gratis");
        Drag("Caixa Tomàquet", "Taula 1");
        var tomato = Support.Find("Taula 1/Tomàquet(Clone)").GetComponent<MealStatus>();

        Player.Click(tomato.gameObject);
        Player.Click(tomato.gameObject);
        // Two clicks leave the tomato whole on its board. The third cuts it.
        Assert.False(tomato.IsCutted());
        Assert.Equal("Taula 1", tomato.transform.parent.name);
        Assert.Equal("Tomàquet sencer", Sprite("Taula 1/imageSpr"));

        Player.Click(tomato.gameObject);
        Engine.Run(0.5f);
        Assert.True(tomato.IsCutted());
        Assert.Equal("Tomàquet tallat", Sprite("Taula 1/imageSpr"));
    }

    [Fact]
    public void UncutTomatoTakenOffItsBoardIsRefusedByThePlate()
    {
        StartRound();
        Press("Recàrrega gratis");
        Drag("Plats nets", "Plat 1");
        Drag("Caixa Tomàquet", "Taula 1");
        var tomato = Support.Find("Taula 1/Tomàquet(Clone)");
        // A single click leaves the tomato uncut, so the plate refuses it and its meal list stays
        // empty.
        Player.Click(tomato);

        Player.Drag(tomato, Support.Find("Plat 1"));
        Engine.Run(1);

        Assert.Null(Support.Find("Plat 1").GetComponentInChildren<MealStatus>());
        Assert.Empty(Support.Find("Plat 1").GetComponent<Dish>().listMealOnDish);
    }

    [Fact]
    public void BurntPattyGoesToTheBinWithoutRefund()
    {
        StartRound();
        Press("Recàrrega gratis");
        Drag("Caixa Hamburguesa", "Fogó 1");
        var patty = Support.Find("Fogó 1/Hamburguesa(Clone)").GetComponent<MealStatus>();

        Engine.Run(21);
        // After 21 s on the stove the patty is trash. Binning it empties the stove, and the burger
        // count stays at x4 with no refund.
        Assert.True(patty.IsTrashMeal());
        Assert.Equal("fogó cremat", Sprite("Fogó 1/imageSpr"));

        Player.Drag(patty.gameObject, Support.Find("Paperera"));
        Engine.Run(1);
        Assert.False(patty);
        Assert.Equal("spriteEmptyFire", Sprite("Fogó 1/imageSpr"));
        Assert.Equal("x4", Support.Text("Panell preguntes/remainBurguerTMP"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DirtyDishIsScrubbedCleanInTheSink()
    {
        StartRound();
        Press("Recàrrega gratis");
        // Binning a plated meal sends its plate to the sink as dirty and leaves 3 clean plates.
        Player.Drag(Make("Menú Tomàquet", "Plat 1"), Support.Find("Paperera"));
        Engine.Run(1);
        Assert.Equal("plats bruts 1", Sprite("Pica/image"));
        Assert.Equal("plats nets 3", Sprite("Plats nets/image"));

        // Dragging over the water scrubs the plate back to the clean stack. The bubble rate
        // checked next is 1.2 * 1.2 * 20 = 28.8.
        Player.Drag(Support.Find("Pica"), Support.Find("Pica/Aigua"), 45);

        Assert.Equal("plats bruts 0", Sprite("Pica/image"));
        Assert.Equal("plats nets 4", Sprite("Plats nets/image"));
        Assert.Equal(1.2f * 1.2f * 20, Support.Find("Pica/bubblesFX").GetComponent<ParticleSystem>().rateOverTime, 3);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void RoundRunsOutThenRestartsAndHomeShowsTheResultOnTheMap()
    {
        StartRound();
        AnswerAndCook();
        Press("Mostrar puntuació");
        Engine.Run(1);
        Assert.Equal(Support.Find("Puntuacio visible").transform.position, Support.Find("Puntuacio").transform.position);
        Press("Amagar puntuació");
        Engine.Run(2.5f);
        Assert.Equal(Support.Find("Puntuacio amagada").transform.position, Support.Find("Puntuacio").transform.position);

        // 125 s outlasts the 120 s clock, so the round ends with tickets lost.
        Engine.Run(125);
        Assert.True(Support.Find("Fi de partida").activeInHierarchy);
        Assert.Equal("00:00", Support.Text("GameController/timeTMP"));
        Assert.Equal("1 / 2", Support.Text("Puntuacio/preguntasNumTMP"));
        Assert.NotEqual("0", Support.Text("Puntuacio/lostsNumTMP"));

        // Reiniciar resets the question count and the clock.
        Press("Fi de partida/Reiniciar");
        Engine.Run(2);
        Assert.Equal("0 / 0", Support.Text("Puntuacio/preguntasNumTMP"));
        Assert.Equal("02:00", Support.Text("GameController/timeTMP"));

        AnswerAndCook();
        Engine.Run(125);
        Press("Inici");
        // Waits up to 10 s for MainScene and a loaded StateProgress before reading the HUD.
        Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene" && StateProgress.actualProgression != null, 10);
        Engine.Run(1);
        Assert.Equal("10", Support.Text("HUD/Maons"));
        Assert.Equal("1", Support.Text("HUD/Estrelles Cuina"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OtherExerciseTypesLoadAndTrackTheAnswers()
    {
        StartRound();

        Press("PreguntaType2/Carregar");
        // Carregar loads the type-2 words. Ticking a box adds exactly one selected answer.
        Assert.Equal(Ejercicios.palabrasType2.First().Key, Support.Text("PreguntaType2/Paraula 1"));
        Press("PreguntaType2/Paraula 1/Casella 1");
        Assert.Single(Object.FindObjectOfType<PreguntaType2>().GetSelectedAnswer());

        Press("PreguntaType3/Carregar");
        var type3 = Object.FindObjectOfType<PreguntaType3>();
        var phrase = type3.GetCorrectAnswer().First();
        // Builds the phrase from option texts, each time taking the first option that begins the
        // remaining part. For example, "abcd" with options "ab" and "cd" presses "ab" and then
        // "cd". First throws if no option fits.
        for (var rest = phrase; rest.Length > 0;)
        {
            var option = type3.buttonOptions.Select(b => b.GetComponentInChildren<TMPro.TMP_Text>()).First(t => t.text.Length > 0 && rest.StartsWith(t.text));
            Player.Press(option.transform.parent.gameObject);
            rest = rest.Substring(option.text.Length);
        }
        Press("PreguntaType3/Comprovar");
        // A found phrase raises the count and is listed.
        Assert.StartsWith("1\\", Support.Text("PreguntaType3/numEncontradasTMP"));
        Assert.Contains(phrase, Support.Text("PreguntaType3/listaEncontradasTMP"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ExercisesLoadedAfterOthersShowAllTheirWordsAndOptionsOnly()
    {
        StartRound();
        var type2 = Object.FindObjectOfType<PreguntaType2>();
        int words;
        Press("PreguntaType2/Carregar");
        // Keeps loading until a load grows the word list, then ticks the last word's box, which
        // must be among the selected answers.
        do { words = Ejercicios.palabrasType2.Count; Press("PreguntaType2/Carregar"); } while (Ejercicios.palabrasType2.Count <= words);
        words = Ejercicios.palabrasType2.Count;
        Press("PreguntaType2/Paraula " + words + "/Casella 1");
        Assert.Contains(type2.GetSelectedAnswer(), a => a.Key == Support.Text("PreguntaType2/Paraula " + words));

        var type3 = Object.FindObjectOfType<PreguntaType3>();
        int options;
        Press("PreguntaType3/Carregar");
        // Keeps loading until a load shrinks the option list. Only that many option buttons are
        // then active.
        do { options = Ejercicios.opcionesType3.Count; Press("PreguntaType3/Carregar"); } while (Ejercicios.opcionesType3.Count >= options);
        Assert.Equal(Ejercicios.opcionesType3.Count, type3.buttonOptions.Count(b => b.gameObject.activeSelf));
        // options holds the larger previous count, so this presses an option past the current
        // ones, and it must add no text.
        Press("PreguntaType3/Opcio " + options);
        Assert.Equal("", Support.Text("PreguntaType3/palabraActualTMP"));
        Assert.Empty(Engine.Errors);
    }
}
