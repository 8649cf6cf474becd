/*
 * Counts the game's remaining time down in a coroutine and shows it as mm:ss. The time display
 * stays hidden until 10 seconds or less remain. StartTimer takes the starting time from gamePanel.
 * While gamePanel.panel3 is set, the coroutine instead restarts itself a frame later with the
 * captcha time from Panel3Controller. The countdown pauses while CFX_Demo_RotateCamera.rotating is
 * true. At zero it forces the end board unless the menu is paused or the tutorial is running.
 */
using System.Collections;
using TMPro;
using UnityEngine;


namespace Futbol
{
    public class Timer : MonoBehaviour
    {
        public GameObject timeContainer;
        public TextMeshProUGUI timeText;
        public GamePanel gamePanel;

        /// <summary>
        /// Holds the latest countdown so StopTimer can stop it; the panel3 branch replaces it with
        /// the restarted one.
        /// </summary>
        private Coroutine timerCoroutine;

        // Inicio el temporizador del Juego
        public void StartTimer()
        {
            timerCoroutine = StartCoroutine(_StartTimer(gamePanel.time));
        }

        // Activo los tiempos
        public void EnableTime() => timeContainer.SetActive(true);

        // Desactivo los tiempos
        public void DisableTime() => timeContainer.SetActive(false);

        // Inicio del temporizador
        private IEnumerator _StartTimer(float tiempoRestante)
        {
            if (gamePanel.panel3)
            {
                yield return new WaitForSeconds(Time.deltaTime);
                timerCoroutine = StartCoroutine(_StartTimer(gamePanel.Panel3Controller.GetTimeCaptcha()));
                yield break;
            }

            DisableTime();

            while (true)
            {
                yield return new WaitUntil(() => CFX_Demo_RotateCamera.rotating is false);
                yield return new WaitForSeconds(Time.deltaTime);
                // MoveTowards stops exactly at 0 and never goes below, so the != 0 test ends the
                // loop; e.g. 0.01 left with a 0.016 frame gives 0.
                tiempoRestante = Mathf.MoveTowards(tiempoRestante, 0f, Time.deltaTime);

                if (tiempoRestante != 0)
                {
                    int minutos = Mathf.FloorToInt(tiempoRestante / 60f);
                    // e.g. 75.4 seconds gives 1 minute and 15 seconds, shown as 01:15.
                    int segundos = Mathf.FloorToInt(tiempoRestante % 60f);

                    if (tiempoRestante <= 10f)
                        EnableTime();

                    timeText.text = $"{minutos:00}:{segundos:00}";
                }
                else
                {
                    //=================
                    //Temporizador detenido
                    //=================
                    if (!gamePanel.MenuPaused() && !TutorialManager.Instance._InTutorial())
                    {
                        // The end board is forced only when not paused and not in the tutorial.
                        gamePanel.ShowTableroEndGameForce();
                    }

                    break;
                }
            }
        }

        // Para el temporizador 
        public void StopTimer()
        {
            // Null until StartTimer has run, so an earlier call does nothing.
            if (timerCoroutine != null)
                StopCoroutine(timerCoroutine);
        }

    }
}
