// "Cocina Scene": the cooking game. The Resources holder with its prefabs (ingredients, finished
// meals, plates), the crates, stoves, boards, dish slots, plate stack, bin, sink and tickets, the
// question panel with the order tab and the shop, the other exercise panels, the wallet, the clock,
// the score and end panels, and the buttons wired as the inspector would. Meals, dishes and
// tickets are UI images with trigger colliders; the canvas is in world space at scale 1.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MyKitchen;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Build;
using Resources = MyKitchen.Resources;

public static class CocinaScene
{
    // The names the order buttons show; a finished meal is called "Menú" and its ingredients.
    static readonly Dictionary<string, string> Names = new Dictionary<string, string>
    {
        ["Bread"] = "Pà", ["Burguer"] = "Hamburguesa", ["Tomato"] = "Tomàquet", ["Cheese"] = "Formatge",
        ["Letuce"] = "Enciam", ["Onion"] = "Ceba", ["Doble"] = "Hamburguesa", ["Sospechosa"] = "sospitosa",
    };
    static readonly string[] Crates = { "Burguer", "Bread", "Tomato", "Cheese" };

    public static void Build()
    {
        Camera();
        EventSystem();
        var canvas = Canvas();
        Holder();

        var gcGo = Go("GameController");
        var bm = gcGo.Add<BurguerMaker>();
        var gc = gcGo.Add<GameController>();
        bm.dragginParent = Ui("Arrossegant", canvas).transform;

        // Question panel: slides in from above; holds the grammar question, the shop and the alert.
        gc.hidePosPregunta = Go("Preguntes amagades", canvas, 0, 12).transform;
        gc.showPosPregunta = Go("Preguntes visibles", canvas).transform;
        var panel = gc.orderPanel = Ui("Panell preguntes", canvas, 0, 12);
        var wallet = gc.wallet = Ui("Moneder", canvas, -6, 4.5f).Add<Wallet>().Fill();
        var ot = gc.orderTab = bm.orderTab = panel.Add<OrderTab>(o => o.wallet = wallet);
        ot.textAnimPositionX = Go("Animacio", panel, -2).transform;
        var alert = ot.alertPanel = Ui("Avis", panel).Off();
        ot.alertTMP = Text("Text", alert);
        ot.cancelarBtn = Button("Cancel·lar", alert, "Cancel·lar");
        ot.confirmarBtn = Button("Confirmar", alert, "Confirmar");
        ot.Fill();

        var p1 = gc.pregType1 = Ui("PreguntaType1", panel).Add<PreguntaType1>(p => { p.gameController = gc; p.orderTab = ot; }).Fill();
        for (int i = 1; i <= 7; i++)
        {
            var b = Button("Opcio " + i, p1.gameObject, "", 0, -i);
            Go("Marca", b.gameObject).Add<SpriteRenderer>(r => r.sprite = Spr("marca"));
            p1.buttonOptions1.Add(b);
        }
        for (int i = 1; i <= 4; i++) gc.bonusCheckImgList.Add(Image("Encert " + i, panel, "encert"));
        for (int i = 1; i <= 3; i++) gc.bonusImgList.Add(Image("Bonus " + i, panel, "bonus"));
        gc.checkBtn = Button("Comprovar", panel, "Comprovar"); // left unwired: the options already score the answer
        gc.closeBtn = Wire("Tancar preguntes", panel, gc.CloseAnswers);
        Wire("Recàrrega gratis", panel, gc.CloseOrderGet5);

        var shop = gc.mealsToOrderPanel = Ui("Comanda", panel).Off();
        foreach (var t in Crates.Concat(new[] { "Letuce", "Onion" }))
        {
            var inc = Button("Comprar " + Names[t], shop, "+");
            inc.gameObject.Add<MealOrderButton>(m => { m.typeMeal = Type(t); m.buttonIncrement = inc; m.buttonDecrement = Button("Treure", inc.gameObject, "-"); }).Fill();
        }
        Wire("Confirmar comanda", shop, ot.CloseOrderTab);
        Wire("Preguntes", shop, gc.LoadPreguntaPanel);

        // Kitchen: crates on the left, then stoves, boards, dish slots; tickets at the top.
        var kitchen = Ui("Cuina", canvas);
        for (int i = 0; i < Crates.Length; i++)
        {
            var post = Go("Caixa " + Names[Crates[i]], kitchen, -8, 3 - 1.5f * i);
            post.Add<SpriteRenderer>();
            post.Box();
            post.Add<MealPostDragging>();
            var mp = post.Add<MealPost>(m => m.typeMeal = Type(Crates[i]));
            gc.mealPostsList.Add(mp);
            Set(bm, char.ToLower(Crates[i][0]) + Crates[i].Substring(1) + "PostBtn", mp);
        }
        for (int k = 1; k <= 3; k++)
            Station("Fogó " + k, kitchen, -5.5f, 5 - 2 * k).Add<Fire>(f =>
            {
                f.spriteListCooking = new List<Sprite> { Spr("fogó cru"), Spr("fogó cuit"), Spr("fogó cremat") };
                f.coockedFX = Effects.Burst("coockedFX", f.transform);
                f.thrashFX = Effects.Burst("thrashFX", f.transform);
            }).Fill();
        for (int k = 1; k <= 2; k++)
            Set(bm, "tableCut" + k, Station("Taula " + k, kitchen, -3, 3.5f - 3 * k).Add<TableCut>(c =>
            {
                c.tomatoStatusSprite = Cut("Tomato"); c.cheeseStatusSprite = Cut("Cheese");
                c.letuceStatusSprite = Cut("Letuce"); c.onionStatusSprite = Cut("Onion");
                c.puffFX = Effects.Puff("puffFX", c.transform);
            }).Fill());
        for (int k = 1; k <= 3; k++)
            Set(bm, k == 1 ? "dish" : "dish" + k, Station("Plat " + k, kitchen, 0, 4.5f - 2 * k).Add<Dish>(d =>
            {
                d.puffFX = Effects.Puff("puffFX", d.transform);
                d.shineFX = Effects.Shine("shineFX", d.transform);
            }).Fill());
        bm.trashCube = Station("Paperera", kitchen, 3, -3.5f).Add<TrashCube>(t => t.puffFX = Effects.Puff("puffFX", t.transform)).Fill();

        var plates = Go("Plats nets", kitchen, 0, -3.8f);
        plates.Box();
        plates.Add<DishCleanDragging>();
        bm.dishesCleanPost = plates.Add<DishesCleanPost>(p => p.sprites = Sprs("plats nets ", 5)).Fill();
        var sink = Go("Pica", kitchen, 6, -3.5f);
        sink.Box();
        var washing = sink.Add<WasherDragging>(w => w.bubblesFX = Effects.Bubbles("bubblesFX", sink.transform, 1.2f, 1.2f)).Fill();
        washing.circleProgress.fillAmount = 0;
        bm.washer = sink.Add<Washer>(w => { w.sprites = Sprs("plats bruts ", 5); w.puffFX = Effects.Puff("puffFX", sink.transform); }).Fill();
        Go("Aigua", sink).Box(1.2f, 1.2f, true).gameObject.Add<WasherZone>(z => z.washerDragging = washing);

        // Score panel (slides in from the right), tickets and the tick/cross over a served ticket.
        gc.HidePuntiationPos = Go("Puntuacio amagada", canvas, 12).transform;
        gc.ShowPuntiationPos = Go("Puntuacio visible", canvas, 6).transform;
        var score = gc.puntuations = Ui("Puntuacio", canvas, 12).Add<Puntuations>(p => p.imageTrigger = Go("Tancar", canvas)).Fill();
        var check = Go("Comprovacio", kitchen);
        check.Add<SpriteRenderer>();
        var tc = gc.ticketController = Go("Tiquets", kitchen).Add<TicketController>(t =>
        {
            t.gameController = gc; t.puntuations = score; t.checkTicketAnim = check.Add<CheckTicketAnim>().Fill();
            t.disablePositionTicket = Go("Fora", kitchen, 0, 8).transform;
            t.enablePositionTicket = Go("Dins", kitchen, 0, 3.8f).transform;
        });
        for (int k = 1; k <= 3; k++)
        {
            var ticket = Image("Tiquet " + k, kitchen, "tiquet", 0.3f + 2.2f * k, 8).gameObject;
            ticket.Box(1.5f, 1.5f, true);
            tc.ticketsList.Add(ticket.Add<Ticket>().Fill());
        }

        // The kitchen's buttons, the round's end panel and the other exercise types.
        gc.openOrderBtn = Wire("Obrir preguntes", kitchen, () => gc.OpenOrder());
        Wire("Mostrar puntuació", kitchen, gc.ShowPuntuation);
        Wire("Amagar puntuació", kitchen, gc.HidePuntuation);
        gc.endPosition = Go("Final", canvas).transform;
        var end = gc.endGamePanel = Ui("Fi de partida", canvas, 0, -8).Off();
        end.transform.localScale = Vector3.zero;
        Text("Titol", end, "Fi de la partida");
        gc.restartBtn = Wire("Reiniciar", end, gc.RestartGame);
        gc.mainMenuBtn = Wire("Inici", end, gc.ReturnToMenu);
        gc.Fill();
        OtherExercises(canvas);
    }

