/*
 * Shows a word whose digits 1 to 5 stand for letters chosen on the Panel5Controller. SetPalabra
 * stores the hidden and coded words in upper case and renders them. UpdatePalabra replaces each
 * digit with the panel's current letter, wraps the result in a monospace tag and keeps it in
 * palabraActual. CheckWordResult compares palabraActual with palabraCorrecta.
 */
using TMPro;
using UnityEngine;

namespace Hacking
{
    public class Palabra : MonoBehaviour
    {
        public TextMeshProUGUI definicion;
        public TextMeshProUGUI palabraTexto;
        public string palabraCorrecta;//Utilitzzo aquesta palabra per comprovar que la paraula seleccionada es l'encretrada
        public string palabraCodificada;
        public string palabraActual;
        public GameObject panel;
        public int TagSpace;
        readonly string endTAG = "</mspace>";
        string initTAG;
        private void Start()
        {
            // Built in Start, so the opening tag carries the TagSpace width only once Start has
            // run.
            initTAG = "<mspace=" + TagSpace + ">";
        }

        public void UpdatePalabra()
        {
            string x = "";

            // Loops over palabraCorrecta's length while reading palabraCodificada, so the coded
            // word must be at least as long as the hidden one.
            for (int i = 0; i < palabraCorrecta.Length; i++)
            {
                x += ConvertNumberIntoLetter(palabraCodificada[i]);
            }
            UpdatePalabra(x);
        }

        public void UpdatePalabra(string _newWord)
        {
            palabraTexto.text = initTAG + _newWord + endTAG;
            palabraActual = _newWord;
        }

        private char ConvertNumberIntoLetter(char num)
        {
            if (num == '1')
            {
                return panel.GetComponent<Panel5Controller>().uno;
            }
            else if (num == '2')
            {
                return panel.GetComponent<Panel5Controller>().dos;
            }
            else if (num == '3')
            {
                return panel.GetComponent<Panel5Controller>().tres;
            }
            else if (num == '4')
            {
                return panel.GetComponent<Panel5Controller>().quatre;
            }
            else if (num == '5')
            {
                return panel.GetComponent<Panel5Controller>().cinc;
            }
            else
            {
                // Characters other than '1' to '5' pass through unchanged; for example "1A2" with
                // uno 'C' and dos 'T' becomes "CAT".
                return num;
            }
        }

        public void SetPalabra(string _oculta, string _visible)
        {
            palabraCorrecta = _oculta.ToUpper();
            palabraCodificada = _visible.ToUpper();
            UpdatePalabra();
        }
        public void UpdateDefinicion(string _definicion)
        {
            definicion.text = _definicion;
        }

        public bool CheckWordResult()
        {
            //si las letras coinciden
            return palabraCorrecta.Equals(palabraActual);
        }
    }
}
