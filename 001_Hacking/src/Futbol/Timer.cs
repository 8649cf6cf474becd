/*
 * Runs a 60-second countdown shown as whole seconds and a smaller hundredths part, and tells the
 * game panel when it reaches zero. StartTimer shows the text, sets the running flag and starts the
 * coroutine. StopTimer clears the flag, so the loop ends on its next pass without calling the
 * panel. EnableTime and DisableTime show or hide the container.
 */
using UnityEngine;

using System.Collections;
using TMPro;
using DG.Tweening;

namespace Futbol
{
    public class Timer : MonoBehaviour
    {
        public GameObject timeContainer;
        public TextMeshProUGUI timeText;
        public GamePanel gamePanel;

        private float duration;
        private bool isRunning;

        public void StartTimer()
        {
            timeText.gameObject.SetActive(true);
            isRunning = true;
            this.duration = 60;
            StartCoroutine(Contador(this.duration));
        }

        public void EnableTime()
        {
            timeContainer.SetActive(true);
        }

        public void DisableTime()
        {
            timeContainer.SetActive(false);
        }

        public void StopTimer()
        {
            isRunning = false;
        }

        IEnumerator Contador(float tiempoRestante)
        {
            // With 60 the format gives "60.00": characters 0 and 1 are the seconds, 3 and 4 the
            // hundredths, and 2 is the decimal separator, which is skipped.
            string formatedNumber = tiempoRestante.ToString("00.00");
            string numberH = formatedNumber[0].ToString() + formatedNumber[1].ToString();
            string numberL = "<size=60%>" + formatedNumber[3].ToString() + formatedNumber[4].ToString();
            while (tiempoRestante > 0 && isRunning)
            {
                // A zero wait resumes on the next frame, so deltaTime is one frame's time.
                yield return new WaitForSeconds(0);
                tiempoRestante -= Time.deltaTime;

                // The clamp makes the last frame show 00.00 rather than a negative value.
                formatedNumber = Mathf.Max(tiempoRestante, 0f).ToString("00.00");
                numberH = formatedNumber[0].ToString() + formatedNumber[1].ToString();
                numberL = "<size=60%>" + formatedNumber[3].ToString() + formatedNumber[4].ToString();

                timeText.text = numberH + ":" + numberL;
            }
            timeText.text = numberH + ":" + numberL;
            isRunning = false;
            // A countdown stopped early keeps time above zero and does not reach OnTimeIsOut.
            if (tiempoRestante <= 0)
            {
                gamePanel.OnTimeIsOut();
            }
        }
    }
}
