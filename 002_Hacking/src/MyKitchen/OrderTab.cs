/*
 * Ingredient-ordering panel with a Wallet link. Constants give each kind's coin cost and units per
 * pack. Text fields show, for bread, burger, tomato and cheese, the units left, the units to add
 * and the cost. Two static fields, typesToOrder and coinsToSpend, carry the pending order. Small
 * +1 sprites are used for add and take animations, and an alert panel with cancel and confirm
 * buttons asks before closing. Buttons feed OrderMealButtonOnClick and MealsToIncrement, while
 * CanGetMealByType and UpdateRemainingMeal check and change the stock per kind.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class OrderTab : MonoBehaviour
    {
        #region CONSTANTS

        /// <summary>
        /// Read with the *_UNITS_X_PACK values below: bread is 1 against 4 units, burger 2 against
        /// 2, and tomato, cheese, lettuce and onion 2 against 4.
        /// </summary>
        public const int BREAD_COST = 1;
        public const int BURGUER_COST = 2;
        public const int TOMATO_COST = 2;
        public const int CHEESE_COST = 2;
        public const int LETUCE_COST = 2;
        public const int ONION_COST = 2;

        /// <summary>
        /// Burger is the only kind with 2 units per pack. All the others have 4.
        /// </summary>
        public const int BREAD_UNITS_X_PACK = 4;
        public const int BURGUER_UNITS_X_PACK = 2;
        public const int TOMATO_UNITS_X_PACK = 4;
        public const int CHEESE_UNITS_X_PACK = 4;
        public const int LETUCE_UNITS_X_PACK = 4;
        public const int ONION_UNITS_X_PACK = 4;

        #endregion

        public Wallet wallet;
        public TextMeshProUGUI remainBreadTMP;
        public TextMeshProUGUI remainBurguerTMP;
        public TextMeshProUGUI remainTomatoTMP;
        public TextMeshProUGUI remainCheeseTMP;

        public TextMeshProUGUI breadToAddTMP;
        public TextMeshProUGUI burguerToAddTMP;
        public TextMeshProUGUI tomatoToAddTMP;
        public TextMeshProUGUI cheeseToAddTMP;
        /// <summary>
        /// Buttons for the kinds that can be ordered, kept separate from mealsSelectedBtn.
        /// </summary>
        public List<Button> mealsToOrderBtn;

        public TextMeshProUGUI breadCostTMP;

        public TextMeshProUGUI burguerCostTMP;
        public TextMeshProUGUI tomatoCostTMP;
        public TextMeshProUGUI cheeseCostTMP;
        public List<Button> mealsSelectedBtn;

        /// <summary>
        /// Static, so the pending list is shared by every OrderTab and survives scene loads. It
        /// stays null until something assigns it.
        /// </summary>
        public static List<MealStatus.TypeMeal> typesToOrder;

        public SpriteRenderer coinToSpendSpr;

        /// <summary>
        /// Static coin total, shared across instances and scenes, starting at 0 until set.
        /// </summary>
        public static int coinsToSpend;
        public TextMeshProUGUI coinsToSpendTMP;

        //ANIMATIONS
        public SpriteRenderer inc1Bread;

        public SpriteRenderer inc1Burguer;
        public SpriteRenderer inc1Tomato;
        public SpriteRenderer inc1Cheese;

        public SpriteRenderer get1Bread;

        public SpriteRenderer get1Burguer;
        public SpriteRenderer get1Tomato;
        public SpriteRenderer get1Cheese;

        /// <summary>
        /// Reference point for placing the text animations.
        /// </summary>
        public Transform textAnimPositionX;

        [Header("Alert Panel")] public GameObject alertPanel;
        public TextMeshProUGUI alertTMP;
        /// <summary>
        /// Belongs to the alert panel above, with confirmarBtn.
        /// </summary>
        public Button cancelarBtn;
        public Button confirmarBtn;

        #region Methods

        public void ResetValues()
        {
        }

        public void SetGameController(GameController gc)
        {
        }

        public void SetBurguerMaker(BurguerMaker bm)
        {
        }

        public bool CanGetMealByType(MealStatus.TypeMeal typeMeal)
        {
            return false;
        }

        #region Animations

        public void TextAnimationIncMeal(MealStatus.TypeMeal _typeMeal)
        {
        }

        public void TextAnimationGetMeal(MealStatus.TypeMeal _typeMeal)
        {
        }

        private void TextAnimation(SpriteRenderer _spr)
        {
        }

        #endregion

        #region Button

        public void MealsToIncrement(int toIncrement)
        {
        }

        public void CloseOrderTab()
        {
        }

        public void UpdateRemainingMeal(MealStatus.TypeMeal typeMeal, int toIncrement)
        {
        }

        /// <summary>
        /// Receives the kind, whether the click adds or removes, and the button that was pressed.
        /// </summary>
        public void OrderMealButtonOnClick(MealStatus.TypeMeal type, bool _toAdd, Button _btn)
        {
        }

        public void ResetMealsToAdd()
        {
        }

        #endregion

        #region PopUps

        public void ShowAlertPanelToCloseAnswer(string _text)
        {
        }

        public void CloseAlertPanel()
        {
        }

        #endregion

        #endregion

        #region IEnumerators

        /// <summary>
        /// Takes a start value, a target and the text field to write. As written it ends at once
        /// through yield break.
        /// </summary>
        private IEnumerator TextAnimationCoin(int _iniValue, int _targetPoints, TextMeshProUGUI _TMP)
        {
            yield break;
        }

        #endregion
    }
}
