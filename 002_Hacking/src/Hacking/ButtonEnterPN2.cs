/*
 * Joins the digits shown on a list of labels into one string, passes it to Panel2Controller, then
 * clears it so the next press starts fresh.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

namespace Hacking {
    public class ButtonEnterPN2: MonoBehaviour {
        public List<TextMeshProUGUI> buttonsCode;
        public string binariCode;
        public GameObject panel2Controller;
        
        public void SetLetterOnButton() {
            foreach (TextMeshProUGUI o in buttonsCode) {
                // Labels that don't read exactly "1" or "0" are skipped, so labels "1", "x", "0"
                // give "10".
                if (o.text == "1" || o.text == "0") {
                    binariCode += o.text;
                }
            }
            Debug.Log(binariCode);

            panel2Controller.transform.GetComponent<Panel2Controller>().SetLetterOnPosition(binariCode);
            binariCode = "";


        }
    }
}
