// The hacking game from the start: Jordi (Hacking 1 levels 1 and 2 unlocked) launches it from the
// map, logs in and plays it with the start's input, as a player would.
using System;
using System.Linq;
using Hacking;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the hacking scene by pressing objects by their hierarchy paths and running the engine
/// between steps, then checks texts, colors, scales and the static scores. Each test starts from
/// the map through ToHacking.
/// </summary>
public class HackingTests
{
    /// <summary>
    /// Both helpers resolve a hierarchy path through Support.Find. Each path must name an object
    /// that exists when it is looked up.
    /// </summary>
    static GameObject Find(string path) => Support.Find(path);
    static void Press(string path) => Player.Press(Support.Find(path));
    /// <summary>
    /// Turns an HTML color string into a Color to compare with renderer colors. The success flag of
    /// the parse is dropped.
    /// </summary>
    static Color Hex(string hex) { ColorUtility.TryParseHtmlString(hex, out var c); return c; }

    /// <summary>From the start to the hacking game of the level, past the login when asked.</summary>
    static void ToHacking(int level, bool login = true)
    {
        Support.ToMap("Jordi");
        // Seeds Unity's Random with the level number before the level is launched, so the game's
        // draws are the same on every run of a given level. The fixed answers the tests use
        // (Right1, Right3, "ESPORT", password 2) are played against those draws.
        UnityEngine.Random.InitState(level);
        Player.Click(Find("Hacking 1"));
        Press($"Quadre MiniJoc 3/Fase {level}/Desbloquejada/Jugar");
        Engine.Run(2);
        // With login false the caller gets control while the login is still playing, 2 s after
        // Jugar.
        if (!login) return;
        // 5 s before Entrar and 4 s after it let the login finish before any panel button is
        // pressed. StartLoadsTheLaunchedLevelAndPlaysTheLogin checks the same timing step by step.
        Engine.Run(5);
        Press("Login/Entrar");
        Engine.Run(4);
    }

    /// <summary>The text of the results window, which is then closed.</summary>
    static string Results()
    {
        // The text is read before Continuar is pressed, because pressing Continuar closes the
        // window.
        string text = Support.Text("Finestra 3/Text");
        Press("Finestra 3/Continuar");
        Engine.Run(1);
        return text;
    }

    /// <summary>Panel 1: the three rounds of the pattern (true: the counts are matched), then an answer in each series.</summary>
    static string PlayPanel1(bool[] rounds, int[] answers)
    {
        Press("Boto 1");
        Engine.Run(4.5f);
        Press("Finestra 1/Continuar");
        Press("Panel 1/Descodificar");
        Engine.Run(2);
        // The target cells are read straight from the controller's objetivos array, so the test
        // can match them without seeing the pattern.
        var mini = Find("MiniPanel 1").GetComponent<MiniPanel1Controller>();
        foreach (bool right in rounds)
        {
            // Index i runs over 27 cells in three groups of nine: i / 9 + 1 picks the Quadre and i
            // % 9 + 1 picks the Cel. For example, i = 13 presses Quadre 2/Cel 5. A false round
            // presses no cell, so Validar checks an empty selection.
            for (int i = 0; i < 27; i++) if (right && mini.objetivos[i]) Press($"MiniPanel 1/Quadre {i / 9 + 1}/Cel {i % 9 + 1}");
            Press("MiniPanel 1/Validar");
            Engine.Run(2.5f);
        }
        Press("MiniPanel 1/Entrar");
        Engine.Run(8);
        // answers[s] is the Resposta number pressed in series s + 1, so the array needs at least
        // four entries.
        for (int s = 0; s < 4; s++) Press($"Panel 1/Serie {s + 1}/Resposta {answers[s]}");
        Press("Panel 1/Validar");
        Engine.Run(3);
        return Results();
    }

