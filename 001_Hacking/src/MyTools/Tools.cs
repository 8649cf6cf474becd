using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

namespace MyTools
{
    public static class Tools
    {
        /// <summary>
        /// Funcion que transforma la URL externa en la del servido de Repositorio de las plataformas
        /// </summary>
        /// <param name="URL">URL externa</param>
        public static string GenerateConnectionURL(string URL)
        {
            string baseURL = "https://www.tokenportal.example/api/tools/token/auth?";
            string[] uriSimple;
            string realURL= null;
            if(URL.Contains("?"))
            {
                uriSimple = URL.Split('?');

                realURL = baseURL + uriSimple[1];

                ApiController.connected = true;
            }

            Debug.Log("endURL =>> " + realURL);

            return realURL;
        }


        /// <summary>
        /// Funcion que coge una cadena de string y devulve una lista de ints
        /// </summary>
        /// <param name="cadena">string a convertir</param>
        /// <returns>lista Ints</returns>
        public static List<int> StringADigitos(string cadena)
        {
            List<int> num = new List<int>();
            foreach (char c in cadena)
            {
                if (char.IsDigit(c))
                {
                    num.Add(c - '0');
                }
            }
            return num;
        }

        /// <summary>
        /// Funcion que coge una lista de ints y devulve un string
        /// </summary>
        /// <param name="lista">lista a convertir</param>
        /// <returns>cadena</returns>
        public static string DigitosAString(List<int> lista)
        {
            string num = "";
            foreach (int n in lista)
            {
                if (n >= 0 && n <= 9)
                {
                    num += n;
                }
            }
            return num;
        }
    }
}
