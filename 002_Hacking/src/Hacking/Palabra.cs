/*
 * Stores a puzzle word's expected, coded and current forms. UpdatePalabra(string) sets the shown
 * word and the current word, and CheckWordResult compares the current word with the expected one.
 */
using UnityEngine;
using TMPro;

namespace Hacking{
    public class Palabra : MonoBehaviour {
        public TextMeshProUGUI definicion;
        public TextMeshProUGUI palabraTexto;
        public string palabraCorrecta;
        public string palabraCodificada;
        public string palabraActual;

        public GameObject panel;

        public int TagSpace = 60;

        public void UpdatePalabra() {
            palabraTexto.text = palabraCodificada;
        }

        public void UpdatePalabra(string _newWord) {
            // Wraps the word in a TextMeshPro monospace tag of width TagSpace, so "ABC" becomes
            // "<mspace=60>ABC</mspace>" with the default; palabraActual keeps the bare word.
            string newString = "<mspace=" + TagSpace + ">";

            foreach (char c in _newWord) {
                newString += c;
            }
            newString += "</mspace>";
            palabraTexto.text = newString;
            palabraActual = _newWord;
        }

        public void SetPalabra(string _oculta, string _visible) {
            palabraCorrecta = _oculta;
            palabraCodificada = _visible;
            // palabraActual is copied from the label as it stands, which after
            // UpdatePalabra(string) includes the mspace tags.
            palabraActual = palabraTexto.text;
        }

        public void UpdateDefinicion(string _definicion) {
            definicion.text = _definicion;
        }

        public bool CheckWordResult() {
            bool ok = false;
            
            int counter = 0;

            // Compares the words position by position over the expected length. palabraActual must
            // be at least that long, and any characters past that length are not checked.
            for(int i=0; i< palabraCorrecta.Length; i++) {
                if (palabraActual[i] == palabraCorrecta[i]) {
                    counter += 1;
                }
            }

            if (counter == palabraCorrecta.Length) {
                ok = true;
            } else {
                ok = false;
            }
            Debug.Log($"Result: {ok} -> palabraCorrecta: {palabraCorrecta} - palabraActual: {palabraActual}");
            return ok;
        }
        
    }
    
}
