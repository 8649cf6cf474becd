/*
 * Answer button that pops in with a scale tween when given a text. On press it resets itself, and
 * one second later it reports its selector to ValidateButtonPN3 and resets every button in its
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;

namespace Hacking {
    public class ButtonPN3 : MonoBehaviour {
        public bool isActive = false;
        public bool isCorrect = false;

        public List<Transform> buttons;
        public TextMeshProUGUI respuesta;
        public GameObject validate;
        public int selector = 0;


        public void ChangeState() {
            respuesta.text = "Así?";
            isActive = false;
            isCorrect = false;
            gameObject.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            gameObject.transform.DOScale(new Vector3(1, 1, 1), 1);

            // The one-second delay matches the one-second scale tween, so the selector is reported
            // after the pop finishes.
            StartCoroutine(WaitValidate());

            IEnumerator WaitValidate() {
                yield return new WaitForSeconds(1);
                validate.GetComponent<ValidateButtonPN3>().SetSelector(selector);


                foreach (Transform o in buttons) {
                    o.GetComponent<ButtonPN3>().isActive = false;
                    o.GetComponent<ButtonPN3>().isCorrect = false;

                    // Each listed button, which may include this one, loses its active and correct
                    // flags and is snapped to its parent's origin.
                    o.transform.localPosition = new Vector3(0, 0, 0);
                    o.transform.DOLocalMove(new Vector3(0, 0, 0), 1);
                }
            }

        }

        public void SetButton(string _text, bool _isCorrect) {
            respuesta.text = _text;
            isActive = true;
            isCorrect = _isCorrect;
            gameObject.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 1);

        }



    }
}
