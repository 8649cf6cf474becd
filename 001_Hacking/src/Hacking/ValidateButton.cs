using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class ValidateButton : MonoBehaviour
    {
        //Booleanos para manejar los 4 selectores necesarios
        public bool selector1;
        public bool selector2;
        public bool selector3;
        public bool selector4;

        //Al comenzar...
        void Start()
        {
            //Desactivar el botón.
            gameObject.GetComponent<Button>().interactable = false;
        }

        //Método llamado desde los selectores que comprueban la interacción del botón
        public void SetSelector(int selector)
        {
            //Comprobar estado actual de los 4 selectores
            switch (selector)
            {
                case 1:
                    selector1 = true;
                    break;
                case 2:
                    selector2 = true;
                    break;
                case 3:
                    selector3 = true;
                    break;
                case 4:
                    selector4 = true;
                    break;
                default:
                    //nada
                    break;
            }

            if (selector1 && selector2 && selector3 && selector4)
            {
                //Si están todos activados...
                //...activar botón de validar
                gameObject.GetComponent<Button>().interactable = true;
            }
        }
    }
}
