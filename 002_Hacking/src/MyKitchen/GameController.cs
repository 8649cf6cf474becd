/*
 * Drives the kitchen round's UI flow: opening the order panel, alternating between question and
 * cooking phases, scoring a type-1 answer, showing and hiding the score panel, pausing the game
 * clock and resetting the whole kitchen on restart. Several static fields (difficulty,
 * levelLoaded, numOfQuestions, runningTimer, pauseTimer) are shared state that other classes such
 * as TableCut and Resources read. OpenOrder, CheckAnswer and CloseAnswers fade buttons through
 * their material's "_FadeYAmount" value and turn off their raycasts. ReturnToGame puts all of
 * these back, so it has to run before those buttons can be pressed again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using Random = UnityEngine.Random;

namespace MyKitchen {
    public partial class GameController : MonoBehaviour {
        public Puntuations puntuations;
        public Wallet wallet;
        public Transform ShowPuntiationPos;
        public Transform HidePuntiationPos;
        public bool testerMode = false;
        /// <summary>
        /// Used as the index into the per-difficulty sprite lists in Resources.GetSpriteByType, so
        /// it must stay below their length. At 0, TableCut finishes a cut instantly instead of
        /// running the timed cut. ReturnToMenu resets it to 0.
        /// </summary>
        public static int difficulty = 0;
        /// <summary>
        /// Separate from ConfigLoader.levelLoaded. After an instant cut, TableCut restarts a
        /// stopped timer when this value is 1.
        /// </summary>
        public static int levelLoaded = 0;
        /// <summary>
        /// Phase counter for LoadPreguntaPanel. Starting from 0 it goes 0 → 3 → 1 → 3 → 1, and
        /// CheckAnswer only scores while it is still 0.
        /// </summary>
        public static int numOfQuestions = 0;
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

        [Header ("Timer")]
        public TextMeshProUGUI timeTMP;
        public static bool runningTimer = false; // set false by default; true when game timer is running
        /// <summary>
        /// True only between PauseTimer and the next ResumeTimer. TableCut reads it to restart the
        /// clock after an instant cut.
        /// </summary>
        public static bool pauseTimer = false;
        public SpriteRenderer incTimer;
        public SpriteRenderer lessTimer;

        public TextMeshProUGUI controlVersionTMP;

        [Header ("Bonus")]
        public TextMeshProUGUI bonusTMP;
        public List<Image> bonusImgList;
        public List<Image> bonusCheckImgList;

        [Header ("Bonus Animation")]
        public List<Sprite> bonusAnimSpriteList;
        public Image bonusAnimation;

        public static void ConnectApi () {
        }

        /// <summary>
        /// Always reports no connection, and ConnectApi above has an empty body.
        /// </summary>
        public static bool IsApiConnected () {
            return false; // No estamos conectados a la API
        }

        /// <summary>
        /// Updates the crate image of every meal post whose typeMeal matches, using the sprite at
        /// index _remaining in that crate's list. For example, with a four-sprite list, _remaining
        /// 3 shows the last sprite, while 4 or -1 leaves the image unchanged without logging. The
        /// crate number and meal type must resolve to a list in Resources.GetSpriteListCrate,
        /// because Count is read on the result.
        /// </summary>
        public void UpdateMealPostImage (MealStatus.TypeMeal _typeMeal, int _remaining) {
            foreach (MyKitchen.MealPost mp in mealPostsList) {
                if (mp.typeMeal == _typeMeal) {
                    Image image = mp.image;
                    List<Sprite> spriteList =
                        Resources.GetSpriteListCrate (mp.crate, _typeMeal);
                    // Out-of-range counts are skipped silently. Only a null sprite in the list or
                    // an image without a current sprite reaches the error logs below.
                    if (_remaining >= 0 &&
                        _remaining < spriteList.Count &&
                        image != null) {
                        // The sprite is swapped only when the image already has one, so an image
                        // left empty in the scene is never filled here.
                        if (spriteList[_remaining] != null &&
                            image != null &&
                            image.sprite != null) {
                            image.sprite = spriteList[_remaining];
                        } else {
                            Debug.LogError ("Remaining is: " + _remaining);
                            Debug.LogError ("Count is: " + spriteList.Count);
                            if (spriteList[_remaining] == null) {
                                Debug.LogError ("spriteList[_remaining] is null");
                            }
                            if (image == null) {
                                Debug.LogError ("image is null");
                            }
                            if (image.sprite == null) {
                                Debug.LogError ("image.sprite is null");
                            }
                            Debug.LogError (
                                "SOMETHING ON MEALPOST NULL: sprite=" +
                                spriteList[_remaining] +
                                " image=" +
                                image +
                                " typeMeal=" +
                                _typeMeal
                            );
                        }
                    }
                }
            }
        }

        // Abre el pedido
        public void OpenOrder (bool firstTime = false) {
            // Clears the fade on the open-order button's material before the button is hidden, so
            // the button is unfaded when ReturnToGame shows it again.
            Material material = openOrderBtn.GetComponent<Image> ().material;
            material.SetFloat ("_FadeYAmount", 0);
            orderPanel.SetActive (true);
            GetComponent<AudioManager> ().PauseBSG (3);
            ticketController.gameObject.SetActive (false);
            openOrderBtn.gameObject.SetActive (false);
            // The first child's sprite fades out over 0.2 s, and the meals panel is deactivated
            // only when that fade completes.
            transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0, 0.2f).OnComplete(() => mealsToOrderPanel.SetActive (false));
            // On the first opening, the flag is also passed to the order tab and the tutorial
            // starts.
            if (firstTime) {
                orderTab.Load (firstTime);
                GameInitTutorial ();
            } else {
                orderTab.Load ();
            }
            orderPanel.GetComponent<SpriteRenderer> ().DOFade (1, 0.5f);
        }

        // Panel de control de preguntas y pedidos
        public void LoadPreguntaPanel () {
            // Abre la fase de preguntas para pedir los productos aleatorios
            orderPanel.SetActive(false);
            // A call with the counter at 0, 1 or 2 calls PauseBSG(2) and jumps the counter to 3.
            // The next call reveals the order button and ticket and drops the counter to 1, so
            // later calls alternate between the two branches.
            if (numOfQuestions < 3) {
                    GetComponent<AudioManager> ().PauseBSG (2);
                    numOfQuestions = 3;
                } else if (numOfQuestions > 2) {
                    // Apertura de pedido al final de la elaboración
                    openOrderBtn.gameObject.SetActive (true);
                    ticketController.gameObject.SetActive (true);
                    // Agilizar el pago por latido
                    GetComponent<AudioManager> ().SetSpeedBPM (ticketController.timer / 128);
                    GetComponent<AudioManager> ().PauseBSG (3);
                    numOfQuestions = 1;
                }
        }

        // Accion al pulsar comprobar
        public void CheckAnswer () {
            Material material = checkBtn.GetComponent<Image> ().material;
            Debug.Log (material.GetFloat ("_FadeYAmount"));
            // A type-1 answer moves the wallet by 500 either way. This only happens while the
            // balance is above zero and numOfQuestions has not yet been advanced past 0.
            if (wallet.Punctuation > 0) {
                if (numOfQuestions == 0) {
                    wallet.AddPunctuation (pregType1.IsCorrectAnswer1 () ? 500 : -500);
                }
            }
            // Disabling the raycast and tweening "_FadeYAmount" to 1 over 0.5 s blocks a second
            // check. ReturnToGame sets both back.
            checkBtn.GetComponent<Image>().raycastTarget = false;
            material.DOFloat (1, "_FadeYAmount", 0.5f);

            mealsToOrderPanel.SetActive (true);
        }

        // Accion al pulsar cerrar
        public void CloseAnswers () {
            // Same one-shot guard as CheckAnswer: the close button stops taking clicks until
            // ReturnToGame runs.
            closeBtn.GetComponent<Image>().raycastTarget = false;
            if (numOfQuestions == 0)
                pregType1.gameObject.SetActive (false);
            mealsToOrderPanel.SetActive (true);
            // Invoke looks the method up by its string name and calls it after 2 seconds of scaled
            // time. Renaming CloseAnswerAndGoToMealOrderPanel silently stops this call, and while
            // Time.timeScale is 0 the call keeps waiting.
            Invoke ("CloseAnswerAndGoToMealOrderPanel", 2);
        }

        public void CloseAnswerAndGoToMealOrderPanel () {
            mealsToOrderPanel.SetActive (true);
        }

        /// <summary>
        /// Undoes the state left by OpenOrder, CheckAnswer and CloseAnswers. It resumes the music
        /// at the default tempo, resets the fade and raycasts of all three buttons, and shows the
        /// order panel and the kitchen objects again.
        /// </summary>
        public void ReturnToGame () {
            ticketController.gameObject.SetActive (true);
            GetComponent<AudioManager> ().FadeInSound (2);
            GetComponent<AudioManager> ().ResumeBSG ();
            GetComponent<AudioManager> ().SetDefaultSpeedBPM ();
            openOrderBtn.gameObject.SetActive (true);
            openOrderBtn.GetComponent<Image>().raycastTarget = true;
            Material materialAbrirPedido = openOrderBtn.GetComponent<Image> ().material;

            materialAbrirPedido.SetFloat ("_FadeYAmount", 0);
            Material materialCheck = checkBtn.GetComponent<Image> ().material;
            materialCheck.SetFloat ("_FadeYAmount", 0);
            checkBtn.GetComponent<Image> ().raycastTarget = true;
            Material materialClose = closeBtn.GetComponent<Image> ().material;
            materialClose.SetFloat ("_FadeYAmount", 0);
            closeBtn.GetComponent<Image> ().raycastTarget = true;
            orderPanel.SetActive (true);
            // Children 1 to 3 of the grandparent transform are reactivated by index, so this
            // depends on the order of the scene hierarchy.
            transform.parent.parent.GetChild (3).gameObject.SetActive (true);
            transform.parent.parent.GetChild (1).gameObject.SetActive (true);
            transform.parent.parent.GetChild (2).gameObject.SetActive (true);
            mealsToOrderPanel.SetActive (false);
            transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.5f); 
        }

        public void ShowPuntuation () {
            // Both triggers are found by full scene path on every call. If either object is
            // renamed or moved, Find returns null and GetComponent throws.
            Transform602 hide = GameObject.Find ("GameController/HidePuntiationPos/Hide")
                .GetComponent<Transform602> ();
            Transform602 show = GameObject.Find ("GameController/ShowPuntiationPos/Show")
                .GetComponent<Transform602> ();
            float animationTime = 1.15f;
            transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0, 0.2f).OnComplete(() => mealsToOrderPanel.SetActive (false));
            // The score panel slides in with an elastic ease over 1.15 s. The show trigger is
            // switched off at once and the hide trigger is enabled only when the move ends, so
            // neither can fire mid-animation.
            puntuations.gameObject
                .transform.DOMove (ShowPuntiationPos.position, animationTime)
                .SetEase (Ease.OutElastic).OnComplete (delegate { hide.enabled = true; });
            show.enabled = false;
        }

        public void HidePuntuation () {
            Transform602 hide = GameObject.Find ("GameController/HidePuntiationPos/Hide")
                .GetComponent<Transform602> ();
            Transform602 show = GameObject.Find ("GameController/ShowPuntiationPos/Show")
                .GetComponent<Transform602> ();
            float animationTime = 1.15f;
            transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.5f);
            // Mirror of ShowPuntuation: the show trigger comes back only after the panel has
            // finished moving out.
            puntuations.gameObject
                .transform.DOMove (HidePuntiationPos.position, animationTime)
                .SetEase (Ease.InOutExpo).OnComplete (delegate { show.enabled = true; });
            hide.enabled = false;
            // Every hide credits the wallet with Punctuations.initialPunctuation.
            wallet.AddPunctuation(Punctuations.initialPunctuation);
        }

        public void CloseOrderGet5 () {
            // Slides the object holding child 1's MovingController to endPosition over one second.
            MovingController m = transform.GetChild (1).GetComponent<MovingController> ();
            m.gameObject.transform.DOMove (endPosition.position, 1f);
        }

        /// <summary>
        /// If Time.timeScale is already 0, it only logs. Otherwise it goes through ResumeTimer to
        /// reset the flags, then overrides them to the paused state and sets timeScale to 0. This
        /// freezes everything driven by scaled time, including Invoke and WaitForSeconds.
        /// </summary>
        public static void PauseTimer () {
            var time = Time.timeScale;
            if (time == 0) {
                Debug.LogError("El tiempo ya está en pausa!");
            } else {
                ResumeTimer();
                runningTimer = false;
                pauseTimer = true;
                Time.timeScale = 0;
            }
        }

        /// <summary>
        /// Sets timeScale back to 1 whatever it was before, and marks the clock as running.
        /// </summary>
        public static void ResumeTimer () {
            Time.timeScale = 1;
            runningTimer = true;
            pauseTimer = false;
        }

        /// <summary>
        /// A negative inc shortens the ticket's remaining time.
        /// </summary>
        public void IncrementTime (int inc) {
            this.ticketController.timer += inc;
        }

        public void StartTimer () {
            // Records the wall-clock start in tchk1 and marks the shared clock as running.
            // RestartGame calls this last, after the kitchen is reset.
            tchk1 = DateTime.Now;
            GameController.runningTimer = true;
        }

        public static bool IsTimerRunning () {
            return GameController.runningTimer;
        }

        public void EndTimer () {
            // Shows only the seconds component of 2 minus CurrentTime(), without zero padding. For
            // CurrentTime() of 0.5, tsec is 1.5, TimeSpan.Seconds is 1 and the text becomes
            // "00:1"; any minutes are dropped.
            double tsec = (2f - CurrentTime ());
            TimeSpan tpara = TimeSpan.FromSeconds (tsec);
            string rest = Convert.ToString (tpara.Seconds);
            timeTMP.text = "00:" + rest;
            GameController.runningTimer = false;
        }

        public void EndGame () {
            endGamePanel.SetActive (true);
        }

        /// <summary>
        /// Rebuilds a fresh round in place without reloading the scene. The order matters: game
        /// flags are cleared first, then the kitchen objects are emptied, and only at the end do
        /// ResetGame, the tutorial and the timer start on the cleaned state.
        /// </summary>
        public void RestartGame () {
            GameInitializer.endGame = false;
            GameInitializer.gameStarted = false;
            endGamePanel.SetActive (false);
            gameObject
                .GetComponentInParent<SequenceSD> ()
                .strainer.GetComponent<TableStrainer> ()
                .ClearMeal ();
            // Each of the three cutting tables is emptied, and SetOccuped(false) below also clears
            // its meat flag.
            gameObject
                .GetComponentInParent<SequenceSD> ()
                .cutTable1.GetComponent<TableCut> ()
                .meal.typeMeal = MealStatus.TypeMeal.EMPTY;
            gameObject
                .GetComponentInParent<SequenceSD> ()
                .cutTable2.GetComponent<TableCut> ()
                .meal.typeMeal = MealStatus.TypeMeal.EMPTY;
            gameObject
                .GetComponentInParent<SequenceSD> ()
                .cutTable3.GetComponent<TableCut> ()
                .meal.typeMeal = MealStatus.TypeMeal.EMPTY;
            gameObject
                .GetComponentInParent<SequenceSD> ()
                .cutTable1.GetComponent<TableCut> ()
                .SetOccuped (false);
            gameObject
                .GetComponentInParent<SequenceSD> ()
                .cutTable2.GetComponent<TableCut> ()
                .SetOccuped (false);
            gameObject
                .GetComponentInParent<SequenceSD> ()
                .cutTable3.GetComponent<TableCut> ()
                .SetOccuped (false);
            // The tags and child names below must exist in the scene. If one is missing, a
            // NullReferenceException ends the method and the rest of the reset is skipped.
            GameObject tag1 = GameObject.FindGameObjectWithTag ("CutTable1");
            GameObject fire11 = tag1.transform.Find ("cooksitofuego_11").gameObject;
            GameObject fire12 = tag1.transform.Find ("cooksitofuego_12").gameObject;
            fire11.SetActive (false);
            fire12.SetActive (false);
            GameObject tag2 = GameObject.FindGameObjectWithTag ("CutTable2");
            GameObject fire21 = tag2.transform.Find ("cooksitofuego_21").gameObject;
            GameObject fire22 = tag2.transform.Find ("cooksitofuego_22").gameObject;
            fire21.SetActive (false);
            fire22.SetActive (false);
            GameObject tag3 = GameObject.FindGameObjectWithTag ("CutTable3");
            GameObject fire31 = tag3.transform.Find ("cooksitofuego_31").gameObject;
            GameObject fire32 = tag3.transform.Find ("cooksitofuego_32").gameObject;
            fire31.SetActive (false);
            fire32.SetActive (false);
            GetComponentInParent<SequenceSD> ()
                .cocinero
                .GetComponent<SpriteRenderer> ()
                .sprite = Resources.cocinero;
            // The current ticket object, if any, is destroyed.
            if (
                gameObject.GetComponentInParent<SequenceSD> ().ticket != null
            ) { Destroy (gameObject.GetComponentInParent<SequenceSD> ().ticket); }
            // Main-menu sprites become fully opaque and restart sprites half transparent.
            foreach (SpriteRenderer s in mainMenuBtn.GetComponents<SpriteRenderer> ()) {
                s.color =
                    new Color (s.color.r, s.color.g, s.color.b, 1f /*Opaco*/);
            }
            foreach (SpriteRenderer s in restartBtn.GetComponents<SpriteRenderer> ()) {
                s.color =
                    new Color (s.color.r, s.color.g, s.color.b, 0.5f /*Transparente*/);
            }
            // All three tables get the Resources.sartenNegra sprite back.
            GetComponentInParent<SequenceSD> ()
                .cutTable1.GetComponent<TableCut> ()
                .imageSpr.sprite =
                Resources.sartenNegra;
            GetComponentInParent<SequenceSD> ()
                .cutTable2.GetComponent<TableCut> ()
                .imageSpr.sprite =
                Resources.sartenNegra;
            GetComponentInParent<SequenceSD> ()
                .cutTable3.GetComponent<TableCut> ()
                .imageSpr.sprite =
                Resources.sartenNegra;
            GetComponent<GameInitializer> ().ResetGame ();
            GameInitTutorial ();
            StartTimer ();
        }

        /// <summary>
        /// Clears the strainer and the shared static flags before loading the main menu scene.
        /// Static fields keep their values across scene loads, so they must be reset here.
        /// </summary>
        public void ReturnToMenu () {
            gameObject
                .GetComponentInParent<SequenceSD> ()
                .strainer.GetComponent<TableStrainer> ()
                .ClearMeal ();
            difficulty = 0;
            GameInitializer.endGame = false;
            GameInitializer.gameStarted = false; // reset for next game
            SceneLoader.LoadLevel ("Snakitchen_mainmenu", false);
        }
    }
}
