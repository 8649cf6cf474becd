using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    /// <summary>
    /// Manages the game score
    /// </summary>
    public class Puntuations : MonoBehaviour
    {
        #region Text Variables

        // Constant strings with the full text to show on the screen
        private const string CORRECTS = "Correctes";
        private const string INCORRECTS = "Incorrectes";
        private const string LOSTS = "Perduts";
        private const string PREGUNTAS = "Preguntes";

        // References to TMPs that show the text above the ints
        public TextMeshProUGUI correctsTxtTMP;
        public TextMeshProUGUI correctsNumTMP;
        public TextMeshProUGUI incorrectsTxtTMP;
        public TextMeshProUGUI incorrectsNumTMP;
        public TextMeshProUGUI lostsTxtTMP;
        public TextMeshProUGUI lostsNumTMP;
        public TextMeshProUGUI preguntasTxtTMP;
        public TextMeshProUGUI preguntasNumTMP;

        #endregion

        #region Puntuations/Tickets Variables

        // Points in score
        private int ticketsCorrects;
        private int ticketsIncorrects;
        private int ticketsLosts;
        private static int totalPreguntas;
        private static int correctPreguntas;

        #endregion

        #region E to close Variables

        public GameObject imageTrigger;

        #endregion

        #region SaveCompanyToApi

        public Button closeBtn;
        public Button restartBtn;

        #endregion

        #region Text Animation Variables

        // References to increment counter text
        public SpriteRenderer inc1;

        #endregion

        /// <summary>
        /// Initializes the script
        /// </summary>
        void Start()
        {
            RestartValues();           

            ConfigLenguage();

            UpdatePuntuations();

            HideTextAnimation();
        }

        /// <summary>
        /// start the variables
        /// </summary>
        private void RestartValues()
        {
            correctPreguntas = 0;
            totalPreguntas = 0;
        }

        /// <summary>
        /// calcule the points for starts
        /// </summary>
        public static int GetStars()
        {
                if (totalPreguntas <= 0)
                {
                    return 0;
                }

                return correctPreguntas * 3 / totalPreguntas;
        }

        /// <summary>
        /// calcule the points for a brick
        /// </summary>
        public static int GetLadrillos()
        {
                return 10; // Final game reward
        }

        /// <summary>
        /// this funciton calculates the stars and saves them
        /// </summary>
        public void SaveProgress()
        {
            int stars = GetStars();
            int ladrillos = GetLadrillos();

            Debug.Log($"stars: {stars} || ladrillos: {ladrillos}");

            //Check if the Api is connected
            if (GameController.IsApiConnected())
            {
                Debug.Log($"MyKitchen saved");

                // the api saves the data
                StageValues.SetScore(stars, ladrillos);
            }
        }

        /// <summary>
        /// this funciton receives the stars, saves them and returns to the main scene
        /// </summary>
        /// <param name="_stars"></param>
        public void SetStars(int _stars) //receives the star from the video
        {

            //Check if the Api is connected
            if (GameController.IsApiConnected())
            {
                Debug.Log($"MyKitchen saved");

                // the api saves the data
                StageValues.SetScore(_stars, 0);

                // returns to the map scene
                ScenesController.ReturnToMain();
            }
        }

        /// <summary>
        /// Hides text animation that plays when a ticket is received
        /// </summary>
        private void HideTextAnimation()
        {
            inc1.transform.DOScale(0, 0);
        }

        public void UpdatePreguntasNums(int total, int correctas)
        {
            totalPreguntas+=total;
            correctPreguntas+=correctas;
            preguntasNumTMP.text = (correctPreguntas + " / " + totalPreguntas);
        }

        /// <summary>
        /// Sets the label texts
        /// </summary>
        private void ConfigLenguage()
        {
            correctsTxtTMP.text = CORRECTS;
            incorrectsTxtTMP.text = INCORRECTS;
            lostsTxtTMP.text = LOSTS;
            preguntasTxtTMP.text = PREGUNTAS;
        }

        /// <summary>
        /// Updates the score texts
        /// </summary>
        private void UpdatePuntuations()
        {
            correctsNumTMP.text = ticketsCorrects.ToString();
            incorrectsNumTMP.text = ticketsIncorrects.ToString();
            lostsNumTMP.text = ticketsLosts.ToString();
            preguntasNumTMP.text = (correctPreguntas + " / " + totalPreguntas);
        }

        /// <summary>
        /// Adds 1 to the total points
        /// </summary>
        public void IncrementCorrectTicket()
        {
            ticketsCorrects++;
        }

        /// <summary>
        /// Adds 1 to the total points
        /// </summary>
        public void IncrementIncorrectTicket()
        {

            ticketsIncorrects++;
        }

        /// <summary>
        /// Adds 1 to the total points
        /// </summary>
        public void IncrementLostsTicket()
        {
            ticketsLosts++;
        }

        /// <summary>
        /// Animates the +1 text when a ticket is received
        /// </summary>
        /// <param name="_endPosition">End TMP position</param>
        private void TextAnimation(Vector3 _endPosition)
        {
            inc1.transform.DOMoveY(_endPosition.y, 0);
            inc1.transform.DOScale(1, 0.5f).OnComplete(() =>
            {
                inc1.transform.DOMoveY(inc1.transform.position.y, 0.25f).OnComplete(() =>
                {
                    inc1.transform.DOScale(0, 0.5f);
                });
            });
        }

        /// <summary>
        /// Add +1 to the ticket type passed
        /// </summary>
        /// <param name="isCorrect">Is the correct type of ticket</param>
        /// <param name="isLost">Is the ticket lost</param>
        public void IncrementPuntuations(bool isCorrect = false, bool isLost = true)
        {
            Vector3 endPos;

            if (isCorrect)
            {
                ticketsCorrects++;
                endPos = correctsNumTMP.transform.position;
            }
            else if(!isLost)
            {
                ticketsIncorrects++;
                endPos = incorrectsNumTMP.transform.position;
            }
            else
            {
                ticketsLosts++;
                endPos = lostsNumTMP.transform.position;
            }

            TextAnimation(endPos);

            UpdatePuntuations();
        }      

        /// <summary>
        /// Called when the game ends
        /// </summary>
        public void OnGameEnds()
        {
            imageTrigger.SetActive(false);
        }
    }
}
