/*
 * Makes a group of sibling buttons act as single-choice answers. A click clears every sibling,
 * marks the clicked one active, recolours them and passes its selector number to a ValidateButton.
 * The answer text and correctness come from SetButton.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class ButtonPN1 : MonoBehaviour
    {
        public List<Transform> buttons;
        public TextMeshProUGUI respuesta;
        public GameObject validate;
        public int selector;
        public bool isActive;
        public bool isCorrect;
        GameObject marco;

        void Start()
        {
            respuesta = GetComponentInChildren<TextMeshProUGUI>();
            marco = this.transform.parent.gameObject;
            
            GetComponent<Button>().onClick.AddListener(() => {
                ChangeState();
            });
            UpdateState();

            // Every child of the parent goes into buttons, this button included, so the clearing
            // loop also covers the clicked one.
            foreach (Transform button in marco.transform)
            {                
                buttons.Add(button);
            }
        }


        public void ChangeState()
        {
            foreach (Transform b in buttons)
            {                
                b.GetComponent<ButtonPN1>().isActive = false;
                b.GetComponent<ButtonPN1>().UpdateState();
            }                    
            // The loop above has already set this button inactive, so the toggle always ends true:
            // clicking the active choice keeps it selected.
            isActive = !isActive;            
            validate.GetComponent<ValidateButton>().SetSelector(selector);
            UpdateState();
        }

        void UpdateState()
        {
            if(isActive)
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
            // Looked up again here so that the text can be set even if Start has not cached
            // respuesta yet.
            respuesta = GetComponentInChildren<TextMeshProUGUI>();
            respuesta.text = _text;
            this.isCorrect = _isCorrect;
        }
    }
}
