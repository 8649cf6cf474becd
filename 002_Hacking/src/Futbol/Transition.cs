using MyKitchen;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Futbol
{
    public class Transition : MonoBehaviour
    {
        // Transición de pequeño a grande
        public void TransitionToBig()
        {
            // The first child must hold an Animator with these state names.
            transform.GetChild(0).GetComponent<Animator>().Play("transition_1");
        }

        // Transición de grande a pequeño
        public void TransitionToZero()
        {
            transform.GetChild(0).GetComponent<Animator>().Play("transition_2");
        }

        // Transición a pantalla cargando
        public void FirstTimeTransition()
        {
            transform.GetChild(0).GetComponent<Animator>().Play("first_transition_1");
        }


        // Transición de pequeño a grande y luego a pequeño
        public void TransitionToBigThenToZero()
        {
            TransitionToBig();
            // The second animation starts 1 s later, regardless of how long the first one runs.
            Invoke(nameof(TransitionToZero), 1);
        }

        public void TransitionToGoFutbolScene()
        {
            
        }

        // Transición a la escena de GoSpain(Mapa De España)
        public void TransitionToGoMainScene()
        {
            // The index is reset before loading build index 1, so scene order in Build Settings
            // matters.
            ObjectManager.indexMGDictionary =-1;
            SceneManager.LoadScene(1);
        }
    }

}
