using UnityEngine;
using Xunit;

public class TeacherTests
{
    [Fact]
    public void TeacherGetsTheScreensOfHerClassesWithHerName()
    {
        Support.ToMap("Marta");

        Assert.Equal("Marta", ApiController.GetUserName());
        Assert.True(Support.Find("Finestres Progres").activeSelf);
        Assert.Equal("Marta Puig Soler", Support.Text("Caixa Professor/Professor"));
        var items = Support.Find("Classes/Llista").GetComponentsInChildren<ClassItemSelector>();
        Assert.Equal(new[] { "5è A", "5è B" }, System.Array.ConvertAll(items, i => i.classNameTMP.text));
    }

    [Fact]
    public void AClassListsItsStudentsAndAStudentShowsWhatSheSaved()
    {
        Support.ToMap("Marta");

        Player.Press(Support.Find("Classe(Clone)#2"));
        Assert.Equal("5è B", Support.Text("Alumnes/Titol"));
        Assert.Equal(3, Support.Find("Alumnes/Llista").transform.childCount);

        // Each student press refills the same Detalls Alumne panel, so its fields are read again
        // after the next press.
        Player.Press(Support.Find("Alumne(Clone)#1"));
        Assert.Equal("Jordi Casas Ferrer", Support.Text("Detalls Alumne/Nom"));
        Assert.Equal("5è B", Support.Text("Detalls Alumne/Classe"));
        Assert.Equal("9", Support.Text("Detalls Alumne/Estrelles Futbol"));
        Assert.Equal("0", Support.Text("Detalls Alumne/Estrelles Cuina"));
        Assert.Equal("3", Support.Text("Detalls Alumne/Estrelles Hacking"));
        Assert.Equal("1", Support.Text("Detalls Alumne/Nivell Ciutat"));

        Player.Press(Support.Find("Alumne(Clone)#2"));
        Assert.Equal("Núria Roig Camps", Support.Text("Detalls Alumne/Nom"));
        Assert.Equal("5è B", Support.Text("Detalls Alumne/Classe"));
        // For this student the star and city-level fields show a dash instead of a number.
        Assert.Equal(" - ", Support.Text("Detalls Alumne/Estrelles Futbol"));
        Assert.Equal(" - ", Support.Text("Detalls Alumne/Nivell Ciutat"));

        Player.Press(Support.Find("Classe(Clone)#1"));
        // After switching to the other class while the student list is open, one frame is run
        // before the title and the student count are checked.
        Engine.Frame();
        Assert.Equal("5è A", Support.Text("Alumnes/Titol"));
        Assert.Equal(3, Support.Find("Alumnes/Llista").transform.childCount);

        // The windows are closed from the innermost outwards, and each one must end up inactive.
        Player.Press(Support.Find("Detalls Alumne/Tancar"));
        Player.Press(Support.Find("Alumnes/Tancar"));
        Player.Press(Support.Find("Classes/Tancar"));
        Assert.False(Support.Find("Detalls Alumne").activeSelf);
        Assert.False(Support.Find("Alumnes").activeSelf);
        Assert.False(Support.Find("Classes").activeSelf);
    }
}
