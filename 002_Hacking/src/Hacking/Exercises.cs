/*
 * Stores level content set in the Inspector, grouped by header into a super panel and five
 * numbered panels of question strings, answer texts, boolean values and words, plus references to
 * four mini-game objects and an info object. The getters shown return fixed values and read none
 * of these lists: each string getter returns its own method name as text, each bool getter returns
 * true, and GetPistas returns null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Hacking
{
    public class Exercises : MonoBehaviour
    {
        [Header("Configuración de nivel")]
        public GameObject miniGame1;
        public GameObject miniGame2;
        public GameObject miniGame3;
        public GameObject miniGame4;
        public GameObject info;
        /// <summary>
        /// Plain Inspector value; nothing in this class reads it.
        /// </summary>
        public int minigamesCount;


        [Header("Super Panel")]
        public List<string> superPalabrasTexto= new List<string>();
        public List<bool> superPalabrasValor=new List<bool>();
        public List<int> superPalabrasIndex=new List<int>();
        public List<string> superPistas= new List<string>();
        public int superPistasIndex;
        [Header("Panel 1")]
        public List<string> preguntas1= new List<string>();
        public List<string> respuestasTexto1=new List<string>();
        public List<bool> respuestasValor1=new List<bool>();
        [Header("Panel 2")]
        public List<string> preguntas2= new List<string>();
        public List<string> palabras2=new List<string>();
        public List<string> respuesta2=new List<string>();
        [Header("Panel 3")]
        public List<string> preguntas3= new List<string>();
        public List<string> respuestasTexto3=new List<string>();
        public List<bool> respuestasValor3=new List<bool>();
        public List<string> respuestasFinalTexto3= new List<string>();
        public List<bool> respuestasFinalValor3= new List<bool>();
        [Header("Panel 4")]
        public List<string> preguntas4= new List<string>();
        [Header("Panel 5")]
        public List<string> preguntas5mp=new List<string>();
        public List<string> palabras5mp=new List<string>();

        public void Configure()
        {
                    
        }

        /// <summary>
        /// The index is not read, so any value, including a negative or out-of-range one, gives the
        /// same text and never throws.
        /// </summary>
        public string GetSuperPalabra(int index)
        {
     		 return "GetSuperPalabra";
        }

        /// <summary>
        /// Returns true for any index, so callers treat every super word as true.
        /// </summary>
        public bool GetSuperValor(int index)
        {
            return true;
        }

        /// <summary>
        /// Returns null, so any caller that iterates the result or reads Count will throw a
        /// NullReferenceException.
        /// </summary>
        public List<string> GetPistas()
        {
            return null;
        }
        public string GetPregunta1()
        {
 		 return "GetPregunta1";
        }

        /// <summary>
        /// The index is ignored; every answer slot receives the same text.
        /// </summary>
        public string GetRespuestasTexto1(int index)
        {
 		 return "GetRespuestasTexto1";
        }

        /// <summary>
        /// True for every index, so callers see every panel-one answer as correct.
        /// </summary>
        public bool GetRespuestasValor1(int index)
        {
            return true;
        }

        public string GetPregunta2()
        {
 		 return "GetPregunta2";
        }

        public string GetPalabras2()
        {
 		 return "GetPalabras2";
        }

        public string GetRespuesta2()
        {
 		 return "GetRespuesta2";
        }

        public string GetPregunta3()
        {
 		 return "GetPregunta3";
        }

        /// <summary>
        /// As with panel one, the index is ignored and each slot gets the same text.
        /// </summary>
        public string GetRespuestasTexto3(int index)
        {
 		 return "GetRespuestasTexto3";
        }

        public bool GetRespuestasValor3(int index)
        {
            return true;
        }

        /// <summary>
        /// Index ignored; the result does not depend on respuestasFinalTexto3.
        /// </summary>
        public string GetSuperRespuestasTexto3(int index)
        {
 		 return "GetSuperRespuestasTexto3"; 
        }

        public bool GetSuperRespuestasValor3(int index)
        {   
            return true;
        }

        /// <summary>
        /// Both panel-five getters ignore their index and return the method name, so words and
        /// definitions never match list contents.
        /// </summary>
        public string GetPalabra5mp(int index)
        {
 		 return "GetPalabra5mp";
        }

        public string GetDefinicion5mp(int index)
        {
 		 return "GetDefinicion5mp";
        }
    }
}
