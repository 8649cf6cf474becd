/*
 * Makes each letter button one of a set that holds every button in the same container sharing its
 * group or its letter. A click lights this button and darkens the rest of that set. It then passes
 * its letter and group to the panel's Panel5Controller, in listener registration order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class ButtonPN5 : MonoBehaviour
    {
        public bool isActive;
        public char letter;
        public int group;
        public GameObject panel;
        public Transform buttonsContainter;
        public List<Transform> buttons;
        void Start()
        {
            AddListeners();
            CreateButtonsList();
        }

        private void AddListeners()
        {
            GetComponent<Button>().onClick.AddListener(() => ChangeState());
            GetComponent<Button>().onClick.AddListener(() => SetLetter());
        }

        public void ChangeState()
        {
            foreach (Transform button in buttons)
            {
                button.GetComponent<ButtonPN5>().isActive = false;
                button.GetComponent<ButtonPN5>().UpdateState();
            }
            // When this button is itself in the container, it matches its own group, so the loop
            // has just cleared it and the toggle turns it on.
            isActive = !isActive;
            UpdateState();
        }

        private void CreateButtonsList()
        {
            foreach (Transform t in buttonsContainter)
            {
                //si es del mimso grup o domateixa lletra
                if (t.GetComponent<ButtonPN5>().group == group || t.GetComponent<ButtonPN5>().letter.Equals(letter))
                    buttons.Add(t);
            }
        }

        private void UpdateState()
        {
            if (isActive)
            {
                GetComponent<Image>().color = Utilidades.mediumGreen;
            }
            else
            {
                GetComponent<Image>().color = Utilidades.darkGreen;
            }
        }

        private void SetLetter()
        {
            panel.GetComponent<Panel5Controller>().SetLetterOnButton(letter, group);
        }
    }
}
