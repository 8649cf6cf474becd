/*
 * Keeps the loaded level number in a static field that LoadConfig overwrites.
 */
using UnityEngine;

namespace MyKitchen
{
    public class ConfigLoader : MonoBehaviour
    {
        public static int levelLoaded;

        public static void LoadConfig(int _levelLoaded)
        {
            levelLoaded = _levelLoaded;
        }

    }
}
