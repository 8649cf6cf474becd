// "Hacking Scene": the hacking mini-game. The GameController (with Exercises and the hint text),
// the UI (background visuals, scoreboard, passwords, panel buttons), the login, the four panels
// with their mini panels, panel X and the windows, wired as the inspector would.
using System.Collections.Generic;
using Hacking;
using Hacking.HackGame.Visuals;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Build;

public static class HackingScene
{
    /// <summary>
    /// Text for the "Codi" background text; the TextAnimation added to it below gets its typewriter
    /// flag on, and each \n starts a new line.
    /// </summary>
    const string Code = "void Breach(Node n) {\n  key = scan(n.port, 0x1F);\n  while (!n.open) {\n    inject(key ^ 0xA5);\n    key = rotate(key, 3);\n  }\n  log(\"ACCESS \" + n.id);\n}\n";

    /// <summary>
    /// Three colours used by index: 0 for every bar, square and signal sprite, while the six
    /// circles cycle through all three.
    /// </summary>
    static readonly Color[] Greens = { Hex("#14672D"), Hex("#22B14C"), Hex("#B5E61D") };

    static Color Hex(string hex)
    {
        // The bool result is ignored, so a string this call cannot read leaves c at
        // default(Color), all four channels zero.
        ColorUtility.TryParseHtmlString(hex, out var c);
        return c;
    }

