/*
 * Draws one square of the guessing grid. It holds its placed value, icon and column, and when
 * scored it colours itself by how the value compares with the goals.
 */
using UnityEngine;

namespace Hacking
{
    public class SquareProperties : MonoBehaviour
    {
        private SpriteRenderer icon;
        private SpriteRenderer square;
        public int value;
        public int positionOnLine;
        Color darkGreen;
        Color mediumGreen;
        Color lightGreen;
        Color mediumRed;
        private void Start()
        {
            //Configuramos la propiedad inicial
            square = GetComponent<SpriteRenderer>();
            // Element 0 is this object's own renderer, so index 1 is the first child renderer,
            // which shows the icon.
            icon = GetComponentsInChildren<SpriteRenderer>()[1];
            InitColors();
        }

        public void InitColors()
        {
            ColorUtility.TryParseHtmlString("#14672D", out darkGreen);
            ColorUtility.TryParseHtmlString("#22B14C", out mediumGreen);
            ColorUtility.TryParseHtmlString("#B5E61D", out lightGreen);
            ColorUtility.TryParseHtmlString("#B21F1F", out mediumRed);
        }

        public void SetSquare(int _value, Sprite _icon)
        {
            icon.sprite = _icon;
            value = _value;
        }

        public bool FindOnGoals(int[] _goals)
        {
            // An exact column match gives medium green and true; a value present elsewhere gives
            // light green and false; otherwise medium red. With goals {3,7,1,9,0}, value 7 in
            // column 1 is exact, and in column 0 it is only present.
            if (_goals[positionOnLine] == value)
            {
                square.color = mediumGreen;
                return true;
            }
            for (int i = 0; i < 5; i++)
            {
                if (_goals[i] == value)
                {
                    square.color = lightGreen;
                    return false;
                }
            }
            square.color = mediumRed;
            return false;
        }
    }
}
