// "Futbol Scene": the football match. The keeper, the five answer buttons in the keeper's order,
// the ball, the mirilla with its limits and arrows, the scoreboard with six shot and point slots,
// the timer, the bonus targets (prefabs and the 24 screens' positions), the wall on the
// "Obstruction" layer and the transition, wired as the inspector would. Menu() adds the football
// menu (Futbol.MainSceneController) to "MainScene", the scene it is named after.
using Futbol;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class FutbolScene
{
    // Positions per screen A1..F1, A2..F2, A3..F3, A4..F4; the lengths follow BonusController's
    // grouping (pairs and groups of 4 or 5 for moving or growing targets, then fixed ones).
    static readonly int[] ScreenLengths = { 6, 8, 10, 10, 12, 6, 5, 12, 7, 8, 12, 4, 6, 4, 6, 5, 6, 4, 6, 8, 8, 5, 8, 7 };
    // Keeper's order: LeftDown, LeftUp, Center, RightUp, RightDown.
    static readonly Vector2[] AnswerSpots = { new Vector2(-3, -0.3f), new Vector2(-3, 2.3f), new Vector2(0, 1), new Vector2(3, 2.3f), new Vector2(3, -0.3f) };

    public static void Build()
    {
        Camera();
        EventSystem();
        var gc = Go("GameController").Add<GameController>();
        var panel = Go("GamePanel").Add<GamePanel>();
        var canvas = Canvas();
        gc.gamePanel = panel;
        panel.gameController = gc;
        gc.versionTMP = Text("Versio", canvas, "", 7, -4.6f);
        gc.transition = Overlay(null);
        gc.portero = panel.portero = Go("Porter", (Transform)null, 0, 0.5f).Add<Portero>(p => p.portero = p.gameObject.Add<Animator>());
        Art(gc.portero.gameObject);
        Effects.Lights(null, gc.portero.transform);
        Effects.Sparkles(Go("Celebracio", (Transform)null, 0, 2).transform);
        gc.animatorMale = new RuntimeAnimatorController { name = "Porter" };
        gc.animatorFemale = new RuntimeAnimatorController { name = "Portera" };
        Go("Valla", (Transform)null, 0, 4).Add<VallaPublicidad>(v => { v.renders = Sprs("valla ", 3); Art(v.gameObject); });
        var wall = Go("Barrera", (Transform)null, 1.5f, 0);
        wall.layer = LayerMask.NameToLayer("Obstruction");
        wall.Box(1.4f, 1.4f);
        Art(wall);

        panel.preguntaPanel = Ui("Pregunta", canvas, 0, 3.8f);
        panel.titleTMP = Text("Titol", panel.preguntaPanel);
        panel.answerBtnsContainer = Ui("Respostes", canvas).transform;
        for (int i = 0; i < AnswerSpots.Length; i++)
        {
            var b = Button("Resposta " + (i + 1), panel.answerBtnsContainer, "", AnswerSpots[i].x, AnswerSpots[i].y);
            b.gameObject.Add<ButtonActions>(a => { a.backImg = Image("Fons", b.transform); a.ballPositionToMove = Go("Pilota", b.transform).transform; });
            b.interactable = false;
        }
        var ball = Button("Pilota", canvas, null, 0, -3.5f);
        ball.interactable = false;
        panel.pelota = ball.gameObject.Add<Pelota>(p => p.pelotaBtn = ball);

        panel.timer = Ui("Temps", canvas, 7, 4).Add<Timer>(t =>
        {
            t.timeContainer = Ui("Rellotge", t.gameObject).Off();
            t.timeText = Text("Compte", t.timeContainer);
            t.gamePanel = panel;
        });
        panel.puntuation = Scoreboard(canvas, gc);
        gc.mirilla = panel.mirilla = Mirilla();
        gc.bonusController = panel.bonusController = Bonuses();
    }

    static void Art(GameObject go) => go.Add<SpriteRenderer>().sprite = Spr(go.name);

    static Futbol.Transition Overlay(Transform parent)
    {
        var go = Go("Transicio", parent);
        Art(go);
        go.transform.localScale = Vector3.zero;
        return go.Add<Futbol.Transition>();
    }

    static Puntuation Scoreboard(GameObject canvas, GameController gc)
    {
        var board = Ui("Marcador", canvas, -6.5f, 3.5f);
        return board.Add<Puntuation>(p =>
        {
            for (int i = 1; i <= 6; i++)
            {
                p.goals.Add(Image("Gol " + i, board, "pilota", -1.25f + 0.5f * i, 0.3f));
                p.points.Add(Text("Punts " + i, board, "", -1.25f + 0.5f * i, -0.3f));
            }
            p.totalGoalsTMP = Text("Gols", board, "", 2.25f, 0.3f);
            p.totalPointsTMP = Text("Total", board, "", 2.25f, -0.3f);
            p.correctSpr = Spr("gol");
            p.incorrectSpr = Spr("fallada");
            p.restartBtn = Button("Reiniciar", board, "Reiniciar", -1, -1);
            p.returnMenuBtn = Button("Menu", board, "Menu", 1, -1);
            p.restartBtn.onClick.AddListener(gc.RestartGame);
            p.returnMenuBtn.onClick.AddListener(gc.GoToMenuScene);
            p.restartBtn.gameObject.Off();
            p.returnMenuBtn.gameObject.Off();
            p.particleSystemSmoke = Effects.Smoke("Fum", board.transform);
        });
    }

    static Mirilla Mirilla()
    {
        var root = Go("Mirilla");
        var m = root.Add<Mirilla>();
        m.mirilla = Go("Punt de mira", root, 0, -1.2f);
        Art(m.mirilla);
        m.mirilla.Add<CircleCollider2D>(c => c.isTrigger = true);
        m.limitTop = Go("Limit Dalt", root, 0, 3).transform;
        m.limitDown = Go("Limit Baix", root, 0, -1.2f).transform;
        m.limitLeft = Go("Limit Esquerra", root, -4, 0).transform;
        m.limitRight = Go("Limit Dreta", root, 4, 0).transform;
        m.sphereArrow = Go("Fletxa Pilota", root, 0, -3.5f);
        m.conoFuerza = Go("Con Forca", root);
        m.conoGreen = Go("Con Verd", root).Add<MeshRenderer>(r => r.sharedMaterial = new Material((Shader)null) { name = "Con" });
        m.flechaFuerza = Image("Fletxa Forca", root.transform, "fletxa");
        m.flechaFuerzaMeshRend = Go("Fletxa Direccio", root);
        m.cross = Go("Creu", root);
        m.flechaPorteriaLeft = Go("Fletxa Porteria Esquerra", root);
        m.flechaPorteriaUp = Go("Fletxa Porteria Dalt", root);
        m.indicadorFuerza = Go("Indicador Forca", root);
        m.barraFuerza = Go("Barra Forca", root);
        m.indicadorDireccion = Go("Indicador Direccio", root);
        m.barraDireccion = Go("Barra Direccio", root);
        return m;
    }

    static BonusController Bonuses()
    {
        var bc = Go("Bonus").Add<BonusController>();
        bc.bonusCircle = Target<CircleCollider2D>("Cercle");
        bc.bonusSquare = Target<BoxCollider2D>("Quadrat");
        bc.bonusRectangle = Target<BoxCollider2D>("Rectangle");
        ((BoxCollider2D)bc.bonusRectangle.GetComponent<Collider2D>()).size = new Vector2(2, 1);
        bc.bonusTriangle = Target<PolygonCollider2D>("Triangle");
        bc.bonusTriangleVentana = Target<PolygonCollider2D>("Triangle Finestra");
        bc.barreraVentana = Target<BoxCollider2D>("Barrera Finestra");
        bc.barreraVentanaTriangle = Target<PolygonCollider2D>("Barrera Finestra Triangle");
        foreach (var t in new[] { bc.bonusTriangle, bc.bonusTriangleVentana, bc.barreraVentanaTriangle })
            t.GetComponent<PolygonCollider2D>().points = new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0, 0.5f) };

        // Five targets a row, rows 1.2 apart from the goal line; each screen's set a little higher.
        var all = Go("Posicions");
        string[] letters = { "A", "B", "C", "D", "E", "F" };
        for (int s = 0; s < ScreenLengths.Length; s++)
        {
            string screen = letters[s % 6] + (s / 6 + 1);
            var set = Go(screen, all, 0, 0.2f * (s % 4));
            var list = Get<System.Collections.Generic.List<Transform>>(bc, "positions_" + screen);
            for (int k = 0; k < ScreenLengths[s]; k++)
            {
                var t = Go(k.ToString(), set, -3 + 1.5f * (k % 5), 1.2f * (k / 5)).transform;
                t.localScale = Vector3.one * (k % 2 == 0 ? 0.8f : 1.2f);
                list.Add(t);
            }
        }
        return bc;
    }

    static Bonus Target<T>(string name) where T : Collider2D
    {
        var go = Go(name);
        Art(go);
        go.Add<T>().isTrigger = true;
        var label = Go("Punts", go);
        label.Add<TextMeshPro>();
        label.Add<SyncTextWithSpriteLayer>();
        return Prefab(go.Add<Bonus>());
    }

    /// <summary>The football menu in "MainScene": its controller opens the scene with its overlay;
    /// its levels and info tab sit in the stadium's panel.</summary>
    public static void Menu(GameObject stadiumPanel)
    {
        var menu = Go("Menu Futbol").Add<MainSceneController>();
        menu.transition = Overlay(menu.transform);
        var levels = Ui("Nivells Futbol", stadiumPanel);
        menu.infoTab = Ui("Info Nivell", levels).Off();
        for (int i = 1; i <= 4; i++)
        {
            int level = i;
            Button("Nivell " + i, levels, "Nivell " + i).onClick.AddListener(() => menu.ShowInfoLevel(level));
            var star = Go("Estrella " + i, menu.infoTab);
            Art(star);
            menu.stars1.Add(star.GetComponent<SpriteRenderer>());
        }
        Button("Porter", menu.infoTab, "Porter").onClick.AddListener(() => menu.LoadScene(0));
        Button("Portera", menu.infoTab, "Portera").onClick.AddListener(() => menu.LoadScene(1));
        Button("Tancar", menu.infoTab, "X").onClick.AddListener(menu.CloseInfoLevel);
    }
}
