/*
 * Runs the match scene. On start it reads the chosen level, gives the goalkeeper the animator for
 * the selected genre, loads the questions, prepares the panel and plays the opening transition. It
 * then enters answer mode, or bonus mode directly in tester mode. SwitchTurn is the hub the panel
 * calls after each play: a correct answer leads to bonus mode, otherwise the next question or the
 * end of the game. Static fields carry the menu's choices (level, genre, tester flag, preset bonus
 * screen) across scene loads. Bonus mode picks one of 24 screens from the current goal count and
 * level before handing over to the panel.
 */
using DG.Tweening;

using TMPro;

using UnityEngine;
using UnityEngine.SceneManagement;

namespace Futbol
{
    public class GameController : MonoBehaviour
    {
        public enum Genre
        {
            Male,
            Female
        };
        public TextMeshProUGUI versionTMP;
        string version = "03/07/25.13:00";


        /// <summary>
        /// Set by the menu. When true, the game jumps straight into bonus mode with a pantallaBonus
        /// chosen there and skips the goal-based choice in SetBonusMode.
        /// </summary>
        static public bool testerBonus = false;
        /// <summary>
        /// Overwritten in Start from ScenesController.levelToLoad; this class handles levels 1 to
        /// 4.
        /// </summary>
        static public int levelLoaded = 2;
        public static int difficult = 3;

        /// <summary>
        /// The 24 screens are named by a letter and then the level digit, six letters per level, so
        /// ordinal = (level − 1) × 6 + letter index; for example, C3 is 2 × 6 + 2 = 14.
        /// MainSceneController.SetBonusScreen depends on this order.
        /// </summary>
        public enum PantallaBonus
        {
            A1,
            B1,
            C1,
            D1,
            E1,
            F1,
            //2
            A2,
            B2,
            C2,
            D2,
            E2,
            F2,
            //3
            A3,
            B3,
            C3,
            D3,
            E3,
            F3,
            //4
            A4,
            B4,
            C4,
            D4,
            E4,
            F4
        }

        /// <summary>
        /// Static so that a value set in the menu scene is still present when this scene starts.
        /// </summary>
        public static PantallaBonus pantallaBonus;
        public PantallaBonus publicPantallaBonus;
        public static Genre genre = Genre.Male;
        public GamePanel gamePanel;
        public BonusController bonusController;
        public Mirilla mirilla;
        public Portero portero;

        public RuntimeAnimatorController animatorFemale;
        public RuntimeAnimatorController animatorMale;

        /// <summary>
        /// Static, so once ConnectApi sets it the flag stays true for the rest of the run; nothing
        /// here resets it.
        /// </summary>
        private static bool isApiConnected = false;

        public Transition transition;

        void Start()
        {

            // Must come before the reticle opacity choice below, which branches on levelLoaded.
            levelLoaded = ScenesController.levelToLoad;

            versionTMP.text = version;
            ConfigPortero();

            // Questions are loaded before any SwitchTurn call, because answer mode draws a
            // question right away.
            BDPreguntas.LoadPreguntas();

            gamePanel.EnablePortero(true);

            gamePanel.ConfigButtonAnswers();
            // Saves the reticle's start position before any mode runs, so bonus mode can restore
            // it each round.
            gamePanel.ConfigMirilla();

            transition.FirstTimeTransition();

            if (testerBonus)
            {
                Puntuation.SetUltimaTirada(); //TEST
                SwitchTurn(true);
            }
            else
            {
                SwitchTurn(false);
            }

            // Reticle opacity falls as the level rises: 0.75, 0.5, 0.25 and then 0. Any other
            // level leaves the opacity unchanged.
            if(levelLoaded == 1)
            {
                mirilla.ShowAlphaMirilla(0.75f);

            }
            else if (levelLoaded == 2)
            {
                mirilla.ShowAlphaMirilla(0.50f);
            }
            else if (levelLoaded == 3)
            {
                mirilla.ShowAlphaMirilla(0.25f);
            }
            else if (levelLoaded == 4)
            {
                mirilla.ShowAlphaMirilla(0f);
            }
            
        }

        public static void ConnectApi()
        {
            isApiConnected = true;
        }

        public static bool IsApiConnected()
        {
            return isApiConnected;
        }










        /// <summary>
        /// Chooses the keeper's animator from the static genre set by the menu; Male is the
        /// default.
        /// </summary>
        void ConfigPortero()
        {
            switch (genre)
            {
                case Genre.Male:
                    portero.SetControllerAnimator(animatorMale);
                    break;
                case Genre.Female:
                    portero.SetControllerAnimator(animatorFemale);
                    break;
            }
        }

        //TRANSITION
        public void BothTransitions()
        {
            transition.TransitionToBigThenToZero();
        }

