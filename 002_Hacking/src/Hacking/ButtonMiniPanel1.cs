/*
 * Button component carrying an isSelected flag and a parameterless ChangeState hook.
 */
using TMPro;
using UnityEngine;
using Hacking;

namespace Hacking
{
    public class ButtonMiniPanel1 : MonoBehaviour
    {
        public bool isSelected;

        public void ChangeState()
        {
        }
    }
}
