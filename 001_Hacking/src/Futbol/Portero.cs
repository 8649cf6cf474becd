/*
 * Plays the goalkeeper's reaction to a shot. A zone index from 0 to 4 and whether the shot is
 * saved pick one Animator trigger, and the keeper then slides along world X to the given position
 * with a half-second DOTween. ResetPorteroAnimation undoes both, firing Idle and tweening X back
 * to 0.
 */
using DG.Tweening;
using UnityEngine;

namespace Futbol
{
    public class Portero : MonoBehaviour
    {
        // CONSTANTES
        [Header("Constantes de direccion del portero")]
        const int LEFT_DOWN = 0;
        const int LEFT_UP = 1;
        const int CENTER = 2;
        const int RIGHT_UP = 3;
        const int RIGHT_DOWN = 4;

        [Header("Constantes de tiempo de animaciones")]
        const float TIME_TO_MOVE = .5f;

        // ANIMATOR
        public Animator portero;

        /// <summary>
        /// Assigns the controller to the Animator on this GameObject, found with GetComponent,
        /// which is not necessarily the Animator held in portero.
        /// </summary>
        public void SetControllerAnimator(RuntimeAnimatorController controller)
        {
            GetComponent<Animator>().runtimeAnimatorController = controller;
        }

        /// <summary>
        /// Saved shots use the para_ triggers and goals use the noPara_ ones, suffixed by zone. An
        /// index outside 0–4 sets no trigger, but the keeper still moves. Only the x of
        /// _movePositionPortero is used.
        /// </summary>
        public void AnimePortero(int indexOnList, bool _parada, Vector3 _movePositionPortero)
        {
            if (_parada)   // Nosotros no metimos gol
            {

                // PORTERO PARA EL CHUT
                if (indexOnList == LEFT_DOWN)
                {
                    portero.SetTrigger("para_LeftDown");
                }
                else if (indexOnList == LEFT_UP)
                {
                    portero.SetTrigger("para_LeftUp");
                }
                else if (indexOnList == CENTER)
                {
                    portero.SetTrigger("para_Center");
                }
                else if (indexOnList == RIGHT_UP)
                {
                    portero.SetTrigger("para_RightUp");
                }
                else if (indexOnList == RIGHT_DOWN)
                {
                    portero.SetTrigger("para_RightDown");
                }
            }
            else    // Nosotros metimos gol, no paramos el chut
            {
                // PORTERO NO PARA EL CHUT
                if (indexOnList == LEFT_DOWN)
                {
                    portero.SetTrigger("noPara_LeftDown");
                }
                else if (indexOnList == LEFT_UP)
                {
                    portero.SetTrigger("noPara_LeftUp");
                }
                else if (indexOnList == CENTER)
                {
                    portero.SetTrigger("noPara_Center");
                }
                else if (indexOnList == RIGHT_UP)
                {
                    portero.SetTrigger("noPara_RightUp");
                }
                else if (indexOnList == RIGHT_DOWN)
                {
                    portero.SetTrigger("noPara_RightDown");
                }
            }

            // Runs after the trigger in both branches, so the animation and the sideways move
            // start in the same frame.
            MovePortero(_movePositionPortero);
        }

        void MovePortero(Vector3 _movePositionPortero)
        {
            portero.transform.DOMoveX(_movePositionPortero.x, TIME_TO_MOVE);
        }

        public void ResetPorteroAnimation()
        {
            portero.SetTrigger("Idle");
            // Returns to world X 0 whatever the keeper's starting x was; y and z are left as they
            // are.
            portero.transform.DOMoveX(0, TIME_TO_MOVE);   // Le movemos a su posicion original
        }
    }
}
