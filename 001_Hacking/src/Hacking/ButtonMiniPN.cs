/*
 * Makes a button flip its child label between "0" and "1" on each click, keeping the label in step
 * with the private codeText.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class ButtonMiniPN : MonoBehaviour
    {
        private TextMeshProUGUI textMeshPro;
        private void Start()
        {
            textMeshPro = GetComponentInChildren<TextMeshProUGUI>();
            GetComponent<Button>().onClick.AddListener(() => ChangeState());
            Update();
        }

        public void ChangeState()
        {
            // Only "0" and "1" are swapped; any other value would be left as it is.
            if (codeText == "0")
                codeText = "1";
            else if (codeText == "1")
                codeText = "0";
            Update();
        }

        private void Update()
        {
            textMeshPro.text = codeText;
        }

        private string codeText = "0";
    }
}
