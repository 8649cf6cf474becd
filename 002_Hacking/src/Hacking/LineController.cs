/*
 * Colors a row of sprite squares on timers to show an attack. StopAttack cancels pending color
 * changes and resets the squares to white, and underAttack tracks the state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


namespace Hacking {
    public class LineController : MonoBehaviour {
        public bool underAttack = false;
        public bool lineOk = false;
        public List<SpriteRenderer> squares;
        public int position = 5;

        public GameObject panelX;
        public Button button;

        public IEnumerator Atack() {
            yield return new WaitForSeconds(1);
            underAttack = true;

            // Every square's coroutine starts in the same frame, so all of them turn red together
            // about two seconds after Atack begins; each closure captures its own square.
            foreach(SpriteRenderer o in squares) {
                StartCoroutine(MyWait(1));

                IEnumerator MyWait(float tiempo) {
                    yield return new WaitForSeconds(tiempo);
                    o.color = Color.red;
                }
            }


        }


        public bool StartAttack() {
            bool result = false;

            StartCoroutine(AttackIE());

            // StartCoroutine runs this body up to its first yield before returning, so result is
            // already true when StartAttack returns.
            IEnumerator AttackIE() {
                result = true;

                foreach (SpriteRenderer o in squares) {
                    StartCoroutine(MyWait(0.1f));

                    IEnumerator MyWait(float tiempo) {
                        yield return new WaitForSeconds(tiempo);
                        o.color = Color.blue;
                    }

                    // Squares turn blue one per second, square k at about k + 0.1 seconds, and
                    // underAttack is set squares.Count seconds after the call.
                    yield return new WaitForSeconds(1);
                }
                


                underAttack = true;

            }

            return result;
        }


        public void StopAttack() {
            StopAllCoroutines();

            foreach (SpriteRenderer o in squares) {
                StartCoroutine(MyWait(1));

                IEnumerator MyWait(float tiempo) {
                    yield return new WaitForSeconds(tiempo);
                    o.color = Color.white;
                    underAttack = false;
                }
            }
        }


    }
}
