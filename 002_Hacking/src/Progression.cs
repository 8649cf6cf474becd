using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Progression
{
    public string ExportProgression()
    {
        return "";
    }

    [Header("Datos Progreso")] public int cocinaEstrellas = 0;
    public int hackEstrellas = 0;
    public int futbolEstrellas = 0;

    //ECONOMIC VARIABLES
    public int ladrillos = 0;

    public int poblacion = 0;

    public string futbol = null;
    public string cocina0 = null;
    public string cocina1 = null;
    public string cocina2 = null;
    public string cocina3 = null;
    public string cocina4 = null;
    public string cocina5 = null;
    public string hacking0 = null;
    public string hacking1 = null;
    public string hacking2 = null;
    public string hacking3 = null;

    [Space(5)]
    [Header("Listas")]
    //LISTAS DE BUILDINGS
    public List<BuildingObj> buildings;

    public List<MiniGamesObj> miniGames;

    public string cadenaDatosEfidicios;

    [System.Serializable]
    public class BuildingObj
    {
        public int state = 0; //bloqueado - caido - explorable - 100% - 75% - 50% - 25%
    }

    [System.Serializable]
    public class MiniGamesObj
    {
        public string stars;
    };
}