    /// <summary>Panel 2: the eight-bit code of each letter of the word (the given letter is left as it is).</summary>
    static string PlayPanel2(string word)
    {
        Press("Boto 2");
        Engine.Run(5.5f);
        Press("Finestra 2/Continuar");
        Engine.Run(1.5f);
        for (int i = 0; i < word.Length; i++)
        {
            // Letter i of the word sits on "Lletra i + 2", so word[0] is entered on Lletra 2.
            var letter = Find("Lletres parell/Lletra " + (i + 2));
            // A letter button that is not interactable is the given letter. Its character in word
            // is skipped and never entered.
            if (!letter.GetComponent<Button>().interactable) continue;
            Player.Press(letter);
            // The character's code in base 2, padded to eight digits. For example, 'E' is 69,
            // which gives "1000101" and then "01000101".
            string code = Convert.ToString(word[i], 2).PadLeft(8, '0');
            for (int b = 0; b < 8; b++)
                if (Support.Text($"MiniPanel 2/Bit {b + 1}/Text")[0] != code[b]) Press($"MiniPanel 2/Bit {b + 1}");
            Press("MiniPanel 2/Entrar");
        }
        Press("Panel 2/Validar");
        Engine.Run(2);
        return Results();
    }

    /// <summary>Panel 3: the hidden icons in their places (win) or five rows with none in place, then an answer in each series.</summary>
    static string PlayPanel3(bool win, int[] answers)
    {
        Press("Boto 3");
        Engine.Run(4.5f);
        Press("Finestra 1B/Continuar");
        Press("Panel 3/Descodificar");
        Engine.Run(2);
        var goals = Find("MiniPanel 3").GetComponent<MiniPanel3Controller>().goals;
        // A win presses the five goals once, in order. A loss presses five rows, each using goals
        // shifted by one place, (k + 1) % 5, so each icon lands where the next goal belongs. For
        // example, goals {3,0,4,1,2} give Icona 1,5,2,3,4. goals holds zero-based icon indexes and
        // needs at least five of them.
        for (int row = 0; row < (win ? 1 : 5); row++)
            for (int k = 0; k < 5; k++) Press($"MiniPanel 3/Icones/Icona {goals[(k + (win ? 0 : 1)) % 5] + 1}");
        Press("MiniPanel 3/Entrar");
        Engine.Run(9);
        // Panel 3 has five series, so answers needs five entries.
        for (int s = 0; s < 5; s++) Press($"Panel 3/Serie {s + 1}/Resposta {answers[s]}");
        Press("Panel 3/Validar");
        Engine.Run(3);
        return Results();
    }

    /// <summary>Panel 4: the vowel of each digit, read off the words the player is meant to find (two swapped when wrong).</summary>
    static string PlayPanel4(bool right)
    {
        Press("Boto 4");
        Engine.Run(5.5f);
        Press("Finestra 2B/Continuar");
        Engine.Run(1.5f);
        var vowels = new char[5];
        // Each digit in a word's palabraCodificada marks a vowel slot: '1' to '5' index vowels 0
        // to 4. The letter at the same position in palabraCorrecta is that slot's vowel. For
        // example, coded "C2S" with correct "CAS" sets vowels[1] = 'A'.
        foreach (var w in Find("Panel 4").GetComponentsInChildren<Palabra>())
            for (int i = 0; i < w.palabraCodificada.Length; i++)
                if (char.IsDigit(w.palabraCodificada[i])) vowels[w.palabraCodificada[i] - '1'] = w.palabraCorrecta[i];
        // The wrong case swaps the first two filled slots, so the words must reveal at least two
        // digits.
        int first = Array.FindIndex(vowels, v => v != '\0'), second = Array.FindIndex(vowels, first + 1, v => v != '\0');
        if (!right) (vowels[first], vowels[second]) = (vowels[second], vowels[first]);
        // Digits that no word reveals get the first vowel of "AEIOU" not already used. For
        // example, {A, -, E, -, O} leaves rest starting with I, so digits 2 and 4 both get I.
        var rest = "AEIOU".Except(vowels).ToList();
        for (int d = 0; d < 5; d++) Press($"Vocals/{(vowels[d] != '\0' ? vowels[d] : rest[0])}{d + 1}");
        Press("Panel 4/Validar");
        Engine.Run(2);
        return Results();
    }

    /// <summary>Keeps one of the ten tree names and presses ENTER.</summary>
    static void EnterPassword(int keep)
    {
        // Every password button except keep is pressed. The tests keep 2 when they expect
        // "Password unlocked." and 1 when they expect "Password not unlocked.".
        for (int i = 1; i <= 10; i++) if (i != keep) Press("Contrasenyes/Contrasenya " + i);
        Press("Contrasenyes/ButtonENTER");
        Engine.Run(3);
    }

