/*
 * Switches the scene between the answer phase and the bonus phase. It also keeps static settings
 * that survive scene loads: level, language, difficulty, gender and the chosen bonus screen. Menu
 * code writes these statics before loading the game scene, and BDPreguntas reads levelLoaded and
 * idiomaLoaded to pick its question asset.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using TMPro;
using System.Diagnostics;

namespace Futbol
{
    public class GameController : MonoBehaviour
    {
        public TextMeshProUGUI versionTMP;
        //BONUS, USE THIS VARIABLES
        public enum PantallaBonus
        {
            /// <summary>
            /// Value order matters because other code casts ints to this enum: 0–5 are A1–F1, 6–11
            /// are A2–F2, 12–17 are A3–F3 and 18–23 are A4–F4.
            /// </summary>
            A1, B1, C1, D1, E1, F1,
            A2, B2, C2, D2, E2, F2,
            A3, B3, C3, D3, E3, F3,
            A4, B4, C4, D4, E4, F4
        }

        public static PantallaBonus pantallaBonus;
        public PantallaBonus publicPantallaBonus;
        public static bool testerBonus = false;

        public static int levelLoaded = 1;
        /// <summary>
        /// 0 selects the Spanish question assets and any other value selects English. GamePanel
        /// also uses it as an index into its prompt arrays.
        /// </summary>
        internal static int idiomaLoaded = 0;
        public static int difficult = 2;

        public enum Genre
        {
            Male, Female
        }

        public static Genre genre;


        public GamePanel gamePanel;
        public BonusController bonusController;
        public Mirilla mirilla;
        public Portero portero;

        public RuntimeAnimatorController animatorFemale, animatorMale;

        public Transition transition;

        public static void ConnectApi()
        {
            UnityEngine.Debug.Log("Ajustes de idioma: " + idiomaLoaded);
            UnityEngine.Debug.Log("Ajustes de nivel: " + levelLoaded);
        }

        #region PUBLIC METHODS
        /// <summary>
        /// Bucle Principal Transición
        /// </summary>
        public void BothTransitions()
        {
            //ENTRA BONUS.
            SwitchTurn(true);
        }

        /// <summary>
        /// In bonus mode the question panel shrinks to 0.015 over 0.25 s, and the bonus object is
        /// activated only when that tween ends. The panel and the aim switch to bonus mode at once.
        /// In answer mode the buttons are set up, Mirilla receives the bonus controller, the bonus
        /// object is hidden and the panel returns to answer mode.
        /// </summary>
        public void SwitchTurn(bool _bonusMode)
        {
            //=====================BONUS_MODE===================//
            // IN BONUS MODE
            #region BonusStarts

            if (_bonusMode)
            {
                //SWITCH UI PANELS
                gamePanel.preguntaPanel.transform.DOScale(.015f, 0.25f).OnComplete(() =>
                {
                    // ESPERO A QUE CIERREN LOS PANELES INCORRECTOS
                    bonusController.gameObject.SetActive(true);
                });

                //PANTALLA BONUS
                gamePanel.SetBonusMode();

                //OPEN BONUS DISPLAY
                mirilla.SetBonusMode(true);
            }
            #endregion

            //=====================ANSWERS_MODE===================//
            // IN ANSWER MODE
            #region AnswerStarts

            else
            {
                gamePanel.ConfigButtonAnswers();
                mirilla.bonusController = bonusController;
                bonusController.gameObject.SetActive(false);
                gamePanel.SetAnswersMode();
            }

            #endregion
        }

        public void SetAnswersMode()
        {
            gamePanel.SetAnswersMode();
        }

        public void SetBonusMode()
        {
            gamePanel.SetBonusMode();
        }

        /// <summary>
        /// Build index 1 is the game scene that MainSceneController also loads. Reloading it
        /// recreates every scene object, while the static settings above keep their values.
        /// </summary>
        public void RestartGame()
        {
            // Sirve para actualizar la pantalla del JSON en caso de que haya soltado más.
            SceneManager.LoadScene(1);
        }

        public void GoToMenuScene()
        {
            SceneManager.LoadScene(0);
        }
        #endregion
    }
}
