// "MainScene" (build index 1): the city map. The camera, the CityController with its buildings
// and mini-games (in the order the progress uses), the HUD, the building panel, the mini-game
// panels and the menu buttons, wired as the inspector would.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class MainScene
{
    // name, special, costs per phase (one phase each), position
    static readonly (string name, bool special, int[] values, float x, float y)[] Buildings =
    {
        ("Ajuntament", true, new[] { 0, 40, 60 }, -60, 30),
        ("Casa", false, new[] { 0, 10, 20 }, -40, 30),
        ("Casa d'hostes", false, new[] { 0, 20, 30 }, -20, 30),
        ("Apartaments", false, new[] { 0, 30, 40, 50 }, 0, 30),
        ("Hospital", true, new[] { 0, 50, 80 }, 20, 30),
        ("Edifici Residencial", false, new[] { 0, 60, 90 }, 40, 30),
        ("Llançadora Espacial", true, new[] { 0, 100, 200 }, 60, 30),
    };

    public static void Build()
    {
        var cam = Camera(size: 50);
        // RTS_Camera sits on the camera's own object, which is later handed to CityController and
        // the HUD.
        cam.gameObject.Add<RTS_Camera>();
        EventSystem();
        Go("ScenesController").Add<ScenesController>();
        Go("ApiController").Add<ApiController>();
        var ray = Go("RayCast").Add<RayCast>();
        var transition = Go("Transition");
        transition.Add<SpriteRenderer>().sprite = Spr("transition");
        // The transition sprite starts at scale zero.
        transition.transform.localScale = Vector3.zero;
        transition.Add<Transition>();

        var city = Go("City Controller");
        var cc = city.Add<CityController>();
        var ui = city.Add<UiController>();
        cc.raycastController = ray.gameObject;
        cc.interactablesContainer = Go("Buildings", city);
        cc.miniGamesContainer = Go("MiniGames", city);
        cc.cameraMovent = cam.gameObject;
        // uiController holds the city object, which also carries the UiController added above.
        cc.uiController = city;
        // The four materials are created from a null shader and told apart only by name; buildings
        // and mini-games start with the default one.
        cc.spriteMaterialDefault = new Material((Shader)null) { name = "Default" };
        cc.spriteMaterialOutlineBuilding = new Material((Shader)null) { name = "OutlineBuilding" };
        cc.spriteMaterialOutlineWork = new Material((Shader)null) { name = "OutlineWork" };
        cc.spriteMaterialOutlineSpecial = new Material((Shader)null) { name = "OutlineSpecial" };

        foreach (var b in Buildings)
        {
            var go = Go(b.name, cc.interactablesContainer, b.x, b.y);
            // Every building sits at its table position under "Buildings", scaled 8 in x and y.
            go.transform.localScale = new Vector3(8, 8, 1);
            go.Add<SpriteRenderer>().sharedMaterial = cc.spriteMaterialDefault;
            go.Add<PolygonCollider2D>();
            go.Add<Building>(k =>
            {
                k.buildingName = b.name;
                k.specialBuilding = b.special;
                k.values = new List<int>(b.values);
                // One sprite per value, named with the building and the phase index; for example,
                // "Casa 1" for Casa's second value.
                for (int i = 0; i < b.values.Length; i++) k.fases.Add(Spr(b.name + " " + i));
            });
        }

        // futbol, cocina0-5, hacking0-3: the order of the progress and of the pack ids
        MiniGame(cc, "Futbol", "Estadi", 101, 1, new[] { 0, 2, 4 }, true, false, false, -60, -10);
        for (int k = 0; k < 6; k++)
            MiniGame(cc, "Cuina " + (k + 1), "Restaurant " + (k + 1), 201 + k, 1 + 3 * k, new[] { 3 * k, 3 * k + 2, 3 * k + 4 }, false, true, false, -40 + 15 * k, -10);
        for (int k = 0; k < 4; k++)
            MiniGame(cc, "Hacking " + (k + 1), "Centre de dades " + (k + 1), 301 + k, 1 + 3 * k, k == 0 ? new[] { 0, 2, 99 } : new[] { 99, 99, 99 }, false, false, true, -40 + 15 * k, -30);

        Hud(ui, city, ray.gameObject, cam.gameObject);
        Teacher();
    }

    /// <summary>The teacher's screens: classes, the students of a class and a student's details.</summary>
    static void Teacher()
    {
        // The teacher screens live on their own canvas, "Canvas Professor", apart from the HUD
        // canvas.
        var canvas = Canvas("Canvas Professor");
        var t = Ui("Teacher Controls", canvas).Add<TeacherControls>();
        t.progressWindows = Ui("Finestres Progres", canvas).Off();

        var classes = Ui("Classes", t.progressWindows).Off();
        t.scrollClassrooms = classes.Add<ScrollRect>();
        var nameBox = Ui("Caixa Professor", classes).Add<TMPContentResizer>();
        // The resizer's textTMP and t.teacherNameTMP reference the same text.
        t.teacherNameTMP = nameBox.textTMP = Text("Professor", nameBox.gameObject);
        t.scrollClassroomsTitleTMP = Text("Titol", classes, "Classes");
        t.classroomsVerticalLayoutGroup = Ui("Llista", classes).Add<VerticalLayoutGroup>();
        t.closeScrollClassroomsBtn = Button("Tancar", classes, "X");
        t.closeScrollClassroomsBtn.onClick.AddListener(t.CloseScrollClassrooms);

        var students = Ui("Alumnes", t.progressWindows).Off();
        t.scrollStudents = students.Add<ScrollRect>();
        students.Add<ClassDetails>();
        t.scrollStudentsTitleTMP = Text("Titol", students);
        t.studentVerticalLayoutGroup = Ui("Llista", students).Add<VerticalLayoutGroup>();
        t.closeScrollStudentsBtn = Button("Tancar", students, "X");
        t.closeScrollStudentsBtn.onClick.AddListener(t.CloseScrollStudents);

        var details = Ui("Detalls Alumne", t.progressWindows).Off();
        t.scrollStudentDetails = details.Add<ScrollRect>();
        t.studentDetails = details.Add<StudentDetails>(d =>
        {
            d.nameTMP = Text("Nom", details);
            d.classTMP = Text("Classe", details);
            d.futbolStarsTMP = Text("Estrelles Futbol", details);
            d.cocinaStarsTMP = Text("Estrelles Cuina", details);
            d.hackingStarsTMP = Text("Estrelles Hacking", details);
            d.levelCityTMP = Text("Nivell Ciutat", details);
        });
        t.closeScrollStudentDetailsBtn = Button("Tancar", details, "X");
        t.closeScrollStudentDetailsBtn.onClick.AddListener(t.CloseScrollStudentDetails);

        // The cast picks the overload that takes a Transform; the item is built with a null parent
        // and then passed to Prefab for the prefab field.
        var classItem = Ui("Classe", (Transform)null);
        t.classItemSelectorPrefab = Prefab(classItem.Add<ClassItemSelector>(c =>
        {
            c.classNameTMP = Text("Nom", classItem);
            c.classNumStudentsTMP = Text("Nombre Alumnes", classItem);
            // The select button is added to the item root itself, not to a child.
            c.selectClassInfoBtn = classItem.Add<Button>();
        }));
        var studentItem = Ui("Alumne", (Transform)null);
        t.studentItemSelectorPrefab = Prefab(studentItem.Add<StudentItemSelector>(c =>
        {
            c.studentNameTMP = Text("Nom", studentItem);
            c.studentStarsTMP = Text("Estrelles", studentItem);
            c.selectStudentInfoBtn = studentItem.Add<Button>();
        }));
    }

    static void MiniGame(CityController cc, string name, string title, int pack, int initLvl, int[] unlockAt, bool futbol, bool cocina, bool hack, float x, float y)
    {
        var go = Go(name, cc.miniGamesContainer, x, y);
        go.transform.localScale = new Vector3(6, 6, 1);
        // A mini-game shares the default material with the buildings and loads a sprite under its
        // own name.
        go.Add<SpriteRenderer>(r => { r.sprite = Spr(name); r.sharedMaterial = cc.spriteMaterialDefault; });
        go.Add<BoxCollider2D>();
        go.Add<MiniGame>(m =>
        {
            m.buildingName = title;
            m.miniGamePackID = pack;
            m.initLvl = initLvl;
            // Exactly one of the three flags is true in each call made by Build.
            m.futbol = futbol; m.cocina = cocina; m.hack = hack;
        });
        for (int i = 0; i < 3; i++)
            Go("Fase " + (i + 1), go).Add<MiniGameFase>(f => { f.unlockAt = unlockAt[i]; f.unlockAtCommon = initLvl + i <= 3 ? 0 : unlockAt[i] / 2; });
    }

    static void Hud(UiController ui, GameObject city, GameObject ray, GameObject cam)
    {
        ui.RayCast = ray;
        ui.RTS_Camera = cam;
        ui.CityController = city;
        // Three sprites per star kind.
        ui.futbolSpr = Sprs("estrella futbol ", 3);
        ui.cocinaSpr = Sprs("estrella cuina ", 3);
        ui.hackingSpr = Sprs("estrella hacking ", 3);

        var canvas = Canvas();
        var hud = Ui("HUD", canvas);
        ui.txt_nivelCiudad = Text("Nivell Ciutat", hud);
        ui.txt_futbolEstrellas = Text("Estrelles Futbol", hud);
        ui.txt_cocinaEstrellas = Text("Estrelles Cuina", hud);
        ui.txt_hackEstrellas = Text("Estrelles Hacking", hud);
        ui.txt_ladrillos = Text("Maons", hud);
        ui.txt_poblacion = Text("Poblacio", hud);

        ui.fondo = Image("Fons", canvas, "fons").gameObject.Off();

        var edf = Ui("Quadre Edifici", canvas).Off();
        ui.cuadroEdificio = edf;
        ui.txt_nombreEdf = Text("Nom", edf);
        ui.txt_fasesEdf = Text("Fases", edf);
        ui.txt_popReqEdf = Text("Poblacio Requerida", edf);
        ui.txt_costeEdf = Text("Cost", edf);
        ui.img_estadoEdf = Image("Seguent Fase", edf);
        ui.btn_construirEdf = Button("Construir", edf, "Construir");
        ui.btn_resetEdf = Button("Reiniciar", edf, "Reiniciar");
        ui.btn_alltEdf = Button("Construir Tot", edf, "Construir tot");
        ui.btn_cerrarEdf = Button("Tancar", edf, "X");

        // Five mini-game panels; only "Quadre MiniJoc 11" gets the football menu added by
        // FutbolScene.Menu.
        ui.cuadroMiniJuego = MiniGamePanel("Quadre MiniJoc", canvas);
        ui.cuadroMiniJuego2 = MiniGamePanel("Quadre MiniJoc 2", canvas);
        ui.cuadroMiniJuego3 = MiniGamePanel("Quadre MiniJoc 3", canvas);
        ui.cuadroMiniJuego4 = MiniGamePanel("Quadre MiniJoc 4", canvas);
        ui.cuadroMiniJuego11 = MiniGamePanel("Quadre MiniJoc 11", canvas);
        FutbolScene.Menu(ui.cuadroMiniJuego11);

        var menu = Ui("Menu", canvas);
        ui.ini_btn = Button("Menu Inici", menu);
        Image("Icona", ui.ini_btn.transform, "menu");
        Image("Fletxa", ui.ini_btn.transform, "fletxa");
        // The menu buttons store x positions from 100 to 500, in steps of 100, in
        // UIButton.position_x.
        ui.house_btn = MenuButton("Cases", menu, 100);
        ui.buildings_btn = MenuButton("Edificis", menu, 200);
        ui.work_btn = MenuButton("Treball", menu, 300);
        ui.tuto_btn = MenuButton("Tutorial", menu, 400);
        ui.log_btn = MenuButton("Registre", menu, 500);

        var full = Ui("Pantalla Completa", canvas).Add<FullScreen>();
        full.enterFullscreenBtn = Button("Entrar", full.gameObject, "Pantalla completa").gameObject;
        full.exitFullscreenBtn = Button("Sortir", full.gameObject, "Sortir de pantalla completa").gameObject.Off();
        full.fullscreenNotSupportedText = Text("No Suportada", full.gameObject, "Pantalla completa no disponible").gameObject.Off();
        // The enter and exit buttons are reached through their Button component to call the
        // FullScreen methods.
        full.enterFullscreenBtn.GetComponent<Button>().onClick.AddListener(full.enterfullscreen);
        full.exitFullscreenBtn.GetComponent<Button>().onClick.AddListener(full.exitfullscreen);
    }

    static Button MenuButton(string name, GameObject menu, int x)
    {
        var b = Button(name, menu, name);
        b.gameObject.Add<UIButton>().position_x = x;
        return b;
    }

    static GameObject MiniGamePanel(string name, GameObject canvas)
    {
        var go = Ui(name, canvas).Off();
        var p = go.Add<MiniGamePanel>();
        p.btn_cerrar = Button("Tancar", go, "X");
        p.buildingName = Text("Nom", go);
        p.img_edificioMG = Image("Edifici", go);
        p.unlockedBlock2 = BlockLocker("Bloqueig 2", go);
        p.unlockedBlock3 = BlockLocker("Bloqueig 3", go);
        p.unlockedBlockFinal = BlockLocker("Bloqueig Final", go);
        for (int i = 1; i <= 3; i++)
        {
            // Each panel gets three level texts and three phases; each phase has a lock image and
            // an unlocked group with three stars and a "Jugar" button.
            p.lvlList.Add(Text("Nivell " + i, go));
            var fase = Ui("Fase " + i, go);
            var f = fase.Add<MiniGameFasePanel>();
            f.unlockAtTMP = Text("Desbloqueig", fase);
            f.unlockAtImage = Image("Icona Desbloqueig", fase);
            f.locked = Image("Bloquejada", fase, "cadenat").gameObject;
            f.unlocked = Ui("Desbloquejada", fase);
            for (int s = 1; s <= 3; s++) f.stars.Add(Image("Estrella " + s, f.unlocked));
            f.btn_fase = Button("Jugar", f.unlocked, "Jugar");
            p.listFases.Add(fase);
        }
        return go;
    }

    static GameObject BlockLocker(string name, GameObject panel)
    {
        var go = Ui(name, panel).Off();
        var b = go.Add<BlockLocker>();
        // One text and one icon per area, added in the same order, so index 0, 1 and 2 of
        // unlockAtType and imageTypes mean Futbol, Cuina and Hacking in both lists.
        foreach (var area in new[] { "Futbol", "Cuina", "Hacking" })
        {
            b.unlockAtType.Add(Text("Estrelles " + area, go));
            b.imageTypes.Add(Image("Icona " + area, go));
        }
        return go;
    }
}
