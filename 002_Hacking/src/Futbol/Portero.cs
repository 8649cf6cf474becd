using UnityEngine;

namespace Futbol
{
    public class Portero : MonoBehaviour
    {
        public Animator portero;

        // Setea el animator del portero
        public void SetControllerAnimator(RuntimeAnimatorController controller)
        {
            portero.runtimeAnimatorController = controller;
        }

        // Inicia la animación del portero
        public void AnimePortero(int indexOnList, bool _parada, Vector3 _movePositionPortero)
        {
            // Parameter names must exist in whatever controller SetControllerAnimator assigns.
            portero.SetInteger("porteroPos", indexOnList);
            portero.SetBool("parada", _parada);
            // Only the x component is passed to the animator.
            portero.SetFloat("movePositionPortero", _movePositionPortero.x);
        }

        // Resetea el portero a posición original
        public void ResetPorteroAnimation()
        {
            // Only porteroPos is reset. The parada flag and the move float keep their last values.
            portero.SetInteger("porteroPos", 4);
        }
    }
}
