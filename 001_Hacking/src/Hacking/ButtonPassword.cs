/*
 * Drives one toggle button in a password list. InnitButton sets the label and the correct flag and
 * wires clicks to ChangeState. ChangeState flips the state, recolours the button and label, then
 * asks the parent PasswordsController to recount active buttons.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
public class ButtonPassword : MonoBehaviour
{
    public bool isActive = true;
    public bool isCorrect;
    public TextMeshProUGUI textMeshPro;

    public void ChangeState()
    {
        isActive = !isActive;

        if (isActive)
        {
            GetComponent<Image>().color = Utilidades.darkGreen;
            textMeshPro.color = Utilidades.lightGreen;
        } 
        else
        {
            GetComponent<Image>().color = Color.black;
            textMeshPro.color = Utilidades.darkGreen;
        }

        // Requires a PasswordsController on this object or an ancestor.
        GetComponentInParent<PasswordsController>().TestHowManyButtonsAreActive();
    }

    public void InnitButton(string _text, bool _isCorrect)
    {   
        textMeshPro = GetComponentInChildren<TextMeshProUGUI>();

        // Every call adds another listener, so initialising twice makes one click toggle twice.
        GetComponent<Button>().onClick.AddListener(() => ChangeState());

        textMeshPro.text = _text;
        isCorrect = _isCorrect;
    }

}
}
