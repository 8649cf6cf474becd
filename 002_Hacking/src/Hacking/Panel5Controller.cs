/*
 * Keeps one chosen letter per group in five char fields, rebuilds six named words from them
 * whenever a letter changes, and checks the words to score the result. ButtonPN5 calls
 * SetLetterOnButton, which stores the letter and calls RecalculateWords. ComprobarRespuesta asks
 * each Palabra to check itself and reports through PanelTransitionsController after a one-second
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;

namespace Hacking{
    public class Panel5Controller : MonoBehaviour {
        public List<GameObject> palabras;

        public GameObject gameController;
        public GameObject validate;
        public GameObject transitions;

        /// <summary>
        /// Slots for groups 0 to 4; until they are set they hold the default char '\0'.
        /// </summary>
        public char uno; 
        public char dos; 
        public char tres; 
        public char quatre; 
        public char cinc;


        public void SetLetterOnButton(char _letter, int _group) {

            // A group outside 0 to 4 stores nothing, but the words are still rebuilt.
            switch (_group) {
                case 0:
                    uno = _letter;
                    break;
                case 1:
                    dos = _letter;
                    break;
                case 2:
                    tres = _letter;
                    break;
                case 3:
                    quatre = _letter;
                    break;
                case 4:
                    cinc = _letter;
                    break;
            }

            RecalculateWords();

        }



        public void RecalculateWords() {

            // Words are matched by object name, so an object whose name matches none of the six is
            // left unchanged.
            foreach (GameObject o in palabras) {
                if (o.name == "Palabra_Uno") {
                    // Palabra_Uno updates only when none of its four slots holds 'A'; otherwise it
                    // logs and keeps its previous text.
                    if (dos != 'A' && tres != 'A' && quatre != 'A' && cinc != 'A') {
                        o.transform.GetComponent<Palabra>().UpdatePalabra("K" + dos + "N" + "E" + "C" + tres + "S" + quatre + "M" + cinc);
                    } else {
                        Debug.Log($"error");

                    }
                    //K _ N E C <_> S <_> M <_>
                }
                if (o.name == "Palabra_Dos") {
                    // Palabra_Dos is rebuilt only while neither tres nor quatre holds 'E'.
                    if (tres != 'E' && quatre != 'E') {
                        // uno + "T" is string concatenation because one side is a string, so the
                        // chars are joined as text rather than added as numbers.
                        o.transform.GetComponent<Palabra>().UpdatePalabra(uno + "T" + cinc + uno + "S" + dos + "S" + dos + tres + uno +"C"+tres+ tres + cinc + "M" + quatre + tres + dos + tres + quatre);
                    }
                }
                if (o.name == "Palabra_Tres") {
                    // Palabra_Tres is rebuilt only while tres is not 'O'.
                    if (tres != 'O') {
                        o.transform.GetComponent<Palabra>().UpdatePalabra("P" + uno + tres + "S" + tres + tres + cinc + "T" + tres + quatre + "C" + "I" + uno + "N");
                    }
                    //P <_> <_> S <_> <_> <_> T <_> <_> C I <_> N
                }
                if (o.name == "Palabra_Cuatro") {
                    o.transform.GetComponent<Palabra>().UpdatePalabra("D" + tres + "C" + "I" + uno + tres + quatre + "S" + dos + tres + cinc + "I" + tres + "N" + tres);
                }
                if (o.name == "Palabra_Cinco") {
                    o.transform.GetComponent<Palabra>().UpdatePalabra("P" + uno + tres + cinc + quatre + uno + tres + cinc + "R" + dos + "S");
                }
                if (o.name == "Palabra_Seis") {
                    o.transform.GetComponent<Palabra>().UpdatePalabra("I" + tres + "S" + "I" + uno + "R");
                    //I <_> S I <_> R
                }
            }

        }

        public void ComprobarRespuesta() {
            bool validate = true;

            // playerLife is overwritten with 100 and read back, so scoring always starts at 100.
            GameObject.Find("GameController").GetComponent<GameController>().playerLife = 100;
            float puntosFinales = GameObject.Find("GameController").GetComponent<GameController>().playerLife;

            // Each word that fails its check costs 25 points, so two failures leave 50.
            for (int i =0; i < palabras.Count; i++) {
                if (palabras[i].transform.GetComponent<Palabra>().CheckWordResult()) {

                } else {
                    validate = false;
                    puntosFinales -= 25;
                    
                }
            }

            // Player type 3 gets an extra third, so 50 becomes about 66.67.
            if (GameObject.Find("GameController").GetComponent<GameController>().playerType == 3) {
                puntosFinales += (puntosFinales / 3);
            }

            // validate and puntosFinales are fixed before the coroutine starts, so the delayed
            // message uses these values.
            StartCoroutine(WaitForShowResults());

            IEnumerator WaitForShowResults() {
                yield return new WaitForSeconds(1f);

                
                if (validate) {
                    // On success the score goes into the message and is passed to StartVentana7.
                    // On failure only the message is set and the panel is shown.
                    transitions.transform.GetComponent<PanelTransitionsController>().Message = $"Felicitats, has assolit el nivell 3 d'intrusió i has superat la darrera barrera. \nT'has infiltrat en el sistema de la xarxa interna i has modificat el <color=#F31687>{puntosFinales}</color> el teu estatus de jugador en detriment del teu competidor i l'has deixat accessible a través de la teva màquina.\n\nNomés necessitaràs <color=#F31687>{puntosFinales}</color> nodes per aconseguir el teu objectiu oficial.";
                    transitions.transform.gameObject.SetActive(true);
                    transitions.transform.GetComponent<PanelTransitionsController>().StartVentana7(puntosFinales);
                } else {
                    transitions.transform.GetComponent<PanelTransitionsController>().Message = $"Alguna frase está incompleta o mal construida.\nCarrete, repasa el diccionario que tienes en tu menú";
                    transitions.transform.gameObject.SetActive(true);
                }

            }
            

        }


    }
}
