using UnityEngine;
using Xunit;

public class EffectsTests
{
    [Fact]
    public void FullScreenButtonsChangeTheScreenMode()
    {
        Support.ToMap("Pau");

        Player.Press(Support.Find("Pantalla Completa/Entrar"));
        Assert.True(Screen.fullScreen);
        Assert.True(Support.Find("Pantalla Completa/Sortir").activeSelf);
        Assert.False(Support.Find("Pantalla Completa/Entrar").activeSelf);
        Assert.False(Support.Find("Pantalla Completa/No Suportada").activeSelf);

        Player.Press(Support.Find("Pantalla Completa/Sortir"));
        Assert.False(Screen.fullScreen);
        Assert.True(Support.Find("Pantalla Completa/Entrar").activeSelf);
    }

    [Fact]
    public void TextBoxTakesTheSizeOfItsText()
    {
        Support.ToMap("Marta");

        var box = (RectTransform)Support.Find("Caixa Professor").transform;
        Assert.Equal(new Vector2(16 * 18, 36 * 1.2f), box.sizeDelta);
    }
}
