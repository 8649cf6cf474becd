/*
 * Drives the city map as a player would: each test enters the map for a named user, clicks
 * buildings, presses panel buttons, advances engine time, then reads HUD texts, component state
 * and lines posted to the server. Together they cover camera movement, building and refunding with
 * bricks, the sliding menu and its outlines, mini-game panels, and launching a game and bringing
 * its result home. One test runs the whole game as a child process instead, to see the tutorial
 * page it opens.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CityTests
{
    /// <summary>
    /// Reads the Building component of the named map object so asserts can check its stage
    /// directly.
    /// </summary>
    static Building B(string name) => Support.Find(name).GetComponent<Building>();

    [Fact]
    public void CameraPansZoomsAndDragsWithinLimitsAndStaysStillUnderAPanel()
    {
        Support.ToMap("Pau");
        var cam = Camera.main;

        // Holding the horizontal axis at 1 pans right; one run moves x to about 20.
        Input.SetAxis("Horizontal", 1);
        Engine.Run(1);
        Assert.InRange(cam.transform.position.x, 19f, 21f);
        // Five more runs at that pace would carry x far past 50, so the exact 50 shows the camera
        // held at its right limit.
        Engine.Run(5);
        Assert.Equal(50f, cam.transform.position.x, 2);
        Input.SetAxis("Horizontal", 0);

        // One frame of scroll 5 gives an orthographic size of exactly 20; the axis is reset at
        // once so later frames don't keep zooming.
        Input.SetAxis("Mouse ScrollWheel", 5);
        Engine.Frame();
        Input.SetAxis("Mouse ScrollWheel", 0);
        Assert.Equal(20f, cam.orthographicSize);

        // A right-button drag of 100 pixels to the right moves the camera the other way, from 50
        // to between 46 and 46.6.
        Input.mousePosition = new Vector3(960, 540, 0);
        Input.SetMouseButton(1, true);
        Engine.Frame();
        Input.mousePosition = new Vector3(1060, 540, 0);
        Engine.Frame();
        Input.SetMouseButton(1, false);
        Assert.InRange(cam.transform.position.x, 46f, 46.6f);

        // After the zoom out, one frame settles the position and the next must leave it unchanged,
        // so nothing drifts once zooming stops.
        Input.SetAxis("Mouse ScrollWheel", -10);
        Engine.Frame();
        Input.SetAxis("Mouse ScrollWheel", 0);
        Engine.Frame();
        var zoomedOut = cam.transform.position;
        Engine.Frame();
        Assert.Equal(zoomedOut, cam.transform.position);

        // With the building panel open from the click on Casa, vertical input must not move the
        // camera.
        Player.Click(Support.Find("Casa"));
        var before = cam.transform.position;
        Input.SetAxis("Vertical", 1);
        Engine.Run(1);
        Input.SetAxis("Vertical", 0);
        Assert.Equal(before, cam.transform.position);
    }

    [Fact]
    public void BuildingIsBuiltWithEnoughBricksRefusedWithoutAndSaved()
    {
        Support.ToMap("Anna");

        // Before building, the panel shows phases 3/4 and a cost of 50.
        Player.Click(Support.Find("Apartaments"));
        Assert.True(Support.Find("Quadre Edifici").activeSelf);
        Assert.Equal("3/4", Support.Text("Quadre Edifici/Fases"));
        Assert.Equal("50", Support.Text("Quadre Edifici/Cost"));
        // The build costs 50 bricks: the HUD reads 70 afterwards, so Anna starts with 120. The
        // panel closes, the stage becomes 3, population reads 60 and the new brick count goes out
        // with the progress line.
        Player.Press(Support.Find("Quadre Edifici/Construir"));
        Engine.Run(2);

        Assert.False(Support.Find("Quadre Edifici").activeSelf);
        Assert.Equal(3, B("Apartaments").actualState);
        Assert.Equal("70", Support.Text("HUD/Maons"));
        Assert.Equal("60", Support.Text("HUD/Poblacio"));
        Assert.Contains(Support.ServerLog, l => l.StartsWith("progress of Anna") && l.Contains("\"bn\":70") && l.Contains("\"matrix\":\"1223000\""));

        // Edifici Residencial then costs 60, leaving 10; its next stage costs 90, so Construir is
        // not interactable and the stage stays at 1.
        Player.Click(Support.Find("Edifici Residencial"));
        Player.Press(Support.Find("Quadre Edifici/Construir"));
        Assert.Equal("10", Support.Text("HUD/Maons"));
        Player.Click(Support.Find("Edifici Residencial"));
        Assert.Equal("90", Support.Text("Quadre Edifici/Cost"));
        Assert.False(Support.Find("Quadre Edifici/Construir").GetComponent<Button>().interactable);
        Player.Press(Support.Find("Quadre Edifici/Tancar"));
        Assert.False(Support.Find("Quadre Edifici").activeSelf);
        Assert.Equal(1, B("Edifici Residencial").actualState);
    }

    [Fact]
    public void ResetRefundsAndBuildAllFinishesTheBuilding()
    {
        // Same user as the build test, so bricks again start at 120.
        Support.ToMap("Anna");

        Player.Click(Support.Find("Apartaments"));
        // Resetting Apartaments to stage 0 refunds 70 bricks, taking 120 to 190.
        Player.Press(Support.Find("Quadre Edifici/Reiniciar"));
        Assert.Equal(0, B("Apartaments").actualState);
        Assert.Equal("190", Support.Text("HUD/Maons"));

        Player.Click(Support.Find("Apartaments"));
        // Building every remaining stage from 0 costs 120, taking 190 back to 70, and reaches the
        // same population as the single build.
        Player.Press(Support.Find("Quadre Edifici/Construir Tot"));
        Assert.True(B("Apartaments").ended);
        Assert.Equal("70", Support.Text("HUD/Maons"));
        Assert.Equal("60", Support.Text("HUD/Poblacio"));
    }

    [Fact]
    public void MenuSlidesItsButtonsAndSwitchesTheOutlines()
    {
        Support.ToMap("Pau");
        var houses = Support.Find("Menu/Cases");

        // The menu button slides the house button to y 0 within one run; pressing it again slides
        // it back to -100.
        Player.Press(Support.Find("Menu Inici"));
        Engine.Run(1);
        Assert.Equal(0f, houses.transform.localPosition.y, 2);

        // A category press gives its buildings that category's outline material and leaves others
        // on Default; pressing the same category again returns its buildings to Default.
        Player.Press(houses);
        Assert.Equal("OutlineBuilding", Support.Find("Casa").GetComponent<SpriteRenderer>().sharedMaterial.name);
        Assert.Equal("Default", Support.Find("Hospital").GetComponent<SpriteRenderer>().sharedMaterial.name);
        Player.Press(Support.Find("Menu/Treball"));
        Assert.Equal("OutlineWork", Support.Find("Futbol").GetComponent<SpriteRenderer>().sharedMaterial.name);
        Player.Press(houses);
        Assert.Equal("Default", Support.Find("Casa").GetComponent<SpriteRenderer>().sharedMaterial.name);

        Player.Press(Support.Find("Menu Inici"));
        Engine.Run(1);
        Assert.Equal(-100f, houses.transform.localPosition.y, 2);
    }

    [Fact]
    public void MiniGamePanelShowsItsPhasesStarsAndLocksAndCloses()
    {
        Support.ToMap("Anna");

        // Futbol opens panel 11 with its name, level label, the star sprites of phase 1 in order,
        // phase 2 unlocked and phase 3 locked.
        Player.Click(Support.Find("Futbol"));
        var panel = Support.Find("Quadre MiniJoc 11");
        Assert.True(panel.activeSelf);
        Assert.Equal("Estadi", Support.Text("Quadre MiniJoc 11/Nom"));
        Assert.Equal("Nivell 2", Support.Text("Quadre MiniJoc 11/Nivell 2"));
        var stars = Support.Find("Quadre MiniJoc 11/Fase 1").GetComponent<MiniGameFasePanel>().stars.Select(s => s.sprite.name);
        Assert.Equal(new[] { "estrella futbol 2", "estrella futbol 2", "estrella futbol 0" }, stars);
        Assert.True(Support.Find("Quadre MiniJoc 11/Fase 2/Desbloquejada").activeSelf);
        Assert.True(Support.Find("Quadre MiniJoc 11/Fase 3/Bloquejada").activeSelf);

        Player.Press(Support.Find("Quadre MiniJoc 11/Tancar"));
        Assert.False(panel.activeSelf);

        // The kitchen panel shows the text Nivell 4 on its first level object and the lock of its
        // third phase.
        Player.Click(Support.Find("Cuina 2"));
        Assert.True(Support.Find("Quadre MiniJoc 2").activeSelf);
        Assert.Equal("Nivell 4", Support.Text("Quadre MiniJoc 2/Nivell 1"));
        Assert.True(Support.Find("Quadre MiniJoc 2/Bloqueig 3").activeSelf);
    }

    [Fact]
    public void PhaseLaunchesItsGameAtItsLevelAndTheResultComesHome()
    {
        Support.ToMap("Pau");

        Player.Click(Support.Find("Futbol"));
        // Playing phase 1 loads the football scene at level 1 with the API connected.
        Player.Press(Support.Find("Quadre MiniJoc 11/Fase 1/Desbloquejada/Jugar"));
        Engine.Run(2);
        Assert.Equal("Futbol Scene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, ScenesController.levelToLoad);
        Assert.True(Futbol.GameController.IsApiConnected());

        // The score is set directly, then the game returns home; the wait lasts until the map is
        // active, progression is loaded and a progress line has been posted, up to 10.
        StageValues.SetScore(2, 40);
        ScenesController.ReturnToMain();
        Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene" && StateProgress.actualProgression != null && Support.ServerLog.Any(l => l.StartsWith("progress")), 10);

        // The result lands on the map: the star list, HUD stars, 40 bricks, a grade line and games
        // entry sent to the server, and the played flag cleared.
        Assert.Equal(new[] { 2, 0, 0 }, Support.Find("Futbol").GetComponent<MiniGame>().estrellasLista);
        Assert.Equal("2", Support.Text("HUD/Estrelles Futbol"));
        Assert.Equal("40", Support.Text("HUD/Maons"));
        Assert.Contains(Support.ServerLog, l => l.StartsWith("grade of Pau: 0.6666") && l.EndsWith("(state 2)"));
        Assert.Contains(Support.ServerLog, l => l.Contains("\"games\":[\"200\""));
        Assert.False(StageValues.played_Futbol);
    }

    [Fact]
    public void BuildingBuiltJustBeforeAGameIsLaunchedIsSavedAndBackHome()
    {
        Support.ToMap("Anna");

        // A build followed at once by a game launch: after the round trip through the football
        // scene the stage is still 3 and bricks still 70, as in the plain build test.
        Player.Click(Support.Find("Apartaments"));
        Player.Press(Support.Find("Quadre Edifici/Construir"));
        Player.Click(Support.Find("Futbol"));
        Player.Press(Support.Find("Quadre MiniJoc 11/Fase 1/Desbloquejada/Jugar"));
        Engine.Run(3);
        Assert.Equal("Futbol Scene", SceneManager.GetActiveScene().name);
        ScenesController.ReturnToMain();
        Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene", 10);
        Engine.Run(2);

        Assert.Equal(3, B("Apartaments").actualState);
        Assert.Equal("70", Support.Text("HUD/Maons"));
    }

    [Fact]
    public void TutorialButtonOpensThePageOfTheActivityState()
    {
        // Runs the real game as a child process driven by commands typed on its standard input.
        Support.Server("Jordi");
        // Climbs up from the test output folder until it reaches the folder holding the xdg-open
        // stub.
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "stubs/open/xdg-open"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Start.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
        // With the stub folder first in PATH, the game's page opening runs the stub, which prints
        // the page it was given.
        start.Environment["PATH"] = Path.Combine(root, "stubs/open") + ":" + Environment.GetEnvironmentVariable("PATH");

        using var game = Process.Start(start);
        // Waits, opens the menu, waits, presses Tutorial and quits; closing the input marks its
        // end.
        game.StandardInput.Write("wait 3\npress Menu Inici\nwait 1\npress Menu/Tutorial\nquit\n");
        game.StandardInput.Close();
        // Output is read to its end before waiting for exit, so a full output pipe can't hold the
        // process.
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();

        // The page printed is the tutorial page for the user's activity state.
        Assert.Contains("xdg-open: https://tutorial.example/state-1", output);
    }
}