    /// <summary>
    /// Right1 holds the four series answers of panel 1 and Right3 the five of panel 3. The tests
    /// use them where they expect full scores.
    /// </summary>
    static readonly int[] Right1 = { 1, 4, 3, 2 }, Right3 = { 4, 2, 3, 5, 3 };

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void StartLoadsTheLaunchedLevelAndPlaysTheLogin(int level)
    {
        // Stops before the login so the test can watch it run.
        ToHacking(level, login: false);

        Assert.Equal("Hacking Scene", SceneManager.GetActiveScene().name);
        Assert.Equal("abet", Support.Text("Contrasenyes/Contrasenya 2/Text"));
        // Level 1 shows Boto 4 and a Panel-4 scoreboard line; level 2 has neither.
        Assert.Equal(level == 1, Find("Boto 4").activeSelf);
        Assert.Equal(level == 1, Support.Text("Marcador/Text").Contains("Panel-4"));
        // After 3.2 s the login shows Sistema 3 while the panel buttons are still at zero scale.
        // They reach scale one only after Entrar and the 4.5 s wait, when Login collapses to an x
        // scale of 0.
        Engine.Run(3.2f);
        Assert.True(Find("Login/Sistema 3").activeSelf);
        Assert.Equal(Vector3.zero, Find("UI/Botons").transform.localScale);
        Engine.Run(3);
        Press("Login/Entrar");
        Engine.Run(4.5f);
        Assert.Equal(Vector3.one, Find("UI/Botons").transform.localScale);
        Assert.Equal(0, Find("Login").transform.localScale.x);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BriefingsOpenThePanels()
    {
        ToHacking(1);

        Press("Boto 1");
        Assert.True(Find("Panel 1").activeSelf);
        // Continuar can't be pressed right after Boto 1. After 8.5 s its text reads "Continue" and
        // Descodificar is glowing.
        Assert.False(Find("Finestra 1/Continuar").GetComponent<Button>().interactable);
        Engine.Run(8.5f);
        Assert.Equal("Continue", Support.Text("Finestra 1/Continuar/Text"));
        Assert.True(Find("Panel 1/Descodificar").GetComponent<EncodeText>().glowing);
        Press("Finestra 1/Continuar");
        Engine.Run(0.5f);
        Assert.False(Find("Finestra 1").activeSelf);

        Press("Boto 2");
        Engine.Run(5.5f);
        // Panel 2 stays hidden after its briefing until Continuar is pressed.
        Assert.False(Find("Panel 2").activeSelf);
        Press("Finestra 2/Continuar");
        Assert.True(Find("Panel 2").activeSelf);
        Assert.StartsWith("-Completa", Support.Text("Panel 2/Pregunta"));
    }

    [Fact]
    public void Panel1ScoresTheRoundsAndTheAnswersAndAddsAHint()
    {
        ToHacking(1);

        // Rounds true, false, true match two of three, giving 66.6%. The answers differ from
        // Right1 only in series 4, giving 3 of 4, or 75%. Both appear in the results and on
        // Panel-1's scoreboard line, and panel 1 adds the hint "arbre".
        string results = PlayPanel1(new[] { true, false, true }, new[] { 1, 4, 3, 1 });

        Assert.StartsWith("-Tria l’hiperònim", Support.Text("Panel 1/Pregunta"));
        Assert.Equal("animal", Support.Text("Panel 1/Serie 1/Resposta 1/Text"));
        Assert.Equal(Hex("#22B14C"), Find("MiniPanel 1/Resultat 1/Cercle").GetComponent<SpriteRenderer>().color);
        Assert.Equal(Hex("#B21F1F"), Find("MiniPanel 1/Resultat 2/Cercle").GetComponent<SpriteRenderer>().color);
        Assert.Contains("66.6%", results);
        Assert.Contains("75%", results);
        Assert.Contains("Panel-1  ... 66.6% ... 75%", Support.Text("Marcador/Text"));
        Assert.Contains("arbre", Support.Text("GameController/Pistes"));
    }

    [Theory]
    [InlineData("ESPORT", "100%")]
    [InlineData("ESPART", "0%")]
    public void Panel2PlacesTheLetterOfEachCode(string word, string score)
    {
        ToHacking(1);

        // ESPART differs from ESPORT in one letter. Panel 2 is scored all or nothing on both
        // lines, so it gives 100% or 0%.
        string results = PlayPanel2(word);

        // Letters 2 to 7 read back as one string. They spell ESPORT only when the right word was
        // entered.
        string shown = string.Concat(Enumerable.Range(2, 6).Select(i => Support.Text($"Lletres parell/Lletra {i}/Text")));
        Assert.Equal(word == "ESPORT", shown == "ESPORT");
        Assert.Contains("Tool Deployment:\n" + score, results);
        Assert.Contains("Restoration Percentage:\n" + score, results);
    }

    [Theory]
    [InlineData(true, "100%", "100%")]
    [InlineData(false, "0%", "82.5%")]
    public void Panel3PlaysTheIconsAndTheOddWords(bool right, string game, string exercise)
    {
        ToHacking(1);

        // The losing answers differ from Right3 only in the first series.
        string results = PlayPanel3(right, right ? Right3 : new[] { 1, 2, 3, 5, 3 });

        // The frame's first box takes one color when the icons were placed and another when they
        // were not. The same color must also show in the box's dumped tree.
        Assert.Equal(right ? Hex("#22B14C") : Hex("#B5E61D"), Find("Marc/Casella 1").GetComponent<SpriteRenderer>().color);
        Assert.Contains((right ? Hex("#22B14C") : Hex("#B5E61D")).ToString(), Player.Tree(Find("Marc/Casella 1")));
        Assert.Equal("pop", Support.Text("Panel 3/Serie 5/Resposta 3/Text"));
        Assert.Contains("Tool Deployment:\n" + game, results);
        Assert.Contains("Restoration Percentage:\n" + exercise, results);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Panel4ShowsTheWordsWithTheVowelsSet(bool right)
    {
        ToHacking(1);

        string results = PlayPanel4(right);

        var words = Find("Panel 4").GetComponentsInChildren<Palabra>();
        int found = words.Count(w => w.palabraTexto.GetParsedText() == w.palabraCorrecta);
        // Swapping two vowels must spoil the words, so all three words read correctly only in the
        // right case.
        Assert.Equal(right, found == 3);
        // A wrong play scores 33 per correct word. For example, 2 words found gives "66%".
        Assert.Contains("Tool Deployment:\n" + (right ? 100 : found * 33) + "%", results);
    }

    [Fact]
    public void HintsComeOneForEachPanelAndAllWhenEveryPanelIsDone()
    {
        // Level 2 has no panel 4. Hints appear one per finished panel, in the order played: panel
        // 2 gives "arbre" and panel 1 gives "conífera". allPistasDone stays false until the third
        // panel, after which all five hints appear between dashes.
        ToHacking(2);
        var game = Find("GameController").GetComponent<Hacking.GameController>();

        PlayPanel2("ESPORT");
        Assert.Contains("arbre", Player.Texts());
        Assert.DoesNotContain("conífera", Player.Texts());
        PlayPanel1(new[] { true, true, true }, Right1);
        Assert.Contains("conífera", Player.Texts());
        Assert.False(game.allPistasDone);
        PlayPanel3(true, Right3);

        foreach (var hint in new[] { "arbre", "conífera", "fulla", "perenne", "pinyes" }) Assert.Contains("--- " + hint + " ---", Player.Texts());
        Assert.True(game.allPistasDone);
    }

    [Fact]
    public void RightPasswordUnlocksAndMenuTakesTheResultHome()
    {
        ToHacking(1);
        PlayPanel1(new[] { true, true, true }, Right1);
        PlayPanel2("ESPORT");
        PlayPanel3(true, Right3);
        PlayPanel4(true);

        EnterPassword(2);

        Assert.StartsWith("Password unlocked.", Support.Text("Finestra 7/Text"));
        // All four level-1 panels are played with full marks here. Puntuacion keeps totalGame and
        // totalExer in statics that are read after the password.
        Assert.Equal(100, Puntuacion.totalGame);
        Assert.Equal(3, Puntuacion.totalExer);
        Press("Finestra 7/Menu");
        Engine.Run(3);
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
        // Pressing Menu returns to MainScene, where the saved hacking0 string, the HUD star count
        // and the bricks count are checked.
        Assert.Equal("310", StateProgress.actualProgression.hacking0);
        Assert.Equal("4", Support.Text("HUD/Estrelles Hacking"));
        Assert.Equal("140", Support.Text("HUD/Maons"));
    }

    [Fact]
    public void WrongPasswordAndRestartPlaysTheLevelAgainFromZero()
    {
        ToHacking(2);
        PlayPanel2("ESPORT");
        // Everything is played wrong and the wrong password is kept.
        PlayPanel1(new[] { false, false, false }, new[] { 5, 5, 5, 5 });
        PlayPanel3(false, new[] { 1, 1, 1, 1, 1 });

        EnterPassword(1);

        Assert.StartsWith("Password not unlocked.", Support.Text("Finestra 7/Text"));
        // Reiniciar reloads level 2 with the scoreboard back at 0% and the login played again.
        // ToHacking's seeding is not repeated before the replay.
        Press("Finestra 7/Reiniciar");
        Engine.Run(2);
        Assert.Equal("Hacking Scene", SceneManager.GetActiveScene().name);
        Assert.False(Find("Boto 4").activeSelf);
        Assert.Contains("Panel-2  ... 0% ... 0%", Support.Text("Marcador/Text"));
        Engine.Run(5);
        Press("Login/Entrar");
        Engine.Run(4);
        Assert.Contains("Tool Deployment:\n0%", PlayPanel2("ESPART"));
    }

    [Fact]
    public void ScoreboardAndSummaryShowEachPanel()
    {
        ToHacking(2);
        PlayPanel2("ESPORT");
        Assert.Contains("Panel-2  ... 100% ... 100%", Support.Text("Marcador/Text"));
        PlayPanel1(new[] { true, true, true }, Right1);
        // Panel 3 is lost on icons but answered with Right3, so its summary shows Tool Deploy 0%
        // and Data restored 100%.
        PlayPanel3(false, Right3);
        EnterPassword(2);

        Press("Finestra 7/Resum");
        Engine.Run(1);
        // Resum shrinks Finestra 7 to zero scale and brings up the summary in Finestra 6. Menu
        // pressed while the summary is open leaves the scene unchanged.
        Assert.StartsWith("Finestra 7 {scale 0}", Player.Tree(Find("Finestra 7")));
        Press("Finestra 7/Menu");
        Assert.Equal("Hacking Scene", SceneManager.GetActiveScene().name);

        string summary = Support.Text("Finestra 6/Text");
        Assert.Contains(" Panel 1\n Tool Deploy: 100%\n Data restored: 100%", summary);
        Assert.Contains(" Panel 3\n Tool Deploy: 0%\n Data restored: 100%", summary);
        Assert.EndsWith("Password Unlocked.\nAll Data restored", summary);
        Press("Finestra 6/Continuar");
        Engine.Run(1);
        Assert.False(Find("Finestra 6").activeSelf);
        // Each scoreboard line ends with "\n \n". Panels are listed by number, not in the order
        // played.
        Assert.Equal("Panel-1  ... 100% ... 100%\n \nPanel-2  ... 100% ... 100%\n \nPanel-3  ... 0% ... 100%\n \n", Support.Text("Marcador/Text"));
        Assert.Equal(Vector3.one, Find("Finestra 7").transform.localScale);
        Press("Finestra 7/Menu");
        Engine.Run(3);
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Level2StarsCountTheDataOfItsThreePanels()
    {
        ToHacking(2);
        PlayPanel2("ESPORT");
        PlayPanel1(new[] { true, true, true }, Right1);
        // Panel 3 wins the icons but gets its answers wrong, so only two of the three panels
        // restore their data. That gives totalExer 2 and a grade of 2/3.
        PlayPanel3(true, new[] { 1, 1, 1, 1, 1 });
        EnterPassword(2);

        Assert.Equal(2, Puntuacion.totalExer);
        Press("Finestra 7/Menu");
        Engine.Run(3);
        Assert.Equal(2f / 3, ApiController.nota, 3);
    }

    [Fact]
    public void PanelXLinesTurnRedAndAClickStopsTheAttack()
    {
        ToHacking(1);
        Press("Boto X");
        Engine.Run(1.5f);
        Assert.True(Find("Panel X/Alerta").activeSelf);

        // Reseeding just before Defensar makes the attack pick the same lines on every run.
        UnityEngine.Random.InitState(1);
        Press("Defensar");
        var lines = Find("Linies").GetComponentsInChildren<LineController>();
        // RunUntil reports whether the condition became true within the given seconds. The first
        // line whose first square takes the attack color is the one clicked.
        Assert.True(Engine.RunUntil(() => lines.Any(l => l.squares[0].color == Hex("#B21F1F")), 5));
        var attacked = lines.First(l => l.squares[0].color == Hex("#B21F1F"));
        Player.Press(attacked.gameObject);
        Engine.Run(0.3f);

        Assert.All(attacked.squares, s => Assert.Equal(Hex("#14672D"), s.color));
        // An attack left alone ends with some line that is not interactable and whose button has
        // the attack color.
        Assert.True(Engine.RunUntil(() => lines.Any(l => !l.button.interactable && l.button.image.color == Hex("#B21F1F")), 10));
        Engine.Run(30);
        // After 30 s the panel's brokenLines count must equal the number of lines that are no
        // longer interactable.
        Assert.Equal(lines.Count(l => !l.button.interactable), Find("Panel X").GetComponent<PanelXController>().brokenLines);
    }

    [Fact]
    public void BackgroundAnimationsRun()
    {
        ToHacking(1);
        var circles = Find("Cercles").GetComponentsInChildren<SpriteRenderer>();
        var before = circles.Select(c => c.color).ToArray();
        var code = Find("Codi").GetComponent<TextAnimation>();
        // The code text starts shorter than its full textContent and is complete after 30 s.
        Assert.True(Support.Text("Codi").Length < code.textContent.Length);

        Engine.Run(30);

        Assert.Equal(code.textContent, Support.Text("Codi"));
        Assert.Equal("HACK-OS login", Support.Text("Login/Titol"));
        Assert.Contains("<color=", Support.Text("Binari"));
        Assert.Contains(Find("Grafica").GetComponentsInChildren<Bar>(), b => b.transform.localScale.y > 1);
        // The circles' colors are compared with the snapshot taken at start, for up to 120 s,
        // until one differs.
        Assert.True(Engine.RunUntil(() => !before.SequenceEqual(circles.Select(c => c.color)), 120));
    }

    [Fact]
    public void LetterEffectsEndWithTheWholeText()
    {
        ToHacking(1);
        var login = Find("Login/Titol").GetComponent<TextAnimation>();
        // Restarts the login title's typing two characters at a time and the scoreboard title's
        // letter fade. After 5 s both must show their whole text, with every vertex alpha at 255.
        login.charsQuantity = 2;
        login.TypeWritterStandar();
        Find("Marcador/Titol").GetComponent<TextAnimation>().FadeInLetters();
        Engine.Run(5);

        Assert.Equal("HACK-OS login", Support.Text("Login/Titol"));
        Assert.Equal("SCOREBOARD", Support.Text("Marcador/Titol"));
        Assert.All(Find("Marcador/Titol").GetComponent<TMPro.TMP_Text>().textInfo.meshInfo[0].colors32, c => Assert.Equal(255, c.a));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void InfoButtonShowsWindow4ForAWhile()
    {
        ToHacking(1);

        // Info shows Finestra 4 alone. After 4.5 s it and the window background are hidden again.
        Press("Marcador/Info");

        Assert.True(Find("Finestra 4").activeSelf);
        Assert.False(Find("Finestra 1").activeSelf);
        Engine.Run(4.5f);
        Assert.False(Find("Finestra 4").activeSelf);
        Assert.False(Find("Finestres/Fons").activeSelf);
    }

    [Fact]
    public void MiniPanel1GoesBackToTheQuestion()
    {
        ToHacking(1);
        Press("Boto 1");
        Press("Panel 1/Descodificar");
        Engine.Run(2.5f);
        var mini = Find("MiniPanel 1");

        // Tancar collapses MiniPanel 1 to zero scale.
        Press("MiniPanel 1/Tancar");
        Engine.Run(1.5f);
        Assert.Equal(Vector3.zero, mini.transform.localScale);
    }
}
