using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

[System.Serializable]
public class Progression
{
    /// <summary>
    /// The progress as the saved log (logUnity): the keys that UserActivity.ValidateLogUnity asks
    /// for, with the city level and the football, cooking and hacking stars after the 8th, 14th,
    /// 20th and 26th ':', where GetLevelCity and the Get*Stars read them. "games" holds the stars
    /// of each mini-game phase; tgs, fgs, cgs and hgs count the phases with 0 to 3 stars.
    /// </summary>
    public string ExportProgression()
    {
        string[] games = { futbol, cocina0, cocina1, cocina2, cocina3, cocina4, cocina5, hacking0, hacking1, hacking2, hacking3 };

        JObject log = new JObject
        {
            ["id"] = ApiController.dataApi.student?.studentId ?? 0,
            ["active"] = true,
            ["bn"] = ladrillos,
            ["po"] = poblacion,
            ["bp"] = MyTools.Tools.StringADigitos(cadenaDatosEfidicios).Count(s => s > 0),
            ["matrix"] = cadenaDatosEfidicios,
            ["games"] = new JArray(games),
            ["cl"] = nivelCiudad,
            ["tgs"] = CountStars(games),
            ["fs"] = futbolEstrellas,
            ["fgs"] = CountStars(games.Take(1)),
            ["cs"] = cocinaEstrellas,
            ["cgs"] = CountStars(games.Skip(1).Take(6)),
            ["hs"] = hackEstrellas,
            ["hgs"] = CountStars(games.Skip(7))
        };
        return log.ToString(Formatting.None);
    }

    static JObject CountStars(IEnumerable<string> games)
    {
        List<int> fases = MyTools.Tools.StringADigitos(string.Concat(games));
        JObject count = new JObject();
        for (int i = 0; i <= 3; i++)
        {
            count[i.ToString()] = fases.Count(f => f == i);
        }
        return count;
    }

    /// <summary>
    /// Reads back what ExportProgression wrote. A log that is missing or not valid gives the
    /// starting progress of a player with no saved game.
    /// </summary>
    public static Progression ImportProgression(string logUnity)
    {
        JObject log = !string.IsNullOrEmpty(logUnity) && new UserActivity().ValidateLogUnity(logUnity) ? JObject.Parse(logUnity) : new JObject();
        string[] games = log["games"]?.ToObject<string[]>() ?? Enumerable.Repeat("000", 11).ToArray();

        Progression p = new Progression
        {
            ladrillos = (int?)log["bn"] ?? 0,
            poblacion = (int?)log["po"] ?? 0,
            nivelCiudad = (int?)log["cl"] ?? 0,
            // Progreso inicial de un jugador sin partida guardada
            cadenaDatosEfidicios = (string)log["matrix"] ?? "100000000003500000031016300100000000",
            futbol = games[0],
            cocina0 = games[1],
            cocina1 = games[2],
            cocina2 = games[3],
            cocina3 = games[4],
            cocina4 = games[5],
            cocina5 = games[6],
            hacking0 = games[7],
            hacking1 = games[8],
            hacking2 = games[9],
            hacking3 = games[10],
            miniGames = new List<MiniGamesObj>()
        };
        p.buildings = MyTools.Tools.StringADigitos(p.cadenaDatosEfidicios).Select(s => new BuildingObj { state = s }).ToList();
        return p;
    }

    [Header("Datos Progreso")] public int cocinaEstrellas = 0;
    public int hackEstrellas = 0;
    public int futbolEstrellas = 0;

    //ECONOMIC VARIABLES
    public int ladrillos = 0;

    public int poblacion = 0;

    public int nivelCiudad = 0;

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
