/*
 * Boots the game from its start scene and checks that a few runs of engine time carry it into the
 * map scene with its scene and city controllers active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
    [Fact]
    public void StartReachesTheMapWithItsControllers()
    {
        Scenes.Boot();
        Assert.Equal("Start Scene", SceneManager.GetActiveScene().name);

        Engine.Run(3);

        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
        Assert.True(Object.FindObjectOfType<ScenesController>().isActiveAndEnabled);
        Assert.True(Object.FindObjectOfType<CityController>().isActiveAndEnabled);
    }
}
