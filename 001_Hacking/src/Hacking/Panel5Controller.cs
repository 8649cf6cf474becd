/*
 * Runs a vowel-substitution word puzzle. Start loads word and definition pairs from Exercises and
 * maps the digits 1 to 5 onto the five vowels in random order. It then gives each Palabra a random
 * word whose mapped vowels are replaced by digits. Each SetLetterOnButton call puts a letter on
 * one digit and redraws every word with the chosen letters in place of the digits. Pressing
 * validate waits a second, closes the panel through GameController, scores each Palabra into the
 * static Puntuacion fields and opens the summary window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class Panel5Controller : MonoBehaviour
    {
        public List<GameObject> palabras = new List<GameObject>();

        /// <summary>
        /// Word and definition pools filled side by side by InitWords; entries at the same index
        /// belong together.
        /// </summary>
        private List<string> palabrasName = new List<string>();
        private List<string> palabrasDefinicion = new List<string>();

        /// <summary>
        /// Vowel hidden behind each digit, picked once in GenerateEncryption; the five are always
        /// different.
        /// </summary>
        private char unoCode;
        private char dosCode;
        private char tresCode;
        private char quatreCode;
        private char cincCode;

        /// <summary>
        /// Letter the player has put on each digit. While no letter is chosen it holds the digit
        /// itself, so that digit shows unchanged.
        /// </summary>
        private char unoButton = '1';
        private char dosButton = '2';
        private char tresButton = '3';
        private char quatreButton = '4';
        private char cincButton = '5';

        public GameObject gameController;
        public GameObject validate;
        public GameObject transitions;
        private List<char> vocals = new List<char>();
        /// <summary>
        /// Digit characters searched for in encrypted words; Start sets them to '1' through '5'.
        /// </summary>
        public char uno, dos, tres, quatre, cinc;
        private string temp;

        private float puntuacion;

        void Start()
        {
            //reset transform position
            gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);

            //init
            gameObject.SetActive(false);
            InitWords();

            uno = '1';
            dos = '2';
            tres = '3';
            quatre = '4';
            cinc = '5';

            // GenerateEncryption has to run before GenerateRandomWords, because EncryptWord reads
            // the codes it picks.
            GenerateEncryption();
            GenerateRandomWords();

            //funcion de pista 2
            validate.GetComponent<Button>().onClick.AddListener(() =>
            {
                ValidateFunctions();
            });
        }

        private void ValidateFunctions()
        {
            StartCoroutine(DelegateCoroutine());
        }

        private IEnumerator DelegateCoroutine()
        {
            yield return new WaitForSeconds(1);

            // Scoring runs before StartResumenWindows because the summary reads the Puntuacion
            // values it writes.
            gameController.GetComponent<GameController>().Panel5(false);
            gameController.GetComponent<GameController>().PanelOKCreatePista();
            ComprobarRespuesta();
            validate.SetActive(false);

            StartResumenWindows();
        }

        //SELECCIONAMOS 5 PALABRAS ALEATÓRIAS
        private void GenerateRandomWords()
        {
            foreach (GameObject palabra in palabras)
            {
                //random number
                int _randomNum = UnityEngine.Random.Range(0, palabrasName.Count);

                //get words
                temp = GetWord(_randomNum);
                // Both pools are read at the same index so word and definition stay paired, and
                // each drawn value is removed so later draws use what is left. There must be at
                // least as many pairs as entries in palabras. The word is uppercased to match the
                // uppercase code vowels.
                palabra.GetComponent<Palabra>().SetPalabra(temp, EncryptWord(temp.ToUpper()));
                temp = GetDefinicion(_randomNum);
                palabra.GetComponent<Palabra>().UpdateDefinicion(temp);
            }
        }

        //CODIFICAMOS LA PALABRA ALEATÓRIA
        private string DesEncryptWord(string word)
        {
            string result = "";

            for (int z = 0; z < word.Length; z++)
            {
                char letter = word[z];

                // Each digit becomes the letter chosen for it. Example: with unoCode 'E', "TREE"
                // is stored as "TR11". With 'E' set on group 0 this returns "TREE", with 'A' it
                // returns "TRAA", and with nothing chosen it stays "TR11".
                if (letter.Equals(uno)) result += $"{unoButton}";
                else if (letter.Equals(dos)) result += $"{dosButton}";
                else if (letter.Equals(tres)) result += $"{tresButton}";
                else if (letter.Equals(quatre)) result += $"{quatreButton}";
                else if (letter.Equals(cinc)) result += $"{cincButton}";
                else result += $"{letter}";
            }

            return result;
        }
        
        private string EncryptWord(string word)
        {
            string result = "";

            for (int z = 0; z < word.Length; z++)
            {
                char letter = word[z];

                // Characters that are not one of the five code vowels, lowercase letters included,
                // pass through unchanged.
                if (letter == unoCode) result += $"1";
                else if (letter == dosCode) result += $"2";
                else if (letter == tresCode) result += $"3";
                else if (letter == quatreCode) result += $"4";
                else if (letter == cincCode) result += $"5";
                else result += $"{letter}";
            }

            return result;
        }

        //ALEATORIZAMOS LOS VALORES DE CODIFICACIÓN PARA EL CÓDIGO
        private void GenerateEncryption()
        {
            InitVocals();

            // Each pick is removed from vowels, so the range shrinks from 5 to 1 and the five
            // codes form a shuffle of A, E, I, O and U.
            int _randomNum = UnityEngine.Random.Range(0, vocals.Count);
            unoCode = vocals[_randomNum];
            vocals.Remove(unoCode);

            _randomNum = UnityEngine.Random.Range(0, vocals.Count);
            dosCode = vocals[_randomNum];
            vocals.Remove(dosCode);

            _randomNum = UnityEngine.Random.Range(0, vocals.Count);
            tresCode = vocals[_randomNum];
            vocals.Remove(tresCode);

            _randomNum = UnityEngine.Random.Range(0, vocals.Count);
            quatreCode = vocals[_randomNum];
            vocals.Remove(quatreCode);

            _randomNum = UnityEngine.Random.Range(0, vocals.Count);
            cincCode = vocals[_randomNum];
            vocals.Remove(cincCode);
        }

        private void InitVocals()
        {
            vocals.Clear();
            // Refills the list with all five vowels, which GenerateEncryption then empties one by
            // one.
            vocals = new List<char>() { 'A', 'E', 'I', 'O', 'U' };
        }

        private void InitWords()
        {
            palabrasName.Clear();
            palabrasDefinicion.Clear();
            for (int z = 0; z < gameController.GetComponent<Exercises>().preguntas5mp.Count; z++)
            {
                palabrasName.Add(gameController.GetComponent<Exercises>().GetPalabra5mp(z));
                palabrasDefinicion.Add(gameController.GetComponent<Exercises>().GetDefinicion5mp(z));
            }
        }

        private string GetWord(int ranNum)
        {
            string word = palabrasName[ranNum];
            palabrasName.Remove(word);
            return word;
        }

        private string GetDefinicion(int ranNum)
        {
            string word = palabrasDefinicion[ranNum];
            palabrasDefinicion.Remove(word);
            return word;
        }

        //CADA VEZ QUE SE ACTIVA UNO PREGUNTAMOS SI ALGUNO DE LOS DEMÁS LO TIENE ACTIVO
        //CONFIGURAMOS LOS VALORES PARA LA VERIFICACIÓN DE LAS RESPUESTAS
        public void SetLetterOnButton(char _letter, int _group)
        {
            //reset
            if (unoButton.Equals(_letter)) unoButton = '1';
            // These resets free _letter from any digit already holding it, so a letter sits on at
            // most one digit.
            if (dosButton.Equals(_letter)) dosButton = '2';
            if (tresButton.Equals(_letter)) tresButton = '3';
            if (quatreButton.Equals(_letter)) quatreButton = '4';
            if (cincButton.Equals(_letter)) cincButton = '5';

            //set
            if (_group == 0) unoButton = _letter;
            // Example: 'A' set on group 0 and then on group 2 puts unoButton back to '1' and
            // tresButton to 'A'. A group outside 0 to 4 only frees the letter.
            if (_group == 1) dosButton = _letter;
            if (_group == 2) tresButton = _letter;
            if (_group == 3) quatreButton = _letter;
            if (_group == 4) cincButton = _letter;

            // Every word is redrawn from its stored encrypted form, so earlier choices never pile
            // up in the shown text.
            RecalculateWords();
        }

        public void RecalculateWords()
        {
            foreach (GameObject text in palabras)
            {
                string _palabra = DesEncryptWord(text.GetComponent<Palabra>().palabraCodificada);
                text.GetComponent<Palabra>().UpdatePalabra(_palabra);
            }
        }

        void StartResumenWindows()
        { 
            transitions.GetComponent<PanelTransitionsController>().StartVentana3(Puntuacion.pn5Game, Puntuacion.pn5Exer);
        }

        public void ComprobarRespuesta()
        {
            foreach (GameObject text in palabras)
            {
                if (text.GetComponent<Palabra>().CheckWordResult())
                {
                    puntuacion += 1;
                }
            }

            // Three correct words give 100. Otherwise each correct word is worth 33, so two give
            // 66 and none give 0.
            if (puntuacion == 3)
            {
                Puntuacion.pn5Game = 100;
                Puntuacion.pn5Exer = 100;
                return;
            }

            Puntuacion.pn5Game = puntuacion * 33;
            Puntuacion.pn5Exer = puntuacion * 33;
        }
    }
}
