/*
 * Makes each button one option in a group made of its parent's children. A click clears the whole
 * group, activates this one, recolours it and reports its selector number to a ValidateButtonPN3.
 * SetButton fills in the option's text and whether it is correct.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class ButtonPN3 : MonoBehaviour
    {
        public bool isActive;
        public bool isCorrect;
        private GameObject marco;
        public List<Transform> buttons;
        public TextMeshProUGUI respuesta;
        public GameObject validate;
        public int selector;
        void Start()
        {
            respuesta = GetComponentInChildren<TextMeshProUGUI>();
            marco = transform.parent.gameObject;
            GetComponent<Button>().onClick.AddListener(() => ChangeState());
            UpdateState();
            //Creem la llista de botons(els botons del mateix marc)
            foreach (Transform child in marco.transform)
            {
                buttons.Add(child);
            }
        }

        public void ChangeState()
        {
            foreach (Transform button in buttons)
            {
                button.GetComponent<ButtonPN3>().isActive = false;
                button.GetComponent<ButtonPN3>().UpdateState();
            }
            // The loop covers all of the parent's children, this button included, so it was just
            // reset to false and the toggle always leaves it active; clicking an already chosen
            // option keeps it chosen.
            isActive = !isActive;

            validate.GetComponent<ValidateButtonPN3>().SetSelector(selector);

            UpdateState();
        }

        private void UpdateState()
        {
            if (isActive)
            {
                GetComponent<Image>().color = Utilidades.darkGreen;
                respuesta.color = Utilidades.lightGreen;
            }
            else
            {
                GetComponent<Image>().color = Color.black;
                respuesta.color = Utilidades.darkGreen;
            }

        }

        public void SetButton(string _text, bool _isCorrect)
        {
            // Looked up again here because it can be called before this object's Start has set
            // respuesta.
            respuesta = GetComponentInChildren<TextMeshProUGUI>();
            respuesta.text = _text;
            isCorrect = _isCorrect;
        }
    }

}
