/*
 * Holds a grid square's value and sprite and tests whether that value occurs in a goal array.
 */
using UnityEngine;
using TMPro;

namespace Hacking{
    public class SquareProperties : MonoBehaviour {
        

        public int value = 0;
        public int positionOnLine = 0;

        public void InitColors() {
            GetComponent<SpriteRenderer>().color = Color.white;
        }




        public void SetSquare(int _value, Sprite _icon) {


            // This value is what FindOnGoals compares against the goals.
            value = _value;
            GetComponent<SpriteRenderer>().sprite = _icon;
        }


        public bool FindOnGoals(int[] _goals) {
            bool find = false; 

            // Scans the whole array without stopping early; an empty array gives false.
            for (int i = 0; i < _goals.Length; i++) {
                if (_goals[i] == value) {
                    find = true;
                }
            }

            return find;
        }



    }
}
