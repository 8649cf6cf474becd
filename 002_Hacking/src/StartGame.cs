/*
 * On start, waits one second and turns on the scene and city controllers. It then calls
 * TransitionToGoMainScene, which sets ObjectManager.indexMGDictionary to -1 and loads scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using Futbol;
using UnityEngine;

public class StartGame : MonoBehaviour
{
    public GameObject scenesController, cityController;
    public int buildingCount;
    public int miniGamesCount;
    public Futbol.Transition transition;

    void Start()
    {
        StartCoroutine(StartMap());
    }

    // Inicia el mapa de España cuando empieza el juego
    IEnumerator StartMap()
    {
        // WaitForSeconds uses scaled time, so a lowered or zero Time.timeScale lengthens or stalls
        // this wait.
        yield return new WaitForSeconds(1);
        scenesController.SetActive(true);
        cityController.SetActive(true);
        transition.TransitionToGoMainScene();
        yield return new WaitForEndOfFrame();
    }
}