    public static void Build()
    {
        // The order of creation matters: the transitions object is made before the panels that
        // bind its methods, and the login is made last.
        Camera();
        EventSystem();
        Go("Utilidades").Add<Utilidades>();
        var canvas = Canvas();
        var ui = Ui("UI", canvas);
        // The quick-start flag is set to false in the Add callback, on the new controller.
        var uic = ui.Add<Hacking.UiController>(u => u.inicioRapido = false);
        // Created this early because the panel buttons below bind pt's methods as listeners, and
        // each panel controller takes pt.gameObject as its transitions object.
        var pt = Ui("Finestres", canvas).Add<PanelTransitionsController>();

        // Background visuals
        uic.codigo = Text("Codi", ui, Code).gameObject;
        uic.codigo.Add<TextAnimation>(a => a.typewritterEnabled = true);
        uic.binario = Text("Binari", ui, "0101100101010101").gameObject;
        uic.binario.Add<BinariController>();
        uic.grafica = Ui("Grafica", ui);
        uic.grafica.Add<BarsController>();
        // Eight bars, "Barra 1" to "Barra 8", each with a Bar script, under the object that holds
        // BarsController.
        for (int i = 1; i <= 8; i++) Sr("Barra " + i, uic.grafica, Greens[0]).gameObject.Add<Bar>();
        uic.circulos = Ui("Cercles", ui);
        uic.circulos.Add<CirclesController>();
        // The colour index is i % 3, so "Cercle 1" to "Cercle 6" take Greens 0, 1, 2, 0, 1, 2.
        for (int i = 0; i < 6; i++) Sr("Cercle " + (i + 1), uic.circulos, Greens[i % 3]);

        // GameController: its first text is the hint text
        var gcGo = Ui("GameController", ui);
        var gc = gcGo.Add<GameController>();
        var ex = gcGo.Add<Exercises>();
        Text("Pistes", gcGo);
        // uic.pistas and pt.gameController hold the GameController object itself, not the hint
        // text.
        uic.pistas = gcGo;
        pt.gameController = gcGo;

        // Scoreboard
        var infoGo = uic.info = gc.info = ex.info = pt.info = Ui("Marcador", ui);
        var info = infoGo.Add<Info>();
        info.title = Text("Titol", infoGo, "SCOREBOARD");
        info.title.gameObject.Add<TextAnimation>(a => a.EnableFadeIn = true);
        info.text = Text("Text", infoGo);
        // The "?" button on the scoreboard opens pt.StartPanel3.
        Btn("Info", infoGo, "?", pt.StartPanel3);

        // Passwords
        var pw = uic.passwords = gc.passwords = Ui("Contrasenyes", ui);
        var pc = pw.Add<PasswordsController>();
        pc.gameController = gcGo;
        pc.transitions = pt.gameObject;
        Text("Title Password Text (TMP)", pw, "PASSWORD");
        // Ten password buttons, "Contrasenya 1" to "Contrasenya 10", each with an empty label and
        // a ButtonPassword.
        for (int i = 1; i <= 10; i++) Button("Contrasenya " + i, pw, "").gameObject.Add<ButtonPassword>();
        Button("ButtonENTER", pw, "ENTER");

        // Panel buttons
        var bt = uic.botones = Ui("Botons", ui);
        // Btn adds its listeners in the order given, so gc.Panel1(true) runs before
        // pt.StartVentana1 on the same click.
        ex.miniGame1 = Btn("Boto 1", bt, "Panel 1", () => gc.Panel1(true), pt.StartVentana1).gameObject;
        // Buttons 2 and 4 open only a window; their panels are opened later by the Continue
        // buttons of those windows (gc.Panel2 and gc.Panel5).
        ex.miniGame2 = Btn("Boto 2", bt, "Panel 2", pt.StarVentana2).gameObject;
        ex.miniGame3 = Btn("Boto 3", bt, "Panel 3", () => gc.Panel3(true), pt.StartVentana1B).gameObject;
        ex.miniGame4 = Btn("Boto 4", bt, "Panel 4", pt.StarVentana2B).gameObject;
        // Panel X has no window: this button opens the panel directly.
        Btn("Boto X", bt, "Panel X", () => gc.PanelX(true));

        gc.backgroundPanels = Image("Fons Panells", canvas).gameObject.Off();

        // Panel 1: hypernyms, with the pattern mini panel
        var p1 = gc.panel1 = Panel("Panel 1", canvas);
        var c1 = p1.Add<Panel1Controller>();
        c1.gameController = gcGo;
        c1.transitions = pt.gameObject;
        var q1 = Text("Pregunta", p1);
        var v1 = Button("Validar", p1, "Validate");
        v1.gameObject.Add<ValidateButton>();
        c1.validate = v1.gameObject;
        // Builds "Serie 1" to "Serie 4" with five answer buttons each; every ButtonPN1 gets the
        // validate object and its series number as selector.
        c1.selectors = Series(p1, 4, 1, (b, s) => b.Add<ButtonPN1>(k => { k.validate = v1.gameObject; k.selector = s; }));
        // The decode button gets the question text, the four series containers and the validate
        // button.
        c1.decode = Decode(p1, q1, c1.selectors, v1);
        // pt keeps the Button component of the decode object, not the object.
        pt.DecodeButton1 = c1.decode.GetComponent<Button>();
        var m1 = c1.miniPanel = Ui("MiniPanel 1", p1);
        var mc1 = m1.Add<MiniPanel1Controller>();
        // The mini panel takes the panel object p1 rather than the Panel1Controller component c1.
        mc1.panel1Controller = p1;
        mc1.decodeButton = c1.decode;
        mc1.transitions = pt.gameObject;
        var cuadros = new GameObject[3];
        // Two hint texts per grid: index 2q holds the column hints and 2q + 1 the row hints, so
        // grid 2 (q = 1) uses pistas[2] and pistas[3].
        var pistas = new TextMeshProUGUI[6];
        for (int q = 0; q < 3; q++)
        {
            cuadros[q] = Ui("Quadre " + (q + 1), m1);
            // Each of the three grids gets nine cells, "Cel 1" to "Cel 9", each with a
            // ButtonMiniPanel1.
            for (int i = 1; i <= 9; i++) Button("Cel " + i, cuadros[q]).gameObject.Add<ButtonMiniPanel1>();
            pistas[2 * q] = Text("Columnes", cuadros[q]);
            pistas[2 * q + 1] = Text("Files", cuadros[q]);
        }
        mc1.cuadro1 = cuadros[0]; mc1.cuadro2 = cuadros[1]; mc1.cuadro3 = cuadros[2];
        mc1.pistas1up = pistas[0]; mc1.pistas1izq = pistas[1];
        mc1.pistas2up = pistas[2]; mc1.pistas2izq = pistas[3];
        mc1.pistas3up = pistas[4]; mc1.pistas3izq = pistas[5];
        // Three result objects; each has a circle sprite and three groups of nine white sprites,
        // and they are added to mc1.resultados in the order 1 to 3.
        for (int r = 1; r <= 3; r++)
        {
            var res = Ui("Resultat " + r, m1);
            Sr("Cercle", res, Color.white);
            for (int q = 1; q <= 3; q++)
            {
                var g = Go("Quadre " + q, res);
                for (int i = 1; i <= 9; i++) Sr("Q" + i, g, Color.white);
            }
            mc1.resultados.Add(res.Add<ResultMiniPanel1>().gameObject);
        }
        mc1.validate = Button("Validar", m1, "Validate");
        mc1.enter = Button("Entrar", m1, "Enter");
        // The close button sends the mini panel back to the question through mc1.GoToQuestion.
        Btn("Tancar", m1, "X", mc1.GoToQuestion);

        // Panel 2: the letters in binary
        var p2 = gc.panel2 = Panel("Panel 2", canvas);
        var c2 = p2.Add<Panel2Controller>();
        c2.gameController = gcGo;
        c2.transitions = pt.gameObject;
        c2.pregunta = Text("Pregunta", p2);
        c2.palabras = Text("Paraules", p2);
        // Two letter rows, with 8 and 9 slots, each slot labelled "_".
        c2.lettersContainerPar = Letters("Lletres parell", p2, 8);
        c2.lettersContainerInpar = Letters("Lletres senar", p2, 9);
        c2.validate = Button("Validar", p2, "Validate").gameObject;
        var m2 = c2.miniPanel = Ui("MiniPanel 2", p2);
        var bits = new List<TextMeshProUGUI>();
        for (int i = 1; i <= 8; i++)
        {
            var b = Button("Bit " + i, m2, "0");
            b.gameObject.Add<ButtonMiniPN>();
            // The label read here is the button's first child; bits ends up with the eight labels
            // in the order Bit 1 to Bit 8.
            bits.Add(b.transform.GetChild(0).GetComponent<TextMeshProUGUI>());
        }
        // The Enter button gets that same list instance and the panel object.
        Button("Entrar", m2, "Enter").gameObject.Add<ButtonEnterPN2>(k => { k.buttonsCode = bits; k.panel2Controller = p2; });
        Btn("Tancar", m2, "X", c2.CloseMiniPanel);

        // Panel 3: the odd words, with the icon mini panel
        var p3 = gc.panel3 = Panel("Panel 3", canvas);
        var c3 = p3.Add<Panel3Controller>();
        c3.gameController = gcGo;
        c3.transitions = pt.gameObject;
        var q3 = Text("Pregunta", p3);
        var v3 = Button("Validar", p3, "Validate");
        v3.gameObject.Add<ValidateButtonPN3>();
        c3.validate = v3.gameObject;
        // One callback shared by both series builds below, so every answer button of panel 3 gets
        // a ButtonPN3 wired to v3.
        System.Action<GameObject, int> pn3 = (b, s) => b.Add<ButtonPN3>(k => { k.validate = v3.gameObject; k.selector = s; });
        c3.selectors = Series(p3, 4, 1, pn3);
        // One group starting at 5, so the extra series is named "Serie 5" and its buttons take
        // selector 5.
        c3.superSelector = Series(p3, 1, 5, pn3);
        // new List copies c3.selectors before "Serie 5" is appended, so the decode button sees
        // five containers while c3.selectors keeps four.
        c3.decode = Decode(p3, q3, new List<Transform>(c3.selectors) { c3.superSelector[0] }, v3);
        pt.DecodeButton1B = c3.decode.GetComponent<Button>();
        var m3 = c3.miniPanel = Ui("MiniPanel 3", p3);
        var mc3 = m3.Add<MiniPanel3Controller>();
        mc3.decode = c3.decode;
        mc3.transitions = pt.gameObject;
        // Twelve icon sprites, matching the twelve icon buttons built below.
        mc3.Icons = Sprs("icona ", 12);
        mc3.miniMarco = Ui("Marc", m3);
        // Twenty-five squares in the frame, each with a white "Dibuix" child sprite and a
        // SquareProperties.
        for (int i = 1; i <= 25; i++)
        {
            var sq = Sr("Casella " + i, mc3.miniMarco, Greens[0]).gameObject;
            Sr("Dibuix", sq, Color.white);
            sq.Add<SquareProperties>();
        }
        mc3.buttonsFolder = Ui("Icones", m3);
        for (int i = 0; i < 12; i++)
        {
            // A copy of i is needed: the lambda captures the variable, and a for-loop variable is
            // shared across iterations, so without the copy every button would pass 12.
            int index = i;
            var b = Btn("Icona " + (i + 1), mc3.buttonsFolder, null, () => mc3.InsertIcon(index));
            b.gameObject.Add<ButtonMiniPN3>();
            Sr("Dibuix", b.gameObject, Color.white);
        }
        mc3.enterButton = Button("Entrar", m3, "Enter");
        // The Enter button of the icon mini panel starts not interactable.
        mc3.enterButton.interactable = false;

        // Panel 4 (Panel5Controller): a vowel for each digit
        var p5 = gc.panel5 = Panel("Panel 4", canvas);
        var c5 = p5.Add<Panel5Controller>();
        c5.gameController = gcGo;
        c5.transitions = pt.gameObject;
        for (int i = 1; i <= 3; i++)
        {
            var w = Ui("Paraula " + i, p5);
            // Each of the three words gets a definition text, a code text, the panel object and a
            // TagSpace of 40.
            w.Add<Palabra>(k => { k.definicion = Text("Definicio", w); k.palabraTexto = Text("Codi", w); k.panel = p5; k.TagSpace = 40; });
            c5.palabras.Add(w);
        }
        var vocals = Ui("Vocals", p5);
        // Five vowels times five groups make 25 buttons, named from A1 to U5.
        foreach (char letter in "AEIOU")
            for (int g = 0; g < 5; g++)
            {
                // group copies g for the same capture reason as index above, whereas each foreach
                // iteration already has its own letter.
                int group = g;
                // The name counts groups from 1 but the script's group field is zero-based: button
                // "E3" gets letter 'E' and group 2.
                Button(letter.ToString() + (g + 1), vocals, letter.ToString()).gameObject
                    .Add<ButtonPN5>(k => { k.letter = letter; k.group = group; k.panel = p5; k.buttonsContainter = vocals.transform; });
            }
        c5.validate = Button("Validar", p5, "Validate").gameObject;
        // The validate button reads the same vowel container that every ButtonPN5 was given.
        c5.validate.Add<ValidateButtonPN5>(k => k.buttonsContainter = vocals.transform);

        // Panel X: the attacked lines
        var px = gc.panelX = Panel("Panel X", canvas);
        var cx = px.Add<PanelXController>();
        cx.miniPanel = Ui("Alerta", px);
        Text("Text", cx.miniPanel, "WARNING: intrusion detected");
        // Defend runs cx.InitAlert, then cx.InitAttack.
        Btn("Defensar", cx.miniPanel, "Defend", cx.InitAlert, cx.InitAttack);
        cx.panel = Ui("Linies", px);
        for (int i = 1; i <= 5; i++)
        {
            var b = Button("Linia " + i, cx.panel, "Line " + i);
            var lc = b.gameObject.Add<LineController>();
            lc.button = b;
            lc.panelX = px;
            // Each of the five lines holds three signal sprites, and its button is also stored in
            // cx.lines.
            for (int s = 1; s <= 3; s++) lc.squares.Add(Sr("Senyal " + s, b.gameObject, Greens[0]));
            cx.lines.Add(b.gameObject);
        }
        Btn("Tancar", px, "X", () => gc.PanelX(false));

        // Windows
        var wins = pt.gameObject;
        // The transitions object was created before the panels, so moving it to the last sibling
        // draws the windows over them; the login, created afterwards, still ends up above the
        // windows.
        wins.transform.SetAsLastSibling();
        pt.background = Image("Fons", wins).gameObject.Off();
        pt.ventana1 = Window(wins, "Finestra 1", "PANEL 1 · Press DECODE and match the counts of each grid to restore the tool. Then pick the hypernym of each series.");
        pt.ventana1Button = Btn("Continuar", pt.ventana1, "...", pt.CloseVentana1);
        pt.ventana1B = Window(wins, "Finestra 1B", "PANEL 3 · Press DECODE and find the five hidden icons. Then pick the odd word of each series and the animal.");
        pt.ventana1BButton = Btn("Continuar", pt.ventana1B, "...", pt.CloseVentana1B);
        pt.ventana2 = Window(wins, "Finestra 2", "PANEL 2 · Give the eight-bit code of each letter of the word.");
        pt.ventana2Button = Btn("Continuar", pt.ventana2, "...", pt.CloseVentana2, () => gc.Panel2(true));
        pt.ventana2B = Window(wins, "Finestra 2B", "PANEL 4 · Give the vowel hidden behind each digit.");
        pt.ventana2BButton = Btn("Continuar", pt.ventana2B, "...", pt.CloseVentana2B, () => gc.Panel5(true));
        pt.ventana3 = Window(wins, "Finestra 3", "");
        // Passing true includes inactive objects in the search; the text found is the "Text" child
        // that Window adds.
        pt.textVentana3 = pt.ventana3.GetComponentInChildren<TextMeshProUGUI>(true);
        pt.ventana3Button = Btn("Continuar", pt.ventana3, "Continue", pt.CloseVentana3);
        pt.ventana4 = Window(wins, "Finestra 4", "Each panel restored gives a hint. With all the hints, keep one password and press ENTER.");
        pt.ventana5 = Window(wins, "Finestra 5", "Decoding data...");
        pt.ventana6 = Window(wins, "Finestra 6", "");
        pt.textVentana6 = pt.ventana6.GetComponentInChildren<TextMeshProUGUI>(true);
        pt.ventana6Button = Btn("Continuar", pt.ventana6, "Continue", pt.CloseVentana6);
        pt.ventana7 = Window(wins, "Finestra 7", "");
        pt.textVentana7 = pt.ventana7.GetComponentInChildren<TextMeshProUGUI>(true);
        pt.ventana7ButtonMenu = Button("Menu", pt.ventana7, "Menu");
        pt.ventana7ButtonRestart = Button("Reiniciar", pt.ventana7, "Restart");
        Btn("Resum", pt.ventana7, "Summary", pt.CloseVentana7);
        // Every Continue, Menu and Restart button starts not interactable; Resum and windows 4 and
        // 5 are not in this list.
        foreach (var b in new[] { pt.ventana1Button, pt.ventana1BButton, pt.ventana2Button, pt.ventana2BButton, pt.ventana3Button, pt.ventana6Button, pt.ventana7ButtonMenu, pt.ventana7ButtonRestart })
            b.interactable = false;

        // Login, over the rest
        var login = uic.login = Ui("Login", canvas);
        var plc = login.Add<PanelLoginController>();
        // The login controller takes its own object and the UI object.
        plc.myself = login;
        plc.ui = ui;
        Text("Titol", login, "HACK-OS login").gameObject.Add<TextAnimation>(a => a.typewritterStandarEnabled = true);
        plc.ventana1 = Text("Sistema 1", login, "Loading kernel... OK").gameObject.Off();
        plc.ventana2 = Text("Sistema 2", login, "Mounting encrypted drives... OK").gameObject.Off();
        plc.ventana3 = Text("Sistema 3", login, "Link established. Ready.").gameObject.Off();
        // The login click runs plc.TransitionEffect, then uic.EnableUI; the button starts not
        // interactable.
        plc.loginBTN = Btn("Entrar", login, "LOGIN", plc.TransitionEffect, uic.EnableUI);
        plc.loginBTN.interactable = false;
    }

