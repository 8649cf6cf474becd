/*
 * A quiz answer button. SetPregunta loads its text, its index and whether it is correct, and
 * rewires its click: the click disables the button, reports the index to the GamePanel and, half a
 * second later, tints the button green or red by correctness.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Futbol
{
    public class ButtonActions : MonoBehaviour
    {
        public GamePanel gamePanel;
        /// <summary>
        /// The button's position in GamePanel.buttonAnswers, sent back on click so the panel can
        /// look the button up.
        /// </summary>
        int indexOnList;
        public bool isCorrectOption;
        public Transform ballPositionToMove;
        Color originalColor;
        public Image backImg;

        Color redColor = new Color(0.7132075f, 0.2205102f, 0.2031969f, 0.9019608f);
        Color greenColor = new Color(0.2068854f, 0.6754716f, 0.2026414f, 0.9019608f);

        /// <summary>
        /// Captured once so that SetPregunta and RestartColor can undo the green or red tint.
        /// </summary>
        private void Awake()
        {
            originalColor = GetComponent<Button>().image.color;
        }

        public Vector3 GetBallPositionToMove()
        {
            return ballPositionToMove.position;
        }

        public void SetGamePanel(GamePanel _gamePanel)
        {
            gamePanel = _gamePanel;
        }

        public bool IsCorrect()
        {
            return isCorrectOption;
        }

        public int IndexOnList()
        {
            return indexOnList;
        }

        public void EnableButton(bool _enabled)
        {
            GetComponent<Button>().interactable = _enabled;
        }

        public void SetPregunta(string text, int index, bool isCorrectButton = false)
        {
            isCorrectOption = isCorrectButton;
            GetComponent<Button>().image.color = originalColor;
            backImg.color = originalColor;
            indexOnList = index;
            GetComponentInChildren<TextMeshProUGUI>().text = text;
            SetOnClickPregunta();
        }

        void SetOnClickPregunta()
        {
            // Listeners are cleared first because SetPregunta runs for every question, and earlier
            // handlers would otherwise stack up.
            GetComponent<Button>().onClick.RemoveAllListeners();
            GetComponent<Button>().onClick.AddListener(() => EnableButton(false));
            // The lambda reads indexOnList at click time, so it uses the index from the latest
            // SetPregunta.
            GetComponent<Button>().onClick.AddListener(() => gamePanel.ExecutePlayTurnPregunta(indexOnList));
            GetComponent<Button>().onClick.AddListener(() => ChangeColoroOnClick(0.5f));

        }

        void ChangeColoroOnClick(float _wait)
        {
            StartCoroutine(ChangeColor(_wait));
        }

        System.Collections.IEnumerator ChangeColor(float _wait)
        {
            yield return new WaitForSeconds(_wait);
            // The tint uses isCorrectOption as it stands at the end of the wait, not at the moment
            // of the click.
            GetComponent<Button>().image.color = isCorrectOption ? greenColor : redColor;
            backImg.color = isCorrectOption ? greenColor : redColor;
        }

        public void RestartColor()
        {
            // Only the Button image is reset here; backImg keeps its tint until the next
            // SetPregunta.
            GetComponent<Button>().image.color = originalColor;
        }

    }
}
