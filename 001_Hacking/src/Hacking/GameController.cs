/*
 * Runs the level scene. Awake picks the level, zeroes every score, loads the exercise data, copies
 * its clues, then sets up passwords and the score summary, in that order. The Panel methods each
 * show or hide one overlay behind a shared faded backdrop. PanelOKCreatePista appends clues to a
 * text box, one per call. A static flag records whether scores may be sent through StageValues.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

namespace Hacking
{    
    public class GameController : MonoBehaviour
    {
        public GameObject backgroundPanels;
        public GameObject panel1;
        public GameObject panel2;
        public GameObject panel3;        
        public GameObject panel5;
        public GameObject panelX;
        public GameObject passwords;
        public GameObject info;
        public float fadeTime = 1f;
        TextMeshProUGUI panelPistas;
        public List<string> pistas = new List<string>();
        public List<GameObject> passwordsButtons = new List<GameObject>();
        int indexPistas;
        public bool allPistasDone;
        
        /// <summary>
        /// Static, so it keeps its value across scene loads for the whole run; only ConnectApi sets
        /// it, and nothing here clears it.
        /// </summary>
        static bool isApiConnected;
        void Awake() 
        {
            HackLevelConf.SetActualLevel(ScenesController.levelToLoad);
            Puntuacion.pn1Game = 0;
            Puntuacion.pn1Exer = 0;
            Puntuacion.pn2Game = 0;
            Puntuacion.pn2Exer = 0;
            Puntuacion.pn3Game = 0;
            Puntuacion.pn3Exer = 0;
            Puntuacion.pn5Game = 0;
            Puntuacion.pn5Exer = 0;
            Puntuacion.superGame = 0;
            Puntuacion.superExer = 0;
            // Must come before SetPistas, because GetPistas returns the list that Configure fills.
            // Configure also passes the panel flags to Info before StartInfoSystem reads them.
            GetComponent<Exercises>().Configure();
            InintSuperPreguntaText();
            SetPistas();
            passwords.GetComponent<PasswordsController>().ConfigurePasswords();
            info.GetComponent<Info>().StartInfoSystem();
        }

        public static void ConnectApi()
        {
            isApiConnected = true;
        }

        public static bool IsApiConnected() 
        {
            return isApiConnected;
        }   
        void SetPistas()
        {
            pistas = GetComponent<Exercises>().GetPistas();
        }
        void InintSuperPreguntaText()
        {
            // The first TextMeshProUGUI found on this object or its children becomes the clue box.
            panelPistas = GetComponentInChildren<TextMeshProUGUI>();
        }

        public void Panel1(bool state)
        {        
            // Showing activates the panel before tweening; hiding only starts the out tween.
            if (state)
            {
                panel1.SetActive(state);
                InTransition(panel1);
            }
            else
            {
                OutTransition(panel1);
            }
        }

        public void Panel2(bool state)
        {        
            if (state)
            {
                panel2.SetActive(state);
                InTransition(panel2);
                
            }
            else
            {
                OutTransition(panel2);
            }
        }

        public void Panel3(bool state)
        {        
            if (state)
            {
                panel3.SetActive(state);
                InTransition(panel3);
            }
            else
            {
                OutTransition(panel3);
            }
        }

        public void Panel5(bool state)
        {        
            if (state)
            {
                panel5.SetActive(state);
                InTransition(panel5);
            }
            else
            {
                OutTransition(panel5);
            }
        }

        public void PanelX(bool state)
        {        
            if (state)
            {
                panelX.SetActive(state);
                // The alert is prepared before the in tween starts.
                panelX.GetComponent<PanelXController>().ShowAlert();
                InTransition(panelX);
            }
            else
            {
                OutTransition(panelX);
            }
        }

        public void PanelOKCreatePista()
        {
            int startLenght = 20;
            string finalSalida = "";
            int beforeIndex = 0;
            int afterIndex = 0;
            

            // Once indexPistas reaches minigamesCount - 1, the box is cleared and all clues are
            // written at once. indexPistas stops growing there, so later calls repeat the full
            // list. With 4 minigames, calls one to three add one clue each and the fourth writes
            // all five.
            if (indexPistas == GetComponent<Exercises>().minigamesCount-1)
            {
                panelPistas.text = finalSalida;
                foreach (var item in pistas)
                {
                if ((item.Length % 2) == 0)
                {
                    // Each clue is centred in a frame of dashes: 'conífera' has 8 letters, giving
                    // (20 - 8) / 2 = 6 dashes on each side.
                    beforeIndex = (startLenght - item.Length) / 2;
                    afterIndex = (startLenght - item.Length) / 2;
                }
                else
                {
                    // Odd lengths get the extra dash on the left: 'arbre' gives (21 - 5) / 2 = 8
                    // dashes before and (20 - 5) / 2 = 7 after, since integer division drops the
                    // half.
                    beforeIndex = (startLenght + 1 - item.Length) / 2;
                    afterIndex = (startLenght - item.Length) / 2;
                }
                
                finalSalida = "<" + CompleteStringPistas(beforeIndex) + " " + item + " " + CompleteStringPistas(afterIndex) + "> \n";
                panelPistas.text += finalSalida;
                // Set inside the loop, so it becomes true only when pistas holds at least one
                // clue.
                allPistasDone = true;
                }                
            }


            else if (indexPistas < pistas.Count)
            {
                // Reached only on the calls before the final one; the index check above also stops
                // it once every clue has been used.
                if ((pistas[indexPistas].Length % 2) == 0)
                {
                    beforeIndex = (startLenght - pistas[indexPistas].Length) / 2;
                    afterIndex = (startLenght - pistas[indexPistas].Length) / 2;
                }
                else
                {
                    beforeIndex = (startLenght + 1 - pistas[indexPistas].Length) / 2;
                    afterIndex = (startLenght - pistas[indexPistas].Length) / 2;
                }
                
                finalSalida = "<" + CompleteStringPistas(beforeIndex) + " " + pistas[indexPistas] + " " + CompleteStringPistas(afterIndex) + "> \n";
                panelPistas.text += finalSalida;
                indexPistas++;
            }
        }
        
        /// <summary>
        /// A zero or negative count gives an empty string, which happens for clues of 20 or more
        /// letters.
        /// </summary>
        string CompleteStringPistas(int num)
        {
            string salida = "";
            for (int i = 0; i < num; i++)
            {
                salida += "-";
            }
            return salida;
        }
        
        void InTransition(GameObject panel)
        {
            backgroundPanels.SetActive(true);          
            // The backdrop fades to 0.9 alpha over half of fadeTime, while the panel uses the full
            // fadeTime.
            DOTweenModuleUI.DOFade(backgroundPanels.GetComponent<Image>(), 0.9f, fadeTime/2);
            Utilidades.InTransitionFast(panel, fadeTime);
        }
        
        void OutTransition(GameObject panel)
        {   
            DOTweenModuleUI.DOFade(backgroundPanels.GetComponent<Image>(), 0, fadeTime/2);
            backgroundPanels.SetActive(false);
            Utilidades.OutTransitionFast(panel, fadeTime);
        }
    }
}
