/*
 * Menu-scene logic. It shows a level's saved score as three stars, and before loading the game
 * scene it writes the chosen gender and a bonus screen into GameController's static fields. Those
 * writes must come before the scene load so the game scene can read them.
 */
using BigNumber;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Futbol
{
    public class MainSceneController : MonoBehaviour
    {
        public GameObject infoTab;
        public List<SpriteRenderer> stars1;
        public Transition transition;

        #region PUBLIC METHODS
        public void ShowInfoLevel(int level)
        {
            // The panel toggled here is infoTab's grandparent. The stars come from a CommonData at
            // a fixed child path (0, 0, 1), so changing that hierarchy breaks the lookup.
            infoTab.transform.parent.transform.parent.gameObject.SetActive(true);
            stars1 = infoTab.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.GetComponent<CommonData>().stars;

            ShowStars(stars1, DataController.GetScoreLevel(level));
        }

        public void CloseInfoLevel()
        {
            infoTab.transform.parent.transform.parent.gameObject.SetActive(false);
            ShowStars(stars1, 0);
        }

        public void ShowStars(List<SpriteRenderer> _stars, float _nota)
        {
            for (int i = 0; i < _stars.Count; i++)
            {
                _stars[i].color = new Color(255, 255, 255, 0);
            }

            // Every star is first made fully transparent, and then the score picks a band. A score
            // of 0 dims all three to alpha 0.5. 10 or more shows all three at full alpha. 8 to
            // under 10 lights star 0, 5 to under 8 lights star 1, and above 0 but under 5 lights
            // star 2, with the other two dimmed. A negative score leaves all three hidden. At
            // least three stars are needed.
            if (_nota == 0)
            {
                _stars[0].color = new Color(255, 255, 255, .5f);
                _stars[1].color = new Color(255, 255, 255, .5f);
                _stars[2].color = new Color(255, 255, 255, .5f);
            }
            else if (_nota >= 10)
            {
                _stars[0].color = new Color(255, 255, 255, 255);
                _stars[1].color = new Color(255, 255, 255, 255);
                _stars[2].color = new Color(255, 255, 255, 255);
            }
            else if (_nota >= 8)
            {
                _stars[0].color = new Color(255, 255, 255, 1);
                _stars[1].color = new Color(255, 255, 255, .5f);
                _stars[2].color = new Color(255, 255, 255, .5f);
            }
            else if (_nota >= 5)
            {
                _stars[1].color = new Color(255, 255, 255, 1);
                _stars[0].color = new Color(255, 255, 255, .5f);
                _stars[2].color = new Color(255, 255, 255, .5f);
            }
            else if (_nota > 0)
            {
                _stars[2].color = new Color(255, 255, 255, 1);
                _stars[0].color = new Color(255, 255, 255, .5f);
                _stars[1].color = new Color(255, 255, 255, .5f);
            }
        }

        public void SetBonusScreen(int _pantallaBonus)
        {
            // C# enum casts do not check range, so a value outside 0–23 is stored as an unnamed
            // PantallaBonus.
            GameController.pantallaBonus = (GameController.PantallaBonus)_pantallaBonus;
        }

        public void LoadScene(int _genre)
        {
            // 0 is Male and 1 is Female, following the Genre order.
            GameController.genre = (GameController.Genre)_genre;

            // Integer Random.Range(0, 16) gives 0 to 15, so only A1 through D3 can be picked here
            // (15 is D3).
            GameController.pantallaBonus = (GameController.PantallaBonus)UnityEngine.Random.Range(0, 16);
            Debug.Log("La pantalla Bonus es la: " + GameController.pantallaBonus);
            StartCoroutine(WaitBeforeLoad());
        }

        #endregion

        IEnumerator WaitBeforeLoad()
        {
            transition.ActivateTransition();

            // The scene loads two seconds after the transition starts. If this object is disabled
            // first, the coroutine stops and no load happens.
            yield return new WaitForSeconds(2);

            SceneManager.LoadScene(1);
        }
    }
}
