/*
 * Sets up one order button for a meal type at Start: it writes the type's label and pack size,
 * fetches its sprite, and wires the increment and decrement buttons to the scene's OrderTab.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using TMPro;
using static MyKitchen.MealStatus;

namespace MyKitchen
{
    public class MealOrderButton : MonoBehaviour
    {
        public OrderTab orderTab;
        public TypeMeal typeMeal;
        public TextMeshProUGUI nameTMP;
        public TextMeshProUGUI packTMP;
        public Button buttonIncrement;
        public Button buttonDecrement;
        public Image img;
        public SpriteRenderer crossSpr;
        public bool toAddBtn;

        const string BREAD_NAME = "Pà";
        const string BURGUER_NAME = "Hamburguesa";
        const string TOMATO_NAME = "Tomàquet";
        const string CHEESE_NAME = "Formatge";
        const string LETUCE_NAME = "Enciam";
        const string ONION_NAME = "Ceba";
        // Start is called before the first frame update
        void Start()
        {
            ConfigButton();
        }

        /// <summary>
        /// Private and called only from Start, so the button is configured once, when it first
        /// starts.
        /// </summary>
        void ConfigButton()
        {
            switch (typeMeal)
            {
                // TypeMeal.None leaves both labels empty; a value without a case keeps the texts
                // set in the scene.
                case TypeMeal.None:
                    nameTMP.text = string.Empty;
                    packTMP.text = string.Empty;
                    break;
                case TypeMeal.Bread:
                    nameTMP.text = BREAD_NAME;
                    // The pack size comes from OrderTab, so a constant of 6 would show as "6 Uds".
                    packTMP.text = string.Format("{0} Uds", OrderTab.BREAD_UNITS_X_PACK);
                    break;
                case TypeMeal.Burguer:
                    nameTMP.text = BURGUER_NAME;
                    packTMP.text = string.Format("{0} Uds", OrderTab.BURGUER_UNITS_X_PACK);
                    break;
                case TypeMeal.Tomato:
                    nameTMP.text = TOMATO_NAME;
                    packTMP.text = string.Format("{0} Uds", OrderTab.TOMATO_UNITS_X_PACK);
                    break;
                case TypeMeal.Cheese:
                    nameTMP.text = CHEESE_NAME;
                    packTMP.text = string.Format("{0} Uds", OrderTab.CHEESE_UNITS_X_PACK);
                    break;
                case TypeMeal.Letuce:
                    nameTMP.text = LETUCE_NAME;
                    packTMP.text = string.Format("{0} Uds", OrderTab.LETUCE_UNITS_X_PACK);
                    break;
                case TypeMeal.Onion:
                    nameTMP.text = ONION_NAME;
                    packTMP.text = string.Format("{0} Uds", OrderTab.ONION_UNITS_X_PACK);
                    break;
                default:
                    break;
            }

            // The OrderTab is looked up in the scene here, replacing any reference set in the
            // Inspector.
            orderTab = FindAnyObjectByType<OrderTab>();

            img.sprite = Resources.GetSpriteByType(typeMeal);

            // Listeners are cleared first so a second ConfigButton call does not register each
            // click twice.
            buttonIncrement.onClick.RemoveAllListeners();
            buttonIncrement.onClick.AddListener(() =>
            {
                // The increment passes true and the decrement false, each with its own button, so
                // OrderTab can tell the direction and which control was pressed.
                orderTab.OrderMealButtonOnClick(typeMeal, true, buttonIncrement);
            });

            buttonDecrement.onClick.RemoveAllListeners();
            buttonDecrement.onClick.AddListener(() =>
            {
                orderTab.OrderMealButtonOnClick(typeMeal, false, buttonDecrement);
            });
        }
    }

}
