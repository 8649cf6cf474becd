/*
 * Static float scores kept in Game and Exer pairs for panels 1, 2, 3 and 5, the super panel and a
 * total. Being static, they are shared by every instance and outlive scene loads; SetStars, unlike
 * SetTotalGame, needs an instance.
 */
using UnityEngine;
using Hacking;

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

        }

        public void SetStars(int _stars)
        {

        }
    }
}
