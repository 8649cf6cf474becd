/*
 * Shows the validate object one second after ConfigurePasswords is called. When ComprobarRespuesta
 * runs, it reports the game as finished to the GameControllerHacking component on the
 * gameController object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Hacking
{
    public class PasswordsController : MonoBehaviour
    {
        public List<GameObject> buttonList;
        public GameObject validate;
        public GameObject gameController;
        public GameObject transitions;

        public void ConfigurePasswords()
        {
            StartCoroutine(WaitABit());
        }

        public void ComprobarRespuesta()
        {
            Finish();
        }

        public void TestHowManyButtonsAreActive()
        {

        }

        IEnumerator WaitABit()
        {
            yield return new WaitForSeconds(1);
            validate.SetActive(true);
        }

        void Finish()
        {
            gameController.GetComponent<GameControllerHacking>().OnGameFinished();
        }
    }
}
