/*
 * Animates one line under attack and lets the player stop it. StartAttack runs the Atack coroutine
 * only while lineOk is true. The coroutine turns the squares red one at a time, waiting
 * PanelXController.time between them. If the third square turns red while the line is still under
 * attack, the line's button is locked red and the panel is told through BrokedLine. A button click
 * stops the coroutine and plays a green reset that clears position, underAttack and lineOk, so the
 * line can be attacked again.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class LineController : MonoBehaviour
    {
        public bool underAttack = false;
        public List<SpriteRenderer> squares; //ROJO / AMARILLO / VERDE
        /// <summary>
        /// Index of the next square to turn red; it runs from 0 to 3, and 3 means the whole line is
        /// red.
        /// </summary>
        public int position = 0;

        public GameObject panelX;
        public Button button;

        public bool lineOk = true;
        private Coroutine attack;

        void Start()
        {
            button.onClick.AddListener(() =>
            {
                StopAttack();
            });
        }

        void Update()
        {
        }

        public IEnumerator Atack()
        {
            lineOk = false;
            underAttack = true;

            // The interval is read from the panel before every wait, so a change to time reaches
            // an attack already running. With time 1 the squares turn red at 1, 2 and 3 seconds,
            // and the break check runs at 4.
            yield return new WaitForSeconds(panelX.GetComponent<PanelXController>().time);

            while (position < 3 && underAttack)
            {
                squares[position].color = Utilidades.mediumRed;
                position++;

                yield return new WaitForSeconds(panelX.GetComponent<PanelXController>().time);
            }
            
            //Si llega a la fin sin qeu se haya parado el ataque
            if (position == 3 && underAttack)
            {
                // Reached only when all three squares turned red with no stop, and the disabled
                // button keeps the player from resetting this line.
                button.interactable = false;
                button.image.color = Utilidades.mediumRed;
                panelX.GetComponent<PanelXController>().BrokedLine();
            }
        }

        public bool StartAttack()
        {
            if (lineOk)
            {
                attack = StartCoroutine(Atack());
                return true;
            }
            return false;
        }
        
        public void StopAttack()
        {
            // attack is still null when no attack has begun, so only the reset runs; otherwise the
            // squares freeze as they are until the reset repaints them.
            if (attack != null) StopCoroutine(attack);
            StartCoroutine(StopAttackEffect());
        }

        private IEnumerator StopAttackEffect()
        {
            button.interactable = false;

            float mTime = 0.05f;

            squares[2].color = Utilidades.lightGreen;

            yield return new WaitForSeconds(mTime);

            squares[1].color = Utilidades.lightGreen;

            yield return new WaitForSeconds(mTime);

            squares[0].color = Utilidades.lightGreen;

            yield return new WaitForSeconds(mTime);

            foreach (var sqr in squares)
            {
                sqr.color = Utilidades.darkGreen;
            }

            underAttack = false;
            position = 0;
            lineOk = true;

            yield return new WaitForSeconds(0.5f);

            button.interactable = true;
        }
    }
}
