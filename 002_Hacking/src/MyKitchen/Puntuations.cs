/*
 * Score panel for the kitchen game. It has paired label and number texts for correct, incorrect
 * and lost tickets and for questions, close and restart buttons, a trigger image and a +1 sprite.
 * The static GetStars and GetLadrillos give results without an instance. The Increment* calls and
 * IncrementPuntuations update the tallies, and SaveProgress and OnGameEnds close the game.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace MyKitchen
{
    public class Puntuations : MonoBehaviour
    {
        public TextMeshProUGUI correctsTxtTMP;
        public TextMeshProUGUI correctsNumTMP;
        public TextMeshProUGUI incorrectsTxtTMP;
        public TextMeshProUGUI incorrectsNumTMP;
        public TextMeshProUGUI lostsTxtTMP;
        public TextMeshProUGUI lostsNumTMP;
        public TextMeshProUGUI preguntasTxtTMP;
        public TextMeshProUGUI preguntasNumTMP;
        public GameObject imageTrigger;
        public Button closeBtn;
        public Button restartBtn;
        public SpriteRenderer inc1;

        #region Statics

        /// <summary>
        /// Static, so other scene code can read it with no Puntuations instance. As written it
        /// returns 0.
        /// </summary>
        public static int GetStars()
        {
            return 0;
        }

        public static int GetLadrillos()
        {
            return 0;
        }

        #endregion

        #region Methods

        public void SaveProgress()
        {
        }

        public void SetStars(int _stars)
        {
        }

        /// <summary>
        /// Takes both the total number of questions and how many were correct.
        /// </summary>
        public void UpdatePreguntasNums(int total, int correctas)
        {
        }

        public void IncrementCorrectTicket()
        {
        }

        public void IncrementIncorrectTicket()
        {
        }

        public void IncrementLostsTicket()
        {
        }

        /// <summary>
        /// With no arguments this counts a lost ticket, because isCorrect defaults to false and
        /// isLost to true.
        /// </summary>
        public void IncrementPuntuations(bool isCorrect = false, bool isLost = true)
        {
        }

        #endregion

        #region IEnumerators

        /// <summary>
        /// Placed under the IEnumerators region, but it is a plain void method and not a coroutine.
        /// </summary>
        public void OnGameEnds()
        {
        }

        #endregion
    }
}
