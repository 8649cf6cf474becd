/*
 * Plays a start-up sequence: ventana1, ventana2 and ventana3 appear one second apart, and then all
 * UI elements are switched off through UiController. Two seconds later the login button becomes
 * clickable. TransitionEffect closes the panel with Utilidades.CrtCloseEffect and a DOTween
 * shrink.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Hacking
{
    public class PanelLoginController : MonoBehaviour
    {
        float waitingTime = 1;

        public GameObject ui;

        public GameObject ventana1;
        public GameObject ventana2;
        public GameObject ventana3;
        public Button loginBTN;
        public GameObject myself;

        void Start()
        {
            //reset transform position
            this.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);

            //start login animation
            StartCoroutine(SystemLaunch());
        }

        public void TransitionEffect()
        {
            Utilidades.CrtCloseEffect(myself);
            // Height shrinks in 0.1 s and width in 0.3 s, so the panel flattens to a line before
            // it narrows away.
            transform.DOScaleX(0, 0.3f);
            transform.DOScaleY(0, 0.1f);
        }

        IEnumerator SystemLaunch()
        {
            yield return new WaitForSeconds(waitingTime);

            ventana1.SetActive(true);

            yield return new WaitForSeconds(waitingTime);

            ventana2.SetActive(true);

            yield return new WaitForSeconds(waitingTime);

            ventana3.SetActive(true);

            ui.GetComponent<UiController>().SetAllUiElements(false);

            yield return new WaitForSeconds(waitingTime + 1);

            loginBTN.interactable = true;
        }
    }
}
