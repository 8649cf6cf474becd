/*
 * Builds the score summary text: one line per enabled panel, with its game and exercise
 * percentages from Puntuacion, separated by double breaks. SerPanelsInfo stores which panels
 * count. UpdateMessage reads the static scores at the moment it is called, so it must run again
 * after they change.
 */
using TMPro;
using UnityEngine;

namespace Hacking
{
    public class Info : MonoBehaviour
    {   
        public TextMeshProUGUI title;
        public TextMeshProUGUI text;
        public string initMessage;        
        private string pan1;
        private string pan2;
        private string pan3;
        private string pan4;
        public bool pan1B;
        public bool pan2B;
        public bool pan3B;
        public bool pan4B;

        public void StartInfoSystem()
        {
            UpdateMessage();
        }

        public void UpdateMessage()
        {
            if (pan1B)
            {
                pan1 = $"Panel-1 {Utilidades.space}{Puntuacion.pn1Game}%{Utilidades.space}{Puntuacion.pn1Exer}%";
            }
            else
            {
                // A disabled panel becomes an empty line, but the separators between lines stay.
                pan1 = "";
            }            

            if (pan2B)
            {
                pan2 = $"Panel-2 {Utilidades.space}{Puntuacion.pn2Game}%{Utilidades.space}{Puntuacion.pn2Exer}%";
            }
            else
            {
                pan2="";
            }

            if (pan3B)
            {
                pan3 = $"Panel-3 {Utilidades.space}{Puntuacion.pn3Game}%{Utilidades.space}{Puntuacion.pn3Exer}%";
            }
            else
            {
                pan3 = "";
            }     

            if (pan4B)
            {
                // The fourth line reports the pn5 scores.
                pan4 = $"Panel-4 {Utilidades.space}{Puntuacion.pn5Game}%{Utilidades.space}{Puntuacion.pn5Exer}%";
            }
            else
            {
                pan4 = "";
            }                            

            // With panel 4 off, as on level 2, the text ends with a trailing separator.
            initMessage = $"{pan1}{Utilidades.saltoDoble}{pan2}{Utilidades.saltoDoble}{pan3}{Utilidades.saltoDoble}{pan4}";
            text.text = initMessage;
        }

        /// <summary>
        /// Only stores the flags; nothing is redrawn until UpdateMessage runs.
        /// </summary>
        public void SerPanelsInfo(bool pn1, bool pn2, bool pn3, bool pn4)
        {
            pan1B = pn1;
            pan2B = pn2;
            pan3B = pn3;
            pan4B = pn4;
        }
    }
}
