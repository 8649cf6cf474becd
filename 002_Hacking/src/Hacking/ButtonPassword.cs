/*
 * Password button that keeps isActive and isCorrect flags and a TextMeshPro label, with
 * InnitButton(text, isCorrect) for setup and ChangeState as its other public hook.
 */
using TMPro;
using UnityEngine;
using Hacking;

namespace Hacking
{
    public class ButtonPassword : MonoBehaviour
    {
        public bool isActive;
        public bool isCorrect;
        public TextMeshProUGUI textMeshPro;

        public void ChangeState()
        {
     
        }

        public void InnitButton(string _text, bool _isCorrect)
        {
                    
        }
    }
}