    /// <summary>
    /// Adds one listener per action, in the order given; with no actions the button has no
    /// listeners.
    /// </summary>
    static Button Btn(string name, GameObject parent, string label, params UnityAction[] onClick)
    {
        var b = Button(name, parent, label);
        foreach (var a in onClick) b.onClick.AddListener(a);
        return b;
    }

    static SpriteRenderer Sr(string name, GameObject parent, Color color)
    {
        var r = Go(name, parent).Add<SpriteRenderer>();
        // The sprite is looked up under the object's own name, so Sr("Barra 3", …) asks Spr for
        // "Barra 3".
        r.sprite = Spr(name);
        r.color = color;
        return r;
    }

    static GameObject Panel(string name, GameObject canvas)
    {
        var p = Ui(name, canvas);
        // Every panel root gets a CanvasGroup.
        p.Add<CanvasGroup>();
        return p;
    }

    static GameObject Window(GameObject parent, string name, string text)
    {
        // A window has a single "Text" child; windows 3, 6 and 7 start with empty text, which is
        // later reached through the textVentana fields.
        var w = Ui(name, parent).Off();
        Text("Text", w, text);
        return w;
    }

    /// <summary>Groups of five answer buttons ("Serie n/Resposta i"), each given its script for the selector n.</summary>
    static List<Transform> Series(GameObject panel, int groups, int first, System.Action<GameObject, int> add)
    {
        var list = new List<Transform>();
        // Series numbers run from first to first + groups − 1: (4, 1) gives "Serie 1" to "Serie 4"
        // and (1, 5) gives only "Serie 5"; add receives each button with that number as selector.
        for (int s = first; s < first + groups; s++)
        {
            var g = Ui("Serie " + s, panel);
            for (int i = 1; i <= 5; i++) add(Button("Resposta " + i, g, "").gameObject, s);
            list.Add(g.transform);
        }
        return list;
    }

    /// <summary>The decode button of a panel: it opens the mini panel and scrambles the texts until the tool is done.</summary>
    static GameObject Decode(GameObject panel, TextMeshProUGUI pregunta, List<Transform> containers, Button validate)
    {
        var b = Button("Descodificar", panel, "DECODE");
        b.gameObject.Add<EncodeText>(e =>
        {
            e.pregunta = pregunta;
            e.textContainers = containers;
            e.validateButton = validate;
            e.panelController = panel;
            e.TagSpace = 40;
            // Enumerating a Transform yields only its direct children, so respuestasBtn collects
            // the answer buttons in series order: 20 for panel 1 and 25 for panel 3.
            foreach (var c in containers) foreach (Transform r in c) e.respuestasBtn.Add(r.GetComponent<Button>());
        });
        return b.gameObject;
    }

    static Transform Letters(string name, GameObject panel, int count)
    {
        var c = Ui(name, panel).Off();
        // count slots named "Lletra 1" to "Lletra count", each labelled "_".
        for (int i = 1; i <= count; i++) Button("Lletra " + i, c, "_");
        return c.transform;
    }
}
