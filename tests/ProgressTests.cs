using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void MapShowsTheSavedProgressOfTheStudent()
    {
        Support.ToMap("Anna");

        Assert.Equal("Anna", ApiController.GetUserName());
        Assert.Equal("120", Support.Text("HUD/Maons"));
        Assert.Equal("20", Support.Text("HUD/Poblacio"));
        Assert.Equal("3", Support.Text("HUD/Estrelles Futbol"));
        Assert.Equal("3", Support.Text("HUD/Estrelles Cuina"));
        Assert.Equal("1", Support.Text("HUD/Estrelles Hacking"));
        Assert.Equal("2", Support.Text("HUD/Nivell Ciutat"));
        // The building's state is compared after adding one, so the expected 3 means actualState
        // is 2.
        Assert.Equal(3, Support.Find("Apartaments").GetComponent<Building>().actualState + 1);
        Assert.Equal(new[] { 2, 1, 0 }, Support.Find("Futbol").GetComponent<MiniGame>().estrellasLista);
    }

    [Fact]
    public void NewStudentGetsTheStartingProgress()
    {
        Support.ToMap("Pau");

        Assert.Equal("0", Support.Text("HUD/Maons"));
        Assert.Equal(1, Support.Find("Ajuntament").GetComponent<Building>().actualState);
        Assert.Equal(0, Support.Find("Casa").GetComponent<Building>().actualState);
        Assert.All(Object.FindObjectsOfType<MiniGame>(), m => Assert.Equal(0, m.totalActualStars));
    }

    [Fact]
    public void SavedProgressIsThereWhenTheGameStartsAgain()
    {
        Support.ToMap("Pau");
        StateProgress.actualProgression.ladrillos = 75;
        StateProgress.actualProgression.futbol = "300";
        // Uploads the changed values, and the two seconds of engine time give the request room to
        // reach the server before the game boots again.
        ApiController.Instance.PutData(true);
        Engine.Run(2);

        // With no user given, the server started for Pau above stays up, so this boot reads back
        // what was just uploaded.
        Support.ToMap();

        Assert.Equal("75", Support.Text("HUD/Maons"));
        Assert.Equal("3", Support.Text("HUD/Estrelles Futbol"));
    }

    [Fact]
    public void ExportedProgressIsReadByEveryReader()
    {
        // Starts from the progression that ImportProgression returns for no log, then sets the
        // fields that the readers below are checked against.
        var p = Progression.ImportProgression(null);
        p.nivelCiudad = 4; p.futbolEstrellas = 5; p.cocinaEstrellas = 12; p.hackEstrellas = 7; p.ladrillos = 33;
        p.cocina2 = "321";
        string log = p.ExportProgression();
        var reader = new UserActivity();

        Assert.True(reader.ValidateLogUnity(log));
        Assert.Equal("4", reader.GetLevelCity(log));
        Assert.Equal("5", reader.GetFutbolStars(log));
        Assert.Equal("12", reader.GetCocinaStars(log));
        Assert.Equal("7", reader.GetHackingStars(log));
        var back = Progression.ImportProgression(log);
        Assert.Equal(33, back.ladrillos);
        Assert.Equal("321", back.cocina2);
        Assert.Equal(p.cadenaDatosEfidicios, back.cadenaDatosEfidicios);
        Assert.Equal(p.buildings.Select(b => b.state), back.buildings.Select(b => b.state));
    }
}
