/*
 * One answer button. It holds its label, whether it is the correct option and the point the ball
 * should fly to, and it forwards clicks to GamePanel.ExecutePlayTurnPregunta with the option index
 * it was given.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Futbol
{
    public class ButtonActions : MonoBehaviour
    {
        public GamePanel gamePanel;
        public bool isCorrectOption;
        public Transform ballPositionToMove;
        public Image backImg;

        #region PUBLIC METHODS

        public Vector3 GetBallPositionToMove()
        {
            return ballPositionToMove.transform.position;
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
            // Returns the position among the parent's children, not the option index passed to
            // SetPregunta.
            return transform.GetSiblingIndex();
        }

        public void EnableButton(bool _enabled)
        {
            gameObject.SetActive(_enabled);
        }

        public void SetPregunta(string text, int index, bool isCorrectButton = false)
        {
            // Asignar el texto
            GetComponentInChildren<TextMeshProUGUI>().SetText(text);

            // Casi siempre false, siempre y cuando no vaya a activarse el bonus.
            isCorrectOption = isCorrectButton;

            // Enviar al GamePanel el indice que envian los botones.
            GetComponent<Button>().onClick.RemoveAllListeners();
            // Earlier runtime listeners are cleared first, so repeated SetPregunta calls leave a
            // single handler. The lambda reads gamePanel at click time, so that field must be set
            // by then.
            GetComponent<Button>().onClick.AddListener(delegate { gamePanel.ExecutePlayTurnPregunta(index); });
        }

        public void RestartColor()
        {
            Color originalColor = Color.white;

            // Configurar el color original sin interpolación
            backImg.color = originalColor;
        }
        #endregion
    }
}
