/*
 * Drives the final password choice. ConfigurePasswords gathers the child buttons, hooks up the
 * hidden ENTER button and gives each ButtonPassword a word and a correct flag from Exercises by
 * position. TestHowManyButtonsAreActive shows ENTER only while exactly one button is selected and
 * all clues are done. Pressing ENTER disables it, waits two seconds, scores 100 or 0 and opens the
 * end window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class PasswordsController : MonoBehaviour
    {
        public GameObject validate;
        public GameObject gameController;

        public List<GameObject> buttonList = new List<GameObject>();

        public GameObject transitions;

        public void ConfigurePasswords()
        {
            GetButtons();
            SetButtons();
        }

        private void GetButtons()
        {
            foreach (Transform child in this.gameObject.transform)
            {
                // Every child except ENTER and the title text counts as a password button, so
                // child order decides which Exercises entry each one gets.
                if (child.name.Equals("ButtonENTER")) validate = child.gameObject;
                else if(!child.name.Equals("Title Password Text (TMP)")) buttonList.Add(child.gameObject);
            }

            validate.SetActive(false);

            validate.GetComponent<Button>().onClick.AddListener(() =>
            {
                ValidateFunctions();
            });
        }

        private void ValidateFunctions()
        {
            validate.GetComponent<Button>().interactable = false;
            StartCoroutine(DelegateCoroutine());
        }

        private IEnumerator DelegateCoroutine()
        {
            yield return new WaitForSeconds(2);

            ComprobarRespuesta();
            validate.SetActive(false);

            StartEndWindows();
        }

        private void SetButtons()
        {
            int num = 0;
            foreach (var button in buttonList)
            {
                string pswd = gameController.GetComponent<Exercises>().GetSuperPalabra(num);
                bool val = gameController.GetComponent<Exercises>().GetSuperValor(num);

                button.GetComponent<ButtonPassword>().InnitButton(pswd, val);
                num++;
            }
        }

        void StartEndWindows() {
            // Runs after ComprobarRespuesta has written superGame, before StartVentana7 receives
            // it.
            Puntuacion.SetTotalGame();
            transitions.GetComponent<PanelTransitionsController>().StartVentana7(Puntuacion.superGame);
        }

        public void ComprobarRespuesta()
        {
            foreach (GameObject button in buttonList)
            {
                // Scores 100 as soon as any selected button is correct. Each button checked before
                // that sets the score to 0, and an empty list leaves the scores as they were.
                if (button.GetComponent<ButtonPassword>().isActive && button.GetComponent<ButtonPassword>().isCorrect)
                {
                    Puntuacion.superExer= 100;
                    Puntuacion.superGame = 100;

                    return;
                }
                Puntuacion.superExer = 0;
                Puntuacion.superGame = 0;
            }
        }

        public void TestHowManyButtonsAreActive() {
            int ct=0;
            foreach (GameObject button in buttonList)
            {
                if (button.GetComponent<ButtonPassword>().isActive)
                {
                    ct++;
                }
            }

            // ENTER stays hidden with no selection, with several selections, or while clues
            // remain.
            if (ct == 1 && gameController.GetComponent<GameController>().allPistasDone) {
                validate.SetActive(true);
            } else validate.SetActive(false);
        }
    }
}
