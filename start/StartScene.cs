// The first scene (build index 0): StartGame switches on the scenes and city controllers and
// goes to the map through the football transition.
using UnityEngine;
using static Build;

public static class StartScene
{
    public static void Build()
    {
        Camera();
        EventSystem();
        var scenes = Go("ScenesController").Off();
        scenes.Add<ScenesController>();
        var city = Go("CityController").Off();
        var transition = Go("Transition");
        transition.Add<SpriteRenderer>().sprite = Spr("transition");
        transition.transform.localScale = Vector3.zero;
        var start = Go("StartGame").Add<StartGame>();
        start.scenesController = scenes;
        start.cityController = city;
        start.transition = transition.Add<Futbol.Transition>();
    }
}
