/*
 * Static helpers to build a connection URL and to convert a string to a list of digits and back.
 * Progression relies on StringADigitos to read its building matrix and star strings.
 */
namespace MyTools
{
    using System.Collections.Generic;
    using UnityEngine;

    public static class Tools
    {
        public static string GenerateConnectionURL(string URL)
        {
            return "";
        }

        /// <summary>
        /// Progression counts entries above zero from this list and tallies values 0 to 3 per
        /// phase.
        /// </summary>
        public static List<int> StringADigitos(string cadena)
        {
            return null;
        }

        public static string DigitosAString(List<int> lista)
        {
            return "";
        }
    }
}
