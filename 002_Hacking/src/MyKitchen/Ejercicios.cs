using System.Collections.Generic;
using UnityEngine;

namespace MyKitchen {
    /// <summary>
    /// Data and configuration of mathematical exercises
    /// </summary>
    public static class Ejercicios {

        [Header ("Common")]
        public static string title;

        [Header ("Type 1")]
        public static string enunciadoType1;
        public static HashSet<KeyValuePair<string, bool>> opcionesType1;
        public static HashSet<KeyValuePair<string, bool>> opcionesCorrectasType1;

        [Header ("Type 2")]
        public static List<string> opcionesType2;
        public static string fraseType2;
        public static HashSet<KeyValuePair<string, string>> palabrasType2;

        [Header ("Type 3")]
        public static List<string> opcionesType3;
        public static List<string> correctasType3;

        /// <summary>
        /// Called when the exercise type 1 is shown
        /// </summary>
        public static void SetType1Used () { }

        public static void SetType2Used () { }

        /// <summary>
        /// Load all the data for the type 1 exercises
        /// </summary>
        public static void LoadTipo1 (bool isFirstTime) { }

        /// <summary>
        /// Load all the data for the type 2 exercises
        /// </summary>
        public static void LoadTipo2 () { }

        /// <summary>
        /// Load all the data for the type 3 exercises
        /// </summary>
        public static void LoadTipo3 () { }
    }
}
