/*
 * Keeps every panel's scores in static fields shared across the scene. It turns them into totals,
 * which are sent through StageValues only when GameController reports the API as connected.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Hacking
{
    public class Puntuacion : MonoBehaviour
    {
        public static float pn1Game;
        public static float pn1Exer;
        public static float pn2Game;
        public static float pn2Exer;
        public static float pn3Game;
        public static float pn3Exer;
        public static float pn5Game;
        public static float pn5Exer;
        public static float superGame;
        public static float superExer;

        public static float totalGame;
        public static float totalExer;

        public static void SetTotalGame()
        {
            // The enabled-panel count from Exercises divides the sums: four exercise scores of 100
            // with 4 panels give 400 * 3 / 4 / 100 = 3, and four game scores of 100 give 100.
            float nota = FindObjectOfType<Exercises>().minigamesCount;

            totalGame = (pn1Game + pn2Game + pn3Game + pn5Game)/nota;
            totalExer = (pn1Exer + pn2Exer + pn3Exer + pn5Exer)*3/nota/100;
            InsertPoints(nota);
        }

        private static void InsertPoints(float nota)
        {
            Debug.Log($"totalExer: {totalExer} || totalGame: {totalGame}");
            if (GameController.IsApiConnected())
            {
                Debug.Log("Hacking saved");
                // Casting to int drops the fraction, so 2.9 is saved as 2.
                StageValues.SetScore((int)totalExer, (int)totalGame);              
            }
        }
        public void SetStars(int _stars)
        {
            if (GameController.IsApiConnected())
            {
                Debug.Log("Hacking saved");
                StageValues.SetScore(_stars, 0);
                ScenesController.ReturnToMain();
            }
        }
        

    }
    
}
