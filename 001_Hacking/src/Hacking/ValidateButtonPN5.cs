/*
 * Controls the validate button of the vowel panel. At Start the ButtonPN5 children of
 * buttonsContainter are sorted into one list per vowel. Every frame, Update makes the button
 * clickable only while each vowel has at least one active button and the panel is not finished. A
 * click marks the panel finished, which keeps the button disabled from then on.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace Hacking
{
    public class ValidateButtonPN5 : MonoBehaviour
    {
        public List<Transform> buttonsA = new List<Transform>();
        public List<Transform> buttonsE = new List<Transform>();
        public List<Transform> buttonsI = new List<Transform>();
        public List<Transform> buttonsO = new List<Transform>();
        public List<Transform> buttonsU = new List<Transform>();

        public Transform buttonsContainter;

        /// <summary>
        /// Cleared on the first click and never set back, so the button cannot be pressed twice.
        /// </summary>
        bool uncompleted=true;

        private void Start()
        {
            CreateLettersList();
          
            this.GetComponent<Button>().onClick.AddListener(() =>
            {
                EndPanel();
            });
        }

        private void Update()
        {
            // Interactable is rewritten every frame, so a value set elsewhere is overridden by the
            // next Update.
            if (AllLettersSelected() && uncompleted) {
                gameObject.GetComponent<Button>().interactable = true;
            } else {
                gameObject.GetComponent<Button>().interactable = false;  
            }
        }

        void EndPanel()
        {
            GetComponent<Button>().interactable = false;
            uncompleted = false;
        }

        void CreateLettersList() {
            foreach (Transform child in buttonsContainter) {
                // Every child needs a ButtonPN5; letters other than the five uppercase vowels are
                // ignored.
                if (child.GetComponent<ButtonPN5>().letter.Equals('A')) {
                    buttonsA.Add(child);
                }
                else if (child.GetComponent<ButtonPN5>().letter.Equals('E')) {
                    buttonsE.Add(child);
                }
                else if (child.GetComponent<ButtonPN5>().letter.Equals('I')) {
                    buttonsI.Add(child);
                }
                else if (child.GetComponent<ButtonPN5>().letter.Equals('O')) {
                    buttonsO.Add(child);
                }
                else if (child.GetComponent<ButtonPN5>().letter.Equals('U')) {
                    buttonsU.Add(child);
                }

            }

        } 

        public bool AllLettersSelected() {
            bool a = false;
            bool e = false;
            bool i = false;
            bool o = false;
            bool u = false;

            // One active button is enough for a vowel. A vowel whose list is empty never counts as
            // selected, so the method then always returns false.
            foreach (Transform item in buttonsA) {
                if (item.GetComponent<ButtonPN5>().isActive){
                    a = true;
                    break;
                }
              }
            foreach (Transform item in buttonsE) {
                if (item.GetComponent<ButtonPN5>().isActive) {
                    e = true;
                    break;
                }
            }
            foreach (Transform item in buttonsI) {
                if (item.GetComponent<ButtonPN5>().isActive) {
                    i = true;
                    break;
                }
            }
            foreach (Transform item in buttonsO) {
                if (item.GetComponent<ButtonPN5>().isActive) {
                    o = true;
                    break;
                }
            }
            foreach (Transform item in buttonsU) {
                if (item.GetComponent<ButtonPN5>().isActive) {
                    u = true;
                    break;
                }
            }

            return a && e && i && o && u;

        }
    }
}
