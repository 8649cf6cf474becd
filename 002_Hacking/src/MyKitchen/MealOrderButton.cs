/*
 * Inspector data only: the order tab, meal type, labels, increment and decrement buttons and
 * images of an order button, plus a toAddBtn flag that starts false.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace MyKitchen
{
    public class MealOrderButton : MonoBehaviour
    {
        public OrderTab orderTab;
        public MealStatus.TypeMeal typeMeal;
        public TextMeshProUGUI nameTMP;
        public TextMeshProUGUI packTMP;
        public Button buttonIncrement;
        public Button buttonDecrement;
        public Image img;
        public SpriteRenderer crossSpr;
        public bool toAddBtn = false;
    }
}
