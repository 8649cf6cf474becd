using UnityEngine;

namespace MyKitchen {
    public class ConfigLoader : MonoBehaviour {
        public static int levelLoaded = 0;

        /// <summary>
        /// Load the config for the level loaded.
        /// </summary>
        /// <param name="_levelLoaded">Number of the level loaded</param>
        public static void LoadConfig (int _levelLoaded) {
            levelLoaded = _levelLoaded;
        }
    }
}
