using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace MyKitchen
{
    /// <summary>
    /// Manages the meal order tab
    /// </summary>
    public class OrderTab : MonoBehaviour
    {
        // References to other scripts
        private GameController gameController;
        private BurguerMaker burguerMaker;
        public Wallet wallet;

        #region Remaining meal amount

        // References to TMP with the remaining amount of each meal
        public TextMeshProUGUI remainBreadTMP;
        public TextMeshProUGUI remainBurguerTMP;
        public TextMeshProUGUI remainTomatoTMP;
        public TextMeshProUGUI remainCheeseTMP;

        // Remaining meal amount
        private int remainingBread;
        private int remainingBurguer;
        private int remainingTomato;
        private int remainingCheese;

        #endregion

        #region Meals to add

        // Amount of meals to add
        private int breadToAdd;
        private int burgerToAdd;
        private int tomatoToAdd;
        private int cheeseToAdd;

        // List of meals selected to order
        public static List<MealStatus.TypeMeal> typesToOrder = new List<MealStatus.TypeMeal>();

        // References to TMP with the amount of meals to add
        public TextMeshProUGUI breadToAddTMP;
        public TextMeshProUGUI burguerToAddTMP;
        public TextMeshProUGUI tomatoToAddTMP;
        public TextMeshProUGUI cheeseToAddTMP;

        // List of buttons to set meals order
        public List<Button> mealsToOrderBtn;

        #endregion

        #region Meal Cost

        // Meal cost constants
        public const int BREAD_COST  = 1;
        public const int BURGUER_COST = 2;
        public const int TOMATO_COST  = 2;
        public const int CHEESE_COST = 2;
        public const int LETUCE_COST = 2;
        public const int ONION_COST = 2;

        // Units received per pack of each meal
        public const int BREAD_UNITS_X_PACK = 4;
        public const int BURGUER_UNITS_X_PACK = 2;
        public const int TOMATO_UNITS_X_PACK = 4;
        public const int CHEESE_UNITS_X_PACK = 4;
        public const int LETUCE_UNITS_X_PACK = 4;
        public const int ONION_UNITS_X_PACK = 4;

        // References to TMP with the meal selected cost
        public TextMeshProUGUI breadCostTMP;
        public TextMeshProUGUI burguerCostTMP;
        public TextMeshProUGUI tomatoCostTMP;
        public TextMeshProUGUI cheeseCostTMP;

        // List of buttons to set meals cost
        public List<Button> mealsSelectedBtn;

        // SpriteRenderer coin to spend position
        public SpriteRenderer coinToSpendSpr;
        private Vector3 iniPosCoinSpend;

        // Meal cost
        public static int coinsToSpend;

        // Reference to TMP where the meal cost is shown
        public TextMeshProUGUI coinsToSpendTMP;

        #endregion

        #region Purchase Text Animation Variables

        // References to increment counter text
        public SpriteRenderer inc1Bread;
        public SpriteRenderer inc1Burguer;
        public SpriteRenderer inc1Tomato;
        public SpriteRenderer inc1Cheese;
        public SpriteRenderer get1Bread;
        public SpriteRenderer get1Burguer;
        public SpriteRenderer get1Tomato;
        public SpriteRenderer get1Cheese;

        public Transform textAnimPositionX;

        private Vector3 inc1EndScaleBread;
        private Vector3 inc1EndScaleBurguer;
        private Vector3 inc1EndScaleTomato;
        private Vector3 inc1EndScaleCheese;

        #endregion

        #region Alert Panel

        [Header("Alert Panel")]
        // References to the alert panel
        public GameObject alertPanel;
        public TextMeshProUGUI alertTMP;
        public Button cancelarBtn;
        public Button confirmarBtn;

        #endregion

        /// <summary>
        /// Initializes the script
        /// </summary>
        void Start()
        {
            // Initialization of references
            iniPosCoinSpend = coinToSpendSpr.transform.localPosition;
        }

        /// <summary>
        /// Resets all the values
        /// </summary>
        public void ResetValues()
        {
            /// Sets remaining values to zero
            // Gets initial values
            remainingBread = 0;
            remainingBurguer = 0;
            remainingTomato = 0;
            remainingCheese = 0;

            // Resets the meal TMP count
            remainBreadTMP.text = "x" + remainingBread;
            remainBurguerTMP.text = "x" + remainingBurguer;
            remainTomatoTMP.text = "x" + remainingTomato;
            remainCheeseTMP.text = "x" + remainingCheese;

            /// Sets meal cost to zero
            // Gets initial values
            coinsToSpend = 0;

            // Resets the meal cost TMP
            coinsToSpendTMP.text = coinsToSpend.ToString();

            /// Sets meal cost TMP to base values
            // Gets initial values
            breadCostTMP.text = BREAD_COST.ToString();
            burguerCostTMP.text = BURGUER_COST.ToString();
            tomatoCostTMP.text = TOMATO_COST.ToString();
            cheeseCostTMP.text = CHEESE_COST.ToString();

            // Resets meals to add count
            ResetMealsToAdd();

            // Hides text animation
            HideTextAnimation();
        }

        /// <summary>
        /// Hides text animation that plays when a meal is ordered
        /// </summary>
        private void HideTextAnimation()
        {
            // Only the first call finds the texts at full scale; later calls find them shrunk to zero.
            if (inc1EndScaleBread == Vector3.zero)
            {
                inc1EndScaleBread = inc1Bread.transform.localScale;
                inc1EndScaleBurguer = inc1Burguer.transform.localScale;
                inc1EndScaleTomato = inc1Tomato.transform.localScale;
                inc1EndScaleCheese = inc1Cheese.transform.localScale;
            }

            inc1Bread.transform.DOScale(0, 0);
            inc1Bread.transform.DOMove(new Vector3(textAnimPositionX.position.x, remainBreadTMP.transform.position.y, remainBreadTMP.transform.position.z), 0);
            inc1Burguer.transform.DOScale(0, 0);
            inc1Burguer.transform.DOMove(new Vector3(textAnimPositionX.position.x, remainBurguerTMP.transform.position.y, remainBurguerTMP.transform.position.z), 0);
            inc1Tomato.transform.DOScale(0, 0);
            inc1Tomato.transform.DOMove(new Vector3(textAnimPositionX.position.x, remainTomatoTMP.transform.position.y, remainTomatoTMP.transform.position.z), 0);
            inc1Cheese.transform.DOScale(0, 0);
            inc1Cheese.transform.DOMove(new Vector3(textAnimPositionX.position.x, remainCheeseTMP.transform.position.y, remainCheeseTMP.transform.position.z), 0);

            get1Bread.transform.DOScale(0, 0);
            get1Bread.transform.DOMove(new Vector3(textAnimPositionX.position.x, remainBreadTMP.transform.position.y, remainBreadTMP.transform.position.z), 0);
            get1Burguer.transform.DOScale(0, 0);
            get1Burguer.transform.DOMove(new Vector3(textAnimPositionX.position.x, remainBurguerTMP.transform.position.y, remainBurguerTMP.transform.position.z), 0);
            get1Tomato.transform.DOScale(0, 0);
            get1Tomato.transform.DOMove(new Vector3(textAnimPositionX.position.x, remainTomatoTMP.transform.position.y, remainTomatoTMP.transform.position.z), 0);
            get1Cheese.transform.DOScale(0, 0);
            get1Cheese.transform.DOMove(new Vector3(textAnimPositionX.position.x, remainCheeseTMP.transform.position.y, remainCheeseTMP.transform.position.z), 0);
        }

        /// <summary>
        /// Sets the GameController reference
        /// </summary>
        /// <param name="gc">GameController reference</param>
        public void SetGameController(GameController gc)
        {
            gameController = gc;
        }

        /// <summary>
        /// Sets the BurguerMaker reference
        /// </summary>
        /// <param name="bm">BurguerMaker reference</param>
        public void SetBurguerMaker(BurguerMaker bm)
        {
            burguerMaker = bm;
        }

        /// <summary>
        /// Checks if the meal tipe passed has enough to make a burguer
        /// </summary>
        /// <param name="typeMeal">Meal type</param>
        /// <returns>If the meal type passed has enough to make a burguer</returns>
        public bool CanGetMealByType(MealStatus.TypeMeal typeMeal)
        {
            switch(typeMeal)
            {
                default:
                    return false;
                case MealStatus.TypeMeal.Bread:
                    return remainingBread > 0;
                case MealStatus.TypeMeal.Burguer:
                    return remainingBurguer > 0;
                case MealStatus.TypeMeal.Tomato:
                    return remainingTomato > 0;
                case MealStatus.TypeMeal.Cheese:
                    return remainingCheese > 0;
            }
        }

        /// <summary>
        /// Increments the meal amount received with the text animation
        /// </summary>
        public void TextAnimationIncMeal(MealStatus.TypeMeal _typeMeal)
        {
            SpriteRenderer sprToAnim;
            Vector3 scaleMax;

            switch (_typeMeal)
            {
                default:
                    sprToAnim = inc1Bread;
                    scaleMax = inc1EndScaleBread;
                    break;
                case MealStatus.TypeMeal.Burguer:
                    sprToAnim = inc1Burguer;
                    scaleMax = inc1EndScaleBurguer;
                    break;
                case MealStatus.TypeMeal.Tomato:
                    sprToAnim = inc1Tomato;
                    scaleMax = inc1EndScaleTomato;
                    break;
                case MealStatus.TypeMeal.Cheese:
                    sprToAnim = inc1Cheese;
                    scaleMax = inc1EndScaleCheese;
                    break;
            }

            sprToAnim.transform.DOScale(scaleMax, 0.5f).OnComplete(() =>
            {
                sprToAnim.transform.DOMove(new Vector3(textAnimPositionX.position.x, sprToAnim.transform.position.y, sprToAnim.transform.position.z), 0.25f).OnComplete(() =>
                {
                    sprToAnim.transform.DOScale(0, 0.5f);
                });
            });
        }
        public void TextAnimationGetMeal(MealStatus.TypeMeal _typeMeal)
        {
            SpriteRenderer sprToAnim;
            Vector3 scaleMax;

            switch (_typeMeal)
            {
                default:
                    sprToAnim = get1Bread;
                    scaleMax = inc1EndScaleBread;
                    break;
                case MealStatus.TypeMeal.Burguer:
                    sprToAnim = get1Burguer;
                    scaleMax = inc1EndScaleBurguer;
                    break;
                case MealStatus.TypeMeal.Tomato:
                    sprToAnim = get1Tomato;
                    scaleMax = inc1EndScaleTomato;
                    break;
                case MealStatus.TypeMeal.Cheese:
                    sprToAnim = get1Cheese;
                    scaleMax = inc1EndScaleCheese;
                    break;
            }

            sprToAnim.transform.DOScale(scaleMax, 0.5f).OnComplete(() =>
            {
                sprToAnim.transform.DOMove(new Vector3(textAnimPositionX.position.x, sprToAnim.transform.position.y, sprToAnim.transform.position.z), 0.25f).OnComplete(() =>
                {
                    sprToAnim.transform.DOScale(0, 0.5f);
                });
            });
        }

        /// <summary>
        /// Adds <c>toIncrement</c> to every meal type selected to order
        /// </summary>
        /// <param name="toIncrement">Amount of meals to add</param>
        public void MealsToIncrement(int toIncrement)
        {
            foreach(MealStatus.TypeMeal mealType in typesToOrder)
            {
                UpdateRemainingMeal(mealType, toIncrement);
            }
        }

        /// <summary>
        /// Closes the order tab panel
        /// </summary>
        public void CloseOrderTab()
        {
            StartCoroutine(UpdateTMPCount(coinsToSpendTMP, coinsToSpend, 0));
            StartCoroutine(wallet.IncrementWalletCoins(-coinsToSpend, false));
            coinsToSpend = 0;

            UpdateRemainingMeal(MealStatus.TypeMeal.Bread, breadToAdd*OrderTab.BREAD_UNITS_X_PACK);
            UpdateRemainingMeal(MealStatus.TypeMeal.Burguer, burgerToAdd*OrderTab.BURGUER_UNITS_X_PACK);
            UpdateRemainingMeal(MealStatus.TypeMeal.Tomato, tomatoToAdd*OrderTab.TOMATO_UNITS_X_PACK);
            UpdateRemainingMeal(MealStatus.TypeMeal.Cheese, cheeseToAdd*OrderTab.CHEESE_UNITS_X_PACK);

            gameController.ReturnToGame();

            ResetMealsToAdd();
        }

        /// <summary>
        /// Adds the amount passed to the remaining meals of the type passed
        /// </summary>
        public void UpdateRemainingMeal(MealStatus.TypeMeal typeMeal, int toIncrement)
        {
            switch (typeMeal)
            {
                default:
                    return;
                case MealStatus.TypeMeal.Bread:
                    remainingBread+=toIncrement;
                    remainBreadTMP.text = "x" + remainingBread;

                    gameController.UpdateMealPostImage(typeMeal, remainingBread);
                    break;
                case MealStatus.TypeMeal.Burguer:
                    remainingBurguer+=toIncrement;
                    remainBurguerTMP.text = "x" + remainingBurguer;

                    gameController.UpdateMealPostImage(typeMeal, remainingBurguer);
                    break;
                case MealStatus.TypeMeal.Tomato:
                    remainingTomato+=toIncrement;
                    remainTomatoTMP.text = "x" + remainingTomato;

                    gameController.UpdateMealPostImage(typeMeal, remainingTomato);
                    break;
                case MealStatus.TypeMeal.Cheese:
                    remainingCheese+=toIncrement;
                    remainCheeseTMP.text = "x" + remainingCheese;

                    gameController.UpdateMealPostImage(typeMeal, remainingCheese);
                    break;
                case MealStatus.TypeMeal.None:
                    remainingBread+=toIncrement;
                    remainBreadTMP.text = "x" + remainingBread;

                    remainingBurguer+=toIncrement;
                    remainBurguerTMP.text = "x" + remainingBurguer;

                    remainingTomato+=toIncrement;
                    remainTomatoTMP.text = "x" + remainingTomato;

                    remainingCheese+=toIncrement;
                    remainCheeseTMP.text = "x" + remainingCheese;

                    gameController.UpdateMealPostImage(MealStatus.TypeMeal.Bread, remainingBread);
                    gameController.UpdateMealPostImage(MealStatus.TypeMeal.Burguer, remainingBurguer);
                    gameController.UpdateMealPostImage(MealStatus.TypeMeal.Tomato, remainingTomato);
                    gameController.UpdateMealPostImage(MealStatus.TypeMeal.Cheese, remainingCheese);

                    break;
            }
        }

        /// <summary>
        /// Adds or removes the meal type from the order list
        /// </summary>
        /// <param name="type">Meal type to update</param>
        /// <param name="_toAdd">If the meal type add or remove</param>
        /// <param name="_btn">Button pressed</param>
        public void OrderMealButtonOnClick(MealStatus.TypeMeal type, bool _toAdd, Button _btn)
        {
            if(_toAdd)
                typesToOrder.Add(type);
            else
                typesToOrder.Remove(type);

            UpdateMealToAddTMP(type, _toAdd, _btn);
        }

        /// <summary>
        /// Updates the TMP with the actual meals amount to add
        /// </summary>
        /// <param name="type">Meal type to update</param>
        /// <param name="_toAdd">If the meal type add or remove</param>
        /// <param name="_btn">Button pressed</param>
        private void UpdateMealToAddTMP(MealStatus.TypeMeal type, bool _toAdd, Button _btn)
        {
            bool canSpend = true;

            switch (type)
            {
                case MealStatus.TypeMeal.Bread:
                    if(_toAdd)
                    {
                        if(!Wallet.HaveEnoughCoinsToBuy(coinsToSpend + BREAD_COST))
                        {
                            canSpend = false;
                        }
                        else
                        {
                            breadToAdd++;
                            StartCoroutine(UpdateTMPCount(coinsToSpendTMP, coinsToSpend, coinsToSpend + BREAD_COST));
                            coinsToSpend += BREAD_COST;
                        }
                    }
                    else if(breadToAdd > 0)
                    {
                        breadToAdd--;
                        StartCoroutine(UpdateTMPCount(coinsToSpendTMP, coinsToSpend, coinsToSpend - BREAD_COST));
                        coinsToSpend -= BREAD_COST;
                    }

                    breadToAddTMP.text = string.Format("{0}", breadToAdd.ToString());
                    break;
                case MealStatus.TypeMeal.Burguer:
                    if(_toAdd)
                    {
                        if(!Wallet.HaveEnoughCoinsToBuy(coinsToSpend + BURGUER_COST))
                        {
                            canSpend = false;
                        }
                        else
                        {
                            burgerToAdd++;
                            StartCoroutine(UpdateTMPCount(coinsToSpendTMP, coinsToSpend, coinsToSpend + BURGUER_COST));
                            coinsToSpend += BURGUER_COST;
                        }
                    }
                    else if(burgerToAdd > 0)
                    {
                        burgerToAdd--;
                        StartCoroutine(UpdateTMPCount(coinsToSpendTMP, coinsToSpend, coinsToSpend - BURGUER_COST));
                        coinsToSpend -= BURGUER_COST;
                    }

                    burguerToAddTMP.text = string.Format("{0}", burgerToAdd.ToString());
                    break;
                case MealStatus.TypeMeal.Tomato:
                    if(_toAdd)
                    {
                        if(!Wallet.HaveEnoughCoinsToBuy(coinsToSpend + TOMATO_COST))
                        {
                            canSpend = false;
                        }
                        else
                        {
                            tomatoToAdd++;
                            StartCoroutine(UpdateTMPCount(coinsToSpendTMP, coinsToSpend, coinsToSpend + TOMATO_COST));
                            coinsToSpend += TOMATO_COST;
                        }
                    }
                    else if(tomatoToAdd > 0)
                    {
                        tomatoToAdd--;
                        StartCoroutine(UpdateTMPCount(coinsToSpendTMP, coinsToSpend, coinsToSpend - TOMATO_COST));
                        coinsToSpend -= TOMATO_COST;
                    }

                    tomatoToAddTMP.text = string.Format("{0}", tomatoToAdd.ToString());
                    break;
                case MealStatus.TypeMeal.Cheese:
                    if(_toAdd)
                    {
                        if(!Wallet.HaveEnoughCoinsToBuy(coinsToSpend + CHEESE_COST))
                        {
                            canSpend = false;
                        }
                        else
                        {
                            cheeseToAdd++;
                            StartCoroutine(UpdateTMPCount(coinsToSpendTMP, coinsToSpend, coinsToSpend + CHEESE_COST));
                            coinsToSpend += CHEESE_COST;
                        }
                    }
                    else if(cheeseToAdd > 0)
                    {
                        cheeseToAdd--;
                        StartCoroutine(UpdateTMPCount(coinsToSpendTMP, coinsToSpend, coinsToSpend - CHEESE_COST));
                        coinsToSpend -= CHEESE_COST;
                    }

                    cheeseToAddTMP.text = string.Format("{0}", cheeseToAdd.ToString());
                    break;
            }

            if(!canSpend)
            {
                wallet.NoMoneyAnimation(_btn, coinToSpendSpr.gameObject, iniPosCoinSpend);
            }
        }

        /// <summary>
        /// Animates a TMP count from an initial value to a target value
        /// </summary>
        /// <param name="_TMP">TMP to update</param>
        /// <param name="_iniValue">Initial value</param>
        /// <param name="_targetPoints">Final value</param>
        private IEnumerator UpdateTMPCount(TextMeshProUGUI _TMP, int _iniValue, int _targetPoints)
        {
            float duration = 0.25f; // Time the animation lasts
            float elapsed = 0f;
            int _coins = _iniValue;
            int lastCoins = _coins;

            while (elapsed < duration)
            {
                elapsed += Time.deltaTime; // Add the time transcured since last frame to the timer
                float t = Mathf.Clamp01(elapsed / duration); // Takes 1 when elapsed is more than duration

                _coins = Mathf.RoundToInt(Mathf.Lerp(_iniValue, _targetPoints, t)); // Takes the value between initial and final value relative to <c>t</c>

                // Changes the text only if the integer variable changes to avoid overusing
                if (_coins != lastCoins)
                {
                    lastCoins = _coins;
                    _TMP.text = _coins.ToString();
                }

                yield return null; // Waits until next frame to execute next iteration
            }

            _TMP.text = _coins.ToString();
        }

        /// <summary>
        /// Resets the meals to add
        /// </summary>
        public void ResetMealsToAdd()
        {
            breadToAdd = 0;
            breadToAddTMP.text = string.Format("{0}", breadToAdd.ToString());

            burgerToAdd = 0;
            burguerToAddTMP.text = string.Format("{0}", burgerToAdd.ToString());

            tomatoToAdd = 0;
            tomatoToAddTMP.text = string.Format("{0}", tomatoToAdd.ToString());

            cheeseToAdd = 0;
            cheeseToAddTMP.text = string.Format("{0}", cheeseToAdd.ToString());
        }

        /// <summary>
        /// Shows the elements in the alert panel
        /// </summary>
        public void ShowAlertPanelToCloseAnswer(string _text)
        {
            alertTMP.text = _text;
            alertPanel.SetActive(true);

            cancelarBtn.onClick.RemoveAllListeners();
            cancelarBtn.onClick.AddListener(() =>
            {
                CloseAlertPanel();
            });
            confirmarBtn.onClick.RemoveAllListeners();
            confirmarBtn.onClick.AddListener(() =>
            {
                gameController.CloseAnswerAndGoToMealOrderPanel();
            });
            confirmarBtn.onClick.AddListener(() =>
            {
                CloseAlertPanel();
            });
        }

        /// <summary>
        /// Resets the elements in the alert panel
        /// </summary>
        public void CloseAlertPanel()
        {
            alertTMP.text = string.Empty;
            
            alertPanel.SetActive(false);
        }
    }
}