        //TURNSs
        public void SwitchTurn(bool _bonusMode)
        {
            // True after a correct answer. Otherwise a new question is shown unless the game has
            // ended, and even then one more is shown when Puntuation.CanExtraBonus returns true.
            if (_bonusMode)
            {
                SetBonusMode();
            }
            else
            {
                if (!Puntuation.IsEndedGame() || Puntuation.CanExtraBonus())
                {
                    SetAnswersMode();
                }
                else
                {
                    gamePanel.OnEndGame();
                }
            }
        }

        public void SetAnswersMode()
        {
            gamePanel.SetAnswersMode();
        }

        public void SetBonusMode()
        {
            // In tester mode, pantallaBonus was already set by the menu and is kept.
            if (!testerBonus)
            {
                // Goals 1 to 6 pick letters A to F and the level picks the digit; for example, 3
                // goals on level 2 gives C2. Zero goals, or more than six, fall back to A. A level
                // outside 1 to 4 leaves the earlier pantallaBonus in place.
                switch (Puntuation.totalGoals)
                {
                    case 1:
                        if (levelLoaded == 1)
                        {
                            pantallaBonus = PantallaBonus.A1;
                        }
                        else if (levelLoaded == 2)
                        {
                            pantallaBonus = PantallaBonus.A2;

                        }
                        else if (levelLoaded == 3)
                        {
                            pantallaBonus = PantallaBonus.A3;
                        }
                        else if (levelLoaded == 4)
                        {
                            pantallaBonus = PantallaBonus.A4;
                        }
                        break;
                    case 2:
                        if (levelLoaded == 1)
                        {
                            pantallaBonus = PantallaBonus.B1;
                        }
                        else if (levelLoaded == 2)
                        {
                            pantallaBonus = PantallaBonus.B2;

                        }
                        else if (levelLoaded == 3)
                        {
                            pantallaBonus = PantallaBonus.B3;
                        }
                        else if (levelLoaded == 4)
                        {
                            pantallaBonus = PantallaBonus.B4;
                        }
                        break;
                    case 3:
                        if (levelLoaded == 1)
                        {
                            pantallaBonus = PantallaBonus.C1;
                        }
                        else if (levelLoaded == 2)
                        {
                            pantallaBonus = PantallaBonus.C2;

                        }
                        else if (levelLoaded == 3)
                        {
                            pantallaBonus = PantallaBonus.C3;
                        }
                        else if (levelLoaded == 4)
                        {
                            pantallaBonus = PantallaBonus.C4;
                        }
                        break;
                    case 4:
                        if (levelLoaded == 1)
                        {
                            pantallaBonus = PantallaBonus.D1;
                        }
                        else if (levelLoaded == 2)
                        {
                            pantallaBonus = PantallaBonus.D2;

                        }
                        else if (levelLoaded == 3)
                        {
                            pantallaBonus = PantallaBonus.D3;
                        }
                        else if (levelLoaded == 4)
                        {
                            pantallaBonus = PantallaBonus.D4;
                        }
                        break;
                    case 5:
                        if (levelLoaded == 1)
                        {
                            pantallaBonus = PantallaBonus.E1;
                        }
                        else if (levelLoaded == 2)
                        {
                            pantallaBonus = PantallaBonus.E2;

                        }
                        else if (levelLoaded == 3)
                        {
                            pantallaBonus = PantallaBonus.E3;
                        }
                        else if (levelLoaded == 4)
                        {
                            pantallaBonus = PantallaBonus.E4;
                        }
                        break;
                    case 6:
                        if (levelLoaded == 1)
                        {
                            pantallaBonus = PantallaBonus.F1;
                        }
                        else if (levelLoaded == 2)
                        {
                            pantallaBonus = PantallaBonus.F2;

                        }
                        else if (levelLoaded == 3)
                        {
                            pantallaBonus = PantallaBonus.F3;
                        }
                        else if (levelLoaded == 4)
                        {
                            pantallaBonus = PantallaBonus.F4;
                        }
                        break;
                    default:
                        if (levelLoaded == 1)
                        {
                            pantallaBonus = PantallaBonus.A1;
                        }
                        else if (levelLoaded == 2)
                        {
                            pantallaBonus = PantallaBonus.A2;

                        }
                        else if (levelLoaded == 3)
                        {
                            pantallaBonus = PantallaBonus.A3;
                        }
                        else if (levelLoaded == 4)
                        {
                            pantallaBonus = PantallaBonus.A4;
                        }
                        break;
                }
            }
            // Runs on both paths, so the panel enters bonus mode whether or not a screen was
            // chosen here.
            gamePanel.SetBonusMode();
        }

        public void RestartGame()
        {
            transition.TransitionToGoFutbolScene();
        }

        public void GoToMenuScene()
        {
            transition.TransitionToGoMainScene();
        }

    }
}
