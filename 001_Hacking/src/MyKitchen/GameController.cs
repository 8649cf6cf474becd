/*
 * Runs one kitchen round: a countdown timer, a question panel that must be answered to get meals
 * to order, a bonus streak for correct answers, and the end-of-game panel. Start wires the meal
 * posts and order tab, opens the question panel or (in tester mode) grants meals at once, then
 * starts the timer coroutine and the ticket spawner. Answers feed the wallet, the score counters
 * and the streak images, and the streak counter is reset by a wrong answer, by a paid bonus and by
 * RestartBonusState. The static pauseTimer flag is shared: it stops both this countdown and every
 * ticket's countdown while the question panel is open. Tickets call IncrementTime to add or remove
 * seconds, and the round ends when elapsed time reaches maxTime.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Static fields such as this one keep their values across scene loads, so they hold for
        /// the next round unless something resets them.
        /// </summary>
        public static int difficulty = 0; //0->easy;1->badBurguers; 2->extrasVeg; 3->extraHamb;4->extrasCarn;5->allExtras; 

        public static int levelLoaded = 0;

        private const string ALERT_MSG_CLOSE_ANSWERS = "Si surts perdràs el progrès del bonus. Estás segur?";

        private const string VERSION = "04/08/2025.15:00";

        public Puntuations puntuations;
        public Wallet wallet;
        /// <summary>
        /// Gates ShowPuntuation and HidePuntuation; it is false while the question panel is up and
        /// after the game ends.
        /// </summary>
        private bool canShowPuntuation = false;
        /// <summary>
        /// Set by ShowPuntuation and cleared by HidePuntuation; ActionHide checks it after its
        /// delay so a show that arrives in the meantime cancels the pending hide.
        /// </summary>
        private bool movingPuntuation = false;
        public Transform ShowPuntiationPos;
        public Transform HidePuntiationPos;

        public bool testerMode = false;

        /// <summary>
        /// Static and overwritten by LoadPreguntaPanel with the number of meal types to order, so
        /// it carries over between calls and scenes.
        /// </summary>
        public static int numOfQuestions = 1;
        private float timeToMoveEndPos = 0.5f;

        private BurguerMaker burguerMaker;

        public OrderTab orderTab;
        public GameObject orderPanel;
        public GameObject mealsToOrderPanel;
        public PreguntaType1 pregType1;
        public TicketController ticketController;

        public List<MealPost> mealPostsList;

        public Transform hidePosPregunta;
        public Transform showPosPregunta;
        public Button openOrderBtn;

        public Transform endPosition;
        public GameObject endGamePanel;
        public Button mainMenuBtn;
        public Button restartBtn;
        public Button checkBtn;
        public Button closeBtn;

        private MealStatus.TypeMeal typeMealToOrder;

        [Header("Timer")]
        public TextMeshProUGUI timeTMP;
        public static bool runningTimer = false;
        public static bool pauseTimer = true;
        private float time = 0.0f;
        /// <summary>
        /// Countdown length in seconds; IncrementTime changes it during play, so the shown
        /// remaining time is always maxTime minus elapsed time.
        /// </summary>
        private int maxTime = 120;

        public SpriteRenderer incTimer; 
        public SpriteRenderer lessTimer; 

        public TextMeshProUGUI controlVersionTMP;

        [Header("Bonus")]
        public TextMeshProUGUI bonusTMP;
        public List<Image> bonusImgList;
        public List<Image> bonusCheckImgList;
        /// <summary>
        /// A run of this many correct answers in a row pays the bonus and clears the streak.
        /// </summary>
        private int numCurrectasParaBonus = 4;
        /// <summary>
        /// Extra coins added on top of the normal one coin when a streak completes, giving 3 coins
        /// on the bonus answer.
        /// </summary>
        private int bonusCoinsCurrectas = 2; 
        /// <summary>
        /// Current streak of correct answers; also used as the index of the next check image in
        /// bonusCheckImgList.
        /// </summary>
        private int numCurrectas = 0;

        [Header("Bonus Animation")]
        public List<Sprite> bonusAnimSpriteList;
        public Image bonusAnimation;        

        //-----------------------------------------------
        // Inicia las variables que me hacen falta
        //-----------------------------------------------
        private void Start()
        {
            // Keeps the level index so RestartGame can relaunch the same level.
            levelLoaded = ScenesController.levelToLoad;

            controlVersionTMP.text = VERSION;

            burguerMaker = GetComponent<BurguerMaker>();

            orderTab.SetGameController(this);
            orderTab.ResetValues();
            wallet.ResetValues();

            ConfigMealPosts();

            typeMealToOrder = MealStatus.TypeMeal.None;

            // Tester mode skips the questions, hands out 3 meals of the None type and unpauses the
            // timer; otherwise OpenOrder pauses the timer and shows the question panel.
            if (testerMode)
            {
                orderTab.UpdateRemainingMeal(typeMealToOrder,3);
                ResumeTimer();
            }
            else
            {
                OpenOrder(true);
            }

            // Clears every ticket before the spawner runs so the round starts with an empty ticket
            // rail.
            ticketController.RestartTickets();

            // Must run before the ticket spawner starts: TryingMultiTickets loops only while
            // IsTimerRunning, so without this it would stop after its first two tickets.
            StartTimer();

            StartCoroutine(ticketController.TryingMultiTickets());

            // The timer change sprites stay hidden at zero scale until IncrementTime plays one of
            // their animations.
            incTimer.transform.localScale = Vector3.zero;
            lessTimer.transform.localScale = Vector3.zero;
        }

        private static bool isApiConnected = false;
        public static void ConnectApi()
        {
            isApiConnected = true;
        }
        public static bool IsApiConnected()
        {
            return isApiConnected;
        }

        /// <summary>
        /// Configura los botones de las zonas de creacion de los alimentos para saber su id y enviarle los parametros
        /// correspondientes a las clases que necesitan inicializar datos
        /// </summary>
        private void ConfigMealPosts()
        {
            foreach (var mealPost in mealPostsList)
            {
                mealPost.SetGameController(this);
                mealPost.SetBurguerMaker(burguerMaker);
                mealPost.SetOrderTab(orderTab);

                // The post's position in the list selects its crate sprites; a post listed twice
                // gets the index of its first entry.
                var index = mealPostsList.IndexOf(mealPost);
                mealPost.SetSpriteList(Resources.GetSpriteListCrate(index,mealPost.typeMeal));
            }
        }

        /// <summary>
        /// Cambia el estado visual de la imagen de la caja de los pedidos de comida por la cantidad restante del tipo especificado
        /// </summary>
        /// <param name="_typeMeal"></param>
        /// <param name="_remaining"></param>
        public void UpdateMealPostImage(MealStatus.TypeMeal _typeMeal, int _remaining)
        {
            foreach (var mealPost in mealPostsList)
            {
                // Only the first post with a matching meal type is updated.
                if (mealPost.typeMeal == _typeMeal)
                {
                    mealPost.ChangeStatusImage(_remaining);
                    break;
                }
            }
        }

        /// <summary>
        /// Pauses the shared timer, so tickets also stop counting down while questions are shown,
        /// and disables the order button until the panel is closed.
        /// </summary>
        public void OpenOrder(bool firstTime = false)
        {
            orderTab.CloseAlertPanel();

            pregType1.LoadData(numOfQuestions);
            pregType1.gameObject.SetActive(true);
            mealsToOrderPanel.SetActive(false);

            PauseTimer();

            orderPanel.transform.DOMove(showPosPregunta.position, 0.5f);
            checkBtn.gameObject.SetActive(true);
            closeBtn.gameObject.SetActive(true);
            openOrderBtn.interactable = false;

            canShowPuntuation = false;
        }
        public void LoadPreguntaPanel()
        {
            foreach(MealStatus.TypeMeal t in OrderTab.typesToOrder)
            {
                Debug.Log(t);
            }

            // With nothing left to order the panel is skipped and play resumes straight away.
            if (OrderTab.typesToOrder.Count <= 0)
            {
                ReturnToGame();
                return;
            }
            numOfQuestions = OrderTab.typesToOrder.Count;

            pregType1.gameObject.SetActive(true);
            mealsToOrderPanel.SetActive(false);

            pregType1.LoadData(numOfQuestions);
        }
        public void CheckAnswer()
        {
            int _valueDeci = 1;
            int _valueBonus = 0;

            // The streak image slot is chosen from the streak count before it is incremented, so
            // the first correct answer in a row fills slot 0.
            bool isCorrect = pregType1.IsCorrectAnswer1();
            StartCoroutine(BonusState(isCorrect, numCurrectas));

            if (isCorrect)
            {
                //Actualizar animacion
                numCurrectas++;
                _valueDeci = _valueDeci + 1; //Cobra una decima extra perque es correcte
                _valueBonus = _valueBonus + 1; //Afegeix 1 moneda per a la butxaca
                // Example: on the fourth correct answer in a row numCurrectas reaches 4, the
                // reward becomes 1 + 2 = 3 coins, they are sent to the wallet and the streak
                // restarts at 0.
                bool isBonusAnswer = IsBonusAnswer();
                if (isBonusAnswer)
                {
                    _valueBonus = _valueBonus + bonusCoinsCurrectas;
                }
                if (isBonusAnswer)
                {
                    StartCoroutine(wallet.SendBonusCoinsToWalletCoins(_valueBonus, true));
                    numCurrectas = 0;
                }
                else
                {
                    // Below the bonus threshold the single coin only raises the pending bonus
                    // amount held by the wallet.
                    wallet.IncrementCoinsBonus(_valueBonus);
                }
            }
            else
            {
                // A wrong answer sends 0 coins with the false flag and clears the streak.
                StartCoroutine(wallet.SendBonusCoinsToWalletCoins(_valueBonus, false));
                numCurrectas = 0;
            }

            if (_valueDeci == numOfQuestions + 1)
            {
                _valueDeci = _valueDeci + 1;
            }

            // Counts one answered question, and one correct if the answer was right.
            puntuations.UpdatePreguntasNums(1, isCorrect ? 1 : 0);
            // The next question is loaded after a delay so the feedback animation can play first.
            StartCoroutine(ChangeAnswer());
        }

        private bool IsBonusAnswer()
        {
            return numCurrectas >= numCurrectasParaBonus;
        }

        /// <summary>
        /// Metodo para modificar la barra de estado de los bonuses
        /// </summary>
        IEnumerator BonusState(bool _isCorrect, int _index)
        {
            // Shows a check image in the streak bar: it appears large at the world origin, fades
            // in, then either flies to its slot (correct) or vanishes and clears the whole bar
            // (wrong).
            Sprite sprite = _isCorrect ? pregType1.correctSpr : pregType1.incorrectSpr;

            Image imgElegidaCheck = bonusCheckImgList[_index];

            Vector3 positionEscala = Vector3.zero;
            Vector3 endPosImg = bonusCheckImgList[_index].transform.position;

            // The image starts at ten times its resting scale and shrinks back to endScale.
            Vector3 escalaInicial = (imgElegidaCheck.transform.localScale) * 10f;
            Vector3 endScale = imgElegidaCheck.transform.localScale;

            imgElegidaCheck.sprite = sprite;
            imgElegidaCheck.transform.DOMove(positionEscala, 0f);
            imgElegidaCheck.transform.DOScale(escalaInicial, 0f);
            imgElegidaCheck.DOFade(0.0f, 0.0f);
            imgElegidaCheck.DOFade(1f, 0.25f);
            imgElegidaCheck.enabled = true;

            yield return new WaitForSeconds(0.4f);

            if (_isCorrect)
            {
                imgElegidaCheck.transform.DOMove(endPosImg, 0.5f);
                imgElegidaCheck.transform.DOScale(endScale, 0.5f);

                yield return new WaitForSeconds(0.5f);

                // Reaching the last slot of the bar starts the bonus fill animation.
                if (_index == bonusImgList.Count - 1)
                {
                    StartCoroutine(StartBonusAnimation());
                }
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
                imgElegidaCheck.enabled = false;
                imgElegidaCheck.transform.DOMove(endPosImg, 0f);
                imgElegidaCheck.transform.DOScale(endScale, 0f);

                StartCoroutine(RestartBonusState());
            }

            if (_index == bonusImgList.Count)
            {
                StartCoroutine(EndBonusAnimation());
                StartCoroutine(RestartBonusState());
            }
        }

        IEnumerator RestartBonusState()
        {
            // Hides the check images from last to first, 0.15 s apart, and only then resets the
            // streak count.
            for (int i = bonusCheckImgList.Count - 1; i >= 0; i--)
            {
                yield return new WaitForSeconds(0.15f);

                bonusCheckImgList[i].enabled = false;
            }

            numCurrectas = 0;
        }

        IEnumerator StartBonusAnimation()
        {
            float duracion = 0.5f;

            // Fills the bonus image from 0 to 1 over 0.5 s after a 0.15 s delay, by lerping with
            // the time elapsed since the loop began.
            bonusAnimation.fillAmount = 0.0f;
            bonusAnimation.fillOrigin = 0;

            bonusAnimation.enabled = true;

            yield return new WaitForSeconds(0.15f);

            float tiempo = 0f;
            while (tiempo < duracion)
            {
                tiempo += Time.deltaTime;
                bonusAnimation.fillAmount = Mathf.Lerp(0f, 1f, tiempo / duracion);
                yield return null;
            }
        }
        IEnumerator EndBonusAnimation()
        {
            float duracion = 0.5f;

            // Switching the fill origin makes the image empty from the other side as fillAmount
            // drops from 1 to 0.
            bonusAnimation.fillOrigin = 1;

            yield return new WaitForSeconds(0.15f);

            float tiempo = 0f;

            tiempo = 0f;
            while (tiempo < duracion)
            {
                tiempo += Time.deltaTime;
                bonusAnimation.fillAmount = Mathf.Lerp(1f, 0f, tiempo / duracion);
                yield return null;
            }
            // Forces the final values because the last lerp step can stop just short of 0.
            bonusAnimation.fillAmount = 0f;
            bonusAnimation.enabled = false;
        }

        IEnumerator ChangeAnswer()
        {
            yield return new WaitForSeconds(1.5f);

            pregType1.LoadData(numOfQuestions);
        }

        public void CloseAnswers()
        {
            // With a streak in progress the player is warned first, since leaving loses the bonus
            // progress.
            if (numCurrectas > 0)
            {
                orderTab.ShowAlertPanelToCloseAnswer(ALERT_MSG_CLOSE_ANSWERS);
            }
            else
            {
                CloseAnswerAndGoToMealOrderPanel();
            }
        }

        public void CloseAnswerAndGoToMealOrderPanel()
        {
            // Grades the current answer before leaving the questions and showing the meal order
            // panel.
            CheckAnswer();

            pregType1.gameObject.SetActive(false);
            mealsToOrderPanel.SetActive(true);
        }

        public void ReturnToGame()
        {
            // Hides the question panel, unpauses the shared timer and enables the order button and
            // score panel again.
            orderPanel.transform.DOMove(hidePosPregunta.position, 0.5f);
            ResumeTimer();

            closeBtn.gameObject.SetActive(false);

            openOrderBtn.interactable = true;

            canShowPuntuation = true;
        }

        public void ShowPuntuation()
        {
            if (!canShowPuntuation)
            {
                return;
            }

            movingPuntuation = true;
            puntuations.transform.DOMove(ShowPuntiationPos.position, 0.5f);
        }
        public void HidePuntuation()
        {
            if (!canShowPuntuation)
            {
                return;
            }

            movingPuntuation = false;
            StartCoroutine(ActionHide());
        }

        IEnumerator ActionHide()
        {
            // Waits 1.5 s and hides the score panel only if ShowPuntuation was not called during
            // that time.
            yield return new WaitForSeconds(1.5f);

            if (!movingPuntuation)
            {
                puntuations.transform.DOMove(HidePuntiationPos.position, 0.5f);
            }
        }

        public void CloseOrderGet5()
        {
            int _quantitat = 5;
            // Grants 5 meals of the None type and closes the question panel without further
            // questions.
            orderTab.UpdateRemainingMeal(MealStatus.TypeMeal.None, _quantitat);
            orderPanel.transform.DOMove(hidePosPregunta.position, 0.5f);
            ResumeTimer();
            openOrderBtn.interactable = true;

            canShowPuntuation = true;
        }

        public static bool IsTimerRunning()
        {
            return runningTimer;
        }
        public static void PauseTimer()
        {
            pauseTimer = true;
        }
        public static void ResumeTimer()
        {
            pauseTimer = false;
        }

        /// <summary>
        /// Aumenta o disminuye el tiempo del juego
        /// </summary>
        /// <param name="inc"></param>
        public void IncrementTime(int inc)
        {
            // Example: with maxTime 120, a correct ticket calls this with 5, making it 125, so the
            // countdown shows 5 more seconds; a wrong ticket's -5 makes it 115.
            maxTime += inc;

            if (inc < 0)
            {
                LessTimerAnimation();
            }
            else
            {
                IncTimerAnimation();
            }
        }
        private void IncTimerAnimation()
        {
            incTimer.transform.localScale = Vector3.zero;
            // Grows to scale 2, holds for 0.25 s by tweening to its current y, then shrinks back
            // to zero.
            incTimer.transform.DOScale(2, 0.5f).OnComplete(() => {
                incTimer.transform.DOMoveY(incTimer.transform.position.y, 0.25f).OnComplete(() => {
                    incTimer.transform.DOScale(0, 0.5f);
                });
            });
        }
        private void LessTimerAnimation()
        {
            lessTimer.transform.localScale = Vector3.zero;
            // Same sequence as IncTimerAnimation, but the sprite grows only to scale 1.
            lessTimer.transform.DOScale(1, 0.5f).OnComplete(() => {
                lessTimer.transform.DOMoveY(lessTimer.transform.position.y, 0.25f).OnComplete(() => {
                    lessTimer.transform.DOScale(0, 0.5f);
                });
            });
        }

        /// <summary>
        /// Funcion de tiempo de partida
        /// </summary>
        public void StartTimer()
        {
            runningTimer = true;
            // Resets elapsed time to 0 and starts the countdown coroutine, which runs until
            // EndTimer clears runningTimer.
            time = 0.0f;
            StartCoroutine(Timer());
        }

        IEnumerator Timer()
        {
            while (runningTimer)
            {
                // Each pass yields before adding Time.deltaTime, so elapsed time only grows while
                // the shared pause flag is off.
                yield return new WaitForSeconds(0f);

                if (!pauseTimer)
                {
                    time += Time.deltaTime;
                }

                // Example: maxTime 120 and time 45.3 leave 74.7 s, giving minutes 1 and seconds
                // 14, shown as "01:14".
                int minutes = Mathf.FloorToInt((maxTime - time) / 60F);
                int seconds = Mathf.FloorToInt((maxTime - time) % 60);
                timeTMP.text = string.Format("{0:00}:{1:00}", minutes, seconds);

                // When time runs out the display is set to 00:00 and the round ends; the break
                // exits the loop at once.
                if (time >= maxTime)
                {
                    minutes = 0;
                    seconds = 0;
                    timeTMP.text = string.Format("{0:00}:{1:00}", minutes, seconds);
                    EndTimer();
                    EndGame();
                    break;
                }
            }
        }

        /// <summary>
        /// Indica que acaba el temporizador
        /// </summary>
        public void EndTimer()
        {
            runningTimer = false;
        }

        /// <summary>
        /// Funcion que acaba la partida
        /// </summary>
        public void EndGame()
        {
            openOrderBtn.interactable = false;
            // Clears all tickets and disables ordering so nothing continues after the time is up.
            ticketController.RestartTickets();

            puntuations.OnGameEnds();
            canShowPuntuation = false;

            ShowEndGamePanel();
        }

        private void ShowEndGamePanel() //End Animation
        {
            // Progress is saved before the end panel is animated into place.
            puntuations.SaveProgress();

            endGamePanel.SetActive(true);

            endGamePanel.transform.DOScale(endPosition.localScale, timeToMoveEndPos);
            endGamePanel.transform.DOMove(endPosition.position, timeToMoveEndPos).OnComplete(() => {

            }); ;
        }

        public void RestartGame()
        {
            // Relaunches the level kept in levelLoaded at Start.
            ScenesController.LaunchMiniGame(levelLoaded, false, true, false);
        }

        public void ReturnToMenu()
        {
            ScenesController.ReturnToMain();
        }
    }
}