    /// <summary>The Resources holder: ingredient, finished-meal and plate prefabs, and the crate art.</summary>
    static void Holder()
    {
        var res = Go("Resources").Add<Resources>();
        foreach (var t in Names.Keys.Take(6))
        {
            bool cook = t == "Bread" || t == "Burguer";
            var m = Meal(Names[t], Spr(Names[t] + (cook ? " cru" : " sencer")), 0.15f);
            m.type = Type(t); m.canBeCooked = cook; m.canBeCutted = !cook;
            m.crudeImg = m.image.sprite; m.cookedImg = Spr(Names[t] + (cook ? " cuit" : " tallat")); m.trashImg = Spr(Names[t] + " cremat");
            Set(res, "public" + t, m.gameObject);
            if (!cook) Set(res, "public" + t + "Sliced", Meal(Names[t] + " tallat", m.cookedImg, 0.15f).gameObject);
        }
        foreach (var f in typeof(Resources).GetFields().Where(f => f.Name.StartsWith("public")))
        {
            string n = f.Name.Substring(6);
            if (n.EndsWith("Ended"))
            {
                n = "Menú " + string.Join(" ", Regex.Matches(n.Substring(0, n.Length - 5), "[A-Z][a-z]+").Select(w => Names[w.Value]));
                f.SetValue(res, Meal(n, Spr(n), 4).gameObject);
            }
            else if (n.StartsWith("Crate")) f.SetValue(res, Sprs(n + " ", 5));
        }
        res.publicDishClean = Plate("Plat net", 0, 0).Add<DishClean>().gameObject;
        res.publicDishDirty = Plate("Plat brut", 6, -3.5f).Add<DishDirty>().gameObject;
    }

