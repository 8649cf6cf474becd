/*
 * Runs an attack wave over its lines. InitAttack starts AtackLoop, which keeps picking a random
 * line and asking its LineController to start an attack; only accepted attacks count. The wave
 * ends once totalAttacks are accepted or once BrokedLine has counted more than three broken lines.
 * The time field also sets how fast each line's squares turn red.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Hacking
{
    public class PanelXController : MonoBehaviour
    {

        public GameObject miniPanel;
        public GameObject panel;

        public List<GameObject> lines = new List<GameObject>();

        public bool attackOn = false;

        public int totalAttacks = 20;
        public float time = 1;

        public int brokenLines = 0;

        void Start()
        {
            //reset transform position
            this.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            miniPanel.transform.localPosition = new Vector3(0f, 0f, 0f);

            //init
            this.gameObject.SetActive(false);
        }

        void Update()
        {
        }

        public void ShowAlert()
        { 
            panel.SetActive(false);
            miniPanel.SetActive(true);
        }

        public void InitAlert()
        {
            miniPanel.SetActive(false);
            panel.SetActive(true);
        }

        public void InitAttack() { 
            attackOn = true;
            StartCoroutine(AtackLoop());
        }

        public void BrokedLine() {
            brokenLines += 1;
            // The fourth broken line ends the wave, and AtackLoop stops at its next check.
            if (brokenLines > 3) {
                attackOn = false;
                Debug.Log("Ataque NO Superado. ");
            }
        }

        IEnumerator AtackLoop()
        {
            int actualAttacks = 0;

            while (attackOn)
            {
                // With time 1 a line is tried every 0.5 s. The flag is checked again after the
                // wait because BrokedLine may have cleared it in the meantime.
                yield return new WaitForSeconds(time - 0.5f);
                if (!attackOn) break;

                int ranNum = UnityEngine.Random.Range(0, lines.Count);

                // A line already under attack or broken refuses, and that try is not counted.
                if (lines[ranNum].GetComponent<LineController>().StartAttack()) {
                    actualAttacks += 1;
                }
                

                if (actualAttacks >= totalAttacks)
                {
                    attackOn = false;
                    Debug.Log("Ataque Superado");
                }
            }

            Debug.Log("Ataque Terminado");
        }
    }
}
