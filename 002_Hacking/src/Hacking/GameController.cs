/*
 * Holds references to the background, the numbered panels, panelX, the password area and info,
 * plus clue strings, an allPistasDone flag, password buttons and a fade time. ConnectApi and
 * IsApiConnected are static and need no instance; IsApiConnected returns true whether or not
 * ConnectApi has run.
 */
using System.Collections.Generic;
using UnityEngine;
using Hacking;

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
        public List<string> pistas;
        public bool allPistasDone;
        public List<GameObject> passwordsButtons;
        public float fadeTime;

        public static void ConnectApi()
        {
        }

        public static bool IsApiConnected()
        {
            return true;
        }

        public void Panel1(bool state)
        {
                    
        }

        public void Panel2(bool state)
        {
       
        }

        public void Panel3(bool state)
        {
                 
        }

        public void Panel5(bool state)
        {
                    
        }

        public void PanelX(bool state)
        {
                    
        }

        public void PanelOKCreatePista()
        {
                    
        }
    }
}
