/*
 * Button state holder with isActive and isCorrect flags, a list of button transforms, a
 * TextMeshPro respuesta label, a validate object and an integer selector, reached through
 * ChangeState and SetButton(text, isCorrect).
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Hacking;
using UnityEngine.UI;

namespace Hacking
{
    public class ButtonPN1 : MonoBehaviour
    {
        public bool isActive;
        public bool isCorrect;
        public List<Transform> buttons;
        public TextMeshProUGUI respuesta;
        public GameObject validate;
        public int selector;

        public void ChangeState()
        {
                    
        }

        public void SetButton(string _text, bool _isCorrect)
        {
   
        }
    }
}
