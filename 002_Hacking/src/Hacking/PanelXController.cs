/*
 * Drives an alert and attack sequence on a panel and on a mini panel whose first two children are
 * switched on and off. InitAlert and InitAttack each show the panel for a timed period, and
 * InitAttack ends by stopping every LineController in lines. Counters track alerts and broken
 * lines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Hacking {
    public class PanelXController : MonoBehaviour {
        public GameObject miniPanel;
        public GameObject panel;
        public List<GameObject> lines;
        public bool attackOn = false;
        public int brokenLines = 0;
        public int totalAttacks = 0;
        public float time = 3;

        public void ShowAlert() {
            StartCoroutine(EnableAlert());

            IEnumerator EnableAlert() {
                // miniPanel must have at least two children, or GetChild throws.
                miniPanel.transform.GetChild(0).gameObject.SetActive(true);
                miniPanel.transform.GetChild(1).gameObject.SetActive(false);

                // The wait is the last step, so it has no visible effect after the children are
                // switched.
                yield return new WaitForSeconds(3);
            }
        }

        public void InitAlert() {
            StartCoroutine(StartPanelX());

            IEnumerator StartPanelX() {
                miniPanel.SetActive(true);
                panel.SetActive(true);

                miniPanel.transform.GetChild(0).gameObject.SetActive(true);
                miniPanel.transform.GetChild(1).gameObject.SetActive(false);

                // time defaults to 3 seconds, and totalAttacks rises only once the wait completes.
                yield return new WaitForSeconds(time);

                totalAttacks = totalAttacks + 1;

                panel.SetActive(false);

                miniPanel.transform.GetChild(0).gameObject.SetActive(false);
                miniPanel.transform.GetChild(1).gameObject.SetActive(true);
            }

        }


        public void InitAttack() {

            StartCoroutine(StartPanelX());

            IEnumerator StartPanelX() {

                miniPanel.SetActive(true);
                panel.SetActive(true);

                miniPanel.transform.GetChild(0).gameObject.SetActive(false);
                miniPanel.transform.GetChild(1).gameObject.SetActive(true);

                // After seven seconds every line's StopAttack runs, which schedules the reset of
                // its squares one second later.
                yield return new WaitForSeconds(7);

                foreach (GameObject o in lines) {
                    o.GetComponent<LineController>().StopAttack();
                }
                panel.SetActive(false);
                attackOn = false;
                miniPanel.SetActive(false);
            }
        }

        public void BrokedLine() {
            StartCoroutine(HideAlert());

            IEnumerator HideAlert() {
                // brokenLines rises at once, before the wait, and the mini panel hides three
                // seconds later.
                brokenLines = brokenLines + 1;
                yield return new WaitForSeconds(3);
                miniPanel.transform.GetChild(0).gameObject.SetActive(false);
                miniPanel.transform.GetChild(1).gameObject.SetActive(false);
                miniPanel.SetActive(false);
            }
        }




    }
}
