/*
 * Runs the level menu. Choosing a level opens an info tab with a star rating and remembers the
 * level. A genre button then stores the choice in GameController's static fields and, after a
 * one-second transition, launches the match. A tester entry sets a specific bonus screen and
 * starts the match straight in bonus mode.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

namespace Futbol
{
    public class MainSceneController : MonoBehaviour
    {
        public GameObject infoTab;

        /// <summary>
        /// Needs at least four entries, because ShowStars uses indexes 0 to 3.
        /// </summary>
        public List<SpriteRenderer> stars1;
        /// <summary>
        /// Thresholds are checked from the highest down, so a score falls into the first band it
        /// reaches.
        /// </summary>
        const float min1Star = 4f;
        const float min2Star = 6f;
        const float min3Star = 8f;
        const float min4Star = 10f;

        public Transition transition;

        private void Start()
        {
            transition.FirstTimeTransition();
        }
        /// <summary>
        /// The level to launch. It starts at 1, is replaced by ShowInfoLevel, and is also used by
        /// the tester path in SetBonusScreen.
        /// </summary>
        int sceneToLoad = 1;
        public void ShowInfoLevel(int level)
        {
            // Clears tester mode so that a normal launch picks bonus screens from the goal count.
            GameController.testerBonus = false;
            sceneToLoad = level;
            SetStars(level);
            
        }

        void SetStars(int level)
        {
            sceneToLoad = level;
            // Each level shows a fixed score: 4.5, 6.5, 8.5 or 10. Any other level changes no
            // stars but still opens the tab.
            if (level == 1)
            {
                ShowStars(stars1, 4.5f);
            }
            if (level == 2)
            {
                ShowStars(stars1, 6.5f);

            }
            if (level == 3)
            {
                ShowStars(stars1, 8.5f);
            }
            if (level == 4)
            {
                ShowStars(stars1, min4Star);
            }
            infoTab.SetActive(true);
        }

        public void CloseInfoLevel()
        {
            infoTab.SetActive(false);
        }

        /// <summary>
        /// For example, 6.5 reaches the 6 threshold but not 8, so stars 1 and 2 show while stars 0
        /// and 3 stay hidden.
        /// </summary>
        public void ShowStars(List<SpriteRenderer> _stars, float _nota)
        {
            if (_nota >= min4Star)
            {
                _stars[0].enabled = true;
                _stars[1].enabled = true;
                _stars[2].enabled = true;
                _stars[3].enabled = true;
            }
            else if (_nota >= min3Star)
            {
                _stars[0].enabled = true;
                _stars[1].enabled = true;
                _stars[2].enabled = true;
                _stars[3].enabled = false;
            }
            else if (_nota >= min2Star)
            {
                _stars[0].enabled = false;
                _stars[1].enabled = true;
                _stars[2].enabled = true;
                _stars[3].enabled = false;
            }
            else if (_nota >= min1Star)
            {
                _stars[0].enabled = false;
                _stars[1].enabled = true;
                _stars[2].enabled = false;
                _stars[3].enabled = false;
            }
            else
            {
                _stars[0].enabled = false;
                _stars[1].enabled = false;
                _stars[2].enabled = false;
                _stars[3].enabled = false;
            }
        }

        /// <summary>
        /// Values 1 to 24 map to the bonus enum entry whose ordinal is the value minus one; for
        /// example, 8 gives B2. Other values keep the earlier screen. Tester mode is set either
        /// way, and the male keeper is used.
        /// </summary>
        public void SetBonusScreen(int _pantallaBonus)
        {
            GameController.testerBonus = true;
            switch (_pantallaBonus)
            {
                case 1:
                    GameController.pantallaBonus = GameController.PantallaBonus.A1;
                    break;
                case 2:
                    GameController.pantallaBonus = GameController.PantallaBonus.B1;
                    break;
                case 3:
                    GameController.pantallaBonus = GameController.PantallaBonus.C1;
                    break;
                case 4:
                    GameController.pantallaBonus = GameController.PantallaBonus.D1;
                    break;
                case 5:
                    GameController.pantallaBonus = GameController.PantallaBonus.E1;
                    break;
                case 6:
                    GameController.pantallaBonus = GameController.PantallaBonus.F1;
                    break;
                case 7:
                    GameController.pantallaBonus = GameController.PantallaBonus.A2;
                    break;
                case 8:
                    GameController.pantallaBonus = GameController.PantallaBonus.B2;
                    break;
                case 9:
                    GameController.pantallaBonus = GameController.PantallaBonus.C2;
                    break;
                case 10:
                    GameController.pantallaBonus = GameController.PantallaBonus.D2;
                    break;
                case 11:
                    GameController.pantallaBonus = GameController.PantallaBonus.E2;
                    break;
                case 12:
                    GameController.pantallaBonus = GameController.PantallaBonus.F2;
                    break;
                case 13:
                    GameController.pantallaBonus = GameController.PantallaBonus.A3;
                    break;
                case 14:
                    GameController.pantallaBonus = GameController.PantallaBonus.B3;
                    break;
                case 15:
                    GameController.pantallaBonus = GameController.PantallaBonus.C3;
                    break;
                case 16:
                    GameController.pantallaBonus = GameController.PantallaBonus.D3;
                    break;
                case 17:
                    GameController.pantallaBonus = GameController.PantallaBonus.E3;
                    break;
                case 18:
                    GameController.pantallaBonus = GameController.PantallaBonus.F3;
                    break;
                case 19:
                    GameController.pantallaBonus = GameController.PantallaBonus.A4;
                    break;
                case 20:
                    GameController.pantallaBonus = GameController.PantallaBonus.B4;
                    break;
                case 21:
                    GameController.pantallaBonus = GameController.PantallaBonus.C4;
                    break;
                case 22:
                    GameController.pantallaBonus = GameController.PantallaBonus.D4;
                    break;
                case 23:
                    GameController.pantallaBonus = GameController.PantallaBonus.E4;
                    break;
                case 24:
                    GameController.pantallaBonus = GameController.PantallaBonus.F4;
                    break;
                default:
                    break;


            }
            GameController.testerBonus = true;
            // Launches with sceneToLoad, which holds the level picked last, or 1 if none was
            // picked.
            LoadScene(0);
        }



        public void LoadScene(int _genre) //male
        {
            // 0 selects Male; any other value selects Female.
            GameController.genre = (_genre==0) ? GameController.Genre.Male : GameController.Genre.Female;

            StartCoroutine(LoadSceneCoroutine());
        }

        

        IEnumerator LoadSceneCoroutine()
        {
            // levelLoaded is set here, but GameController.Start later replaces it with
            // ScenesController.levelToLoad.
            GameController.levelLoaded = sceneToLoad;
            transition.TransitionToBig();
            // The launch waits one second while the transition plays.
            yield return new WaitForSeconds(1f);
            ScenesController.LaunchMiniGame(sceneToLoad, true, false, false);
        }
    }
}