    static void OtherExercises(GameObject canvas)
    {
        var p2 = Ui("PreguntaType2", canvas, -20).Add<PreguntaType2>().Fill();
        Wire("Carregar", p2.gameObject, p2.LoadData);
        for (int i = 1; i <= 4; i++) p2.optionsTMPs.Add(Text("Opcio " + i, p2.gameObject));
        for (int i = 1; i <= 10; i++)
        {
            var row = Text("Paraula " + i, p2.gameObject);
            for (int k = 1; k <= 4; k++) Go("Marca", Button("Casella " + k, row.transform).gameObject).Add<SpriteRenderer>();
            p2.textPreguntasTMPs.Add(row);
        }
        var p3 = Ui("PreguntaType3", canvas, -40).Add<PreguntaType3>().Fill();
        Wire("Carregar", p3.gameObject, p3.LoadData);
        for (int i = 1; i <= 12; i++) p3.buttonOptions.Add(Button("Opcio " + i, p3.gameObject, ""));
        p3.clearBtn = Wire("Esborrar", p3.gameObject, p3.ClearText);
        p3.checkBtn = Wire("Comprovar", p3.gameObject, p3.CheckButonAction);
    }

    static MealStatus.TypeMeal Type(string t) => Enum.Parse<MealStatus.TypeMeal>(t);

    static List<Sprite> Cut(string t) => new List<Sprite> { Spr(Names[t] + " sencer"), Spr(Names[t] + " tallat") };

    /// <summary>A draggable meal prefab: its image, MealStatus and DragControl, with a trigger box.</summary>
    static MealStatus Meal(string name, Sprite sprite, float size)
    {
        var go = Ui(name, (Transform)null);
        var img = go.Add<Image>(i => i.sprite = sprite);
        go.Box(size, size, true);
        go.Add<DragControl>();
        return Prefab(go).Add<MealStatus>(m => m.image = img);
    }

    static GameObject Plate(string name, float x, float y)
    {
        var go = Ui(name, (Transform)null, x, y);
        go.Add<Image>(i => i.sprite = Spr(name));
        go.Box(0.2f, 0.2f, true);
        return Prefab(go);
    }

    /// <summary>A kitchen station: an image with a trigger box where meals are dropped.</summary>
    static GameObject Station(string name, GameObject parent, float x, float y)
    {
        var go = Image(name, parent, null, x, y).gameObject;
        go.Box(1.2f, 1.2f, true);
        return go;
    }

    static Button Wire(string name, GameObject parent, UnityAction action)
    {
        var b = Button(name, parent, name);
        b.onClick.AddListener(action);
        return b;
    }

    /// <summary>
    /// Gives each unset text, image, sprite renderer, sprite and effect field of a script a child
    /// object (or placeholder sprite) named after the field, as the inspector would; effects start
    /// hidden.
    /// </summary>
    static T Fill<T>(this T c) where T : Component
    {
        for (var k = c.GetType(); k != typeof(MonoBehaviour); k = k.BaseType)
            foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) || f.GetValue(c) is UnityEngine.Object o && o) continue;
                var t = f.FieldType;
                if (t == typeof(TextMeshProUGUI)) f.SetValue(c, Text(f.Name, c.transform));
                else if (t == typeof(Image)) f.SetValue(c, Image(f.Name, c.transform));
                else if (t == typeof(SpriteRenderer)) f.SetValue(c, Go(f.Name, c.transform).Add<SpriteRenderer>());
                else if (t == typeof(Sprite)) f.SetValue(c, Spr(f.Name));
                else if (t == typeof(GameObject)) f.SetValue(c, Go(f.Name, c.transform).Off());
            }
        return c;
    }
}
