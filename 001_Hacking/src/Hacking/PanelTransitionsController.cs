using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

namespace Hacking
{
    /// <summary>
    /// Clase asociada al control de esvados de las ventanas de información/errores
    /// </summary>
    public class PanelTransitionsController : MonoBehaviour
    {
        [Header("General")]
        //Fondo
        public GameObject background;

        //GO de Info para actualizar mensajes durante el juego.
        public GameObject info;

        //GO del Controlador General del Juego
        public GameObject gameController;

        [Header("Ventana 1")]
        //V1
        public GameObject ventana1;
        //Botón V1
        public Button ventana1Button;
        public Button DecodeButton1;
        //Tiempo de aparición del botón
        private float ventana1Time = 4;
        //Primera vez booleano
        private bool ventana1FirstTime = true;

        [Header("Ventana 1B")]
        //V1B
        public GameObject ventana1B;
        //Botón V1B
        public Button ventana1BButton;
        public Button DecodeButton1B;
        //Tiempo de aparición del botón
        private float ventana1BTime = 4;
        //Primera vez booleano
        private bool ventana1BFirstTime = true;

        [Header("Ventana 2")]
        //V2
        public GameObject ventana2;
        //Botón V2
        public Button ventana2Button;
        //Tiempo de aparición del botón
        private float ventana2Time = 5;
        //Primera vez booleano
        private bool ventana2FirstTime = true;

        [Header("Ventana 2B")]
        //V2
        public GameObject ventana2B;
        //Botón V2
        public Button ventana2BButton;
        //Tiempo de aparición del botón
        private float ventana2BTime = 5;
        //Primera vez booleano
        private bool ventana2BFirstTime = true;

        [Header("Ventana 3")]
        //V3
        public GameObject ventana3;
        //Botón de la V3
        public Button ventana3Button;
        //Texto de la V3
        public TextMeshProUGUI textVentana3;
        //Tiempo de aparición del botón
        private float ventana3Time = 0.5f;
        //Propiedades del mensaje
        private string messageV3;
        /// <summary>
        /// Propiedades del mensaje que aparece en la V3.
        /// </summary>
        public string Message { get => messageV3; set => messageV3 = value; }

        [Header("Ventana 4")]
        //V4
        public GameObject ventana4;
        //Tiempo de la V4
        private float ventana4Time = 4;

        [Header("Ventana 5")]
        //V5
        public GameObject ventana5;
        private float ventana5Time = 0;

        [Header("Ventana 6")]
        [Tooltip("Ventana con resumen del resultado del panel")]
        public GameObject ventana6;
        //Botón de la V6
        public Button ventana6Button;
        //Texto de la V6
        public TextMeshProUGUI textVentana6;
        //Tiempo de aparición del botón
        private float ventana6Time = 0.5f;

        [Header("Ventana 7")]
        //Ventana 7
        public GameObject ventana7;
        //Botones de la Ventana 7
        public Button ventana7ButtonMenu;
        public Button ventana7ButtonRestart;
        //Text de la ventana 7
        public TextMeshProUGUI textVentana7;
        //Tiempo de aparición del botón
        private float ventana7Time = 0.5f;

        // Start is called before the first frame update
        void Start()
        {
            //Inicializar a la posición 0 0 0 el panel
            transform.localPosition = new Vector3(0, 0, 0);
        }

        /// <summary>
        /// Comenzar a mostrar la Ventana 1
        /// </summary>
        public void StartVentana1()
        {
            if (ventana1FirstTime)
            {
                ventana1FirstTime = false;
                StartCoroutine(Start1());
            }
        }

        private IEnumerator Start1()
        {
            //Activar fondo
            background.SetActive(true);

            //Activar ventana 1
            ventana1.SetActive(true);

            //Colocar el tamaño de la ventana a 0
            ventana1.transform.localScale = new Vector3(0, 0, 1);
            //Iniciar Efecto
            Utilidades.CrtOpenEffect(ventana1);
            //Esperar hasta que termine el efecto
            yield return new WaitForSeconds(ventana1Time);

            //Cambiar texto
            ventana1Button.transform.GetComponentInChildren<TextMeshProUGUI>().text = "Continue";
            //Activar interactividad del botón
            ventana1Button.interactable = true;

            //COLOR DEL BOTÓN DECODIFICAR//
            DecodeButton1.image.DOColor(Utilidades.lightGreen, 4f);
            yield return new WaitForSeconds(4f);
            DecodeButton1.GetComponent<EncodeText>().SetGlowing(true);
        }

        /// <summary>
        /// Cerrar la ventana 1.
        /// </summary>
        public void CloseVentana1()
        {
            StartCoroutine(Close1());
        }

        private IEnumerator Close1()
        {
            //Desactivar fondo
            background.SetActive(false);

            //Dar efecto
            Utilidades.CrtCloseEffect(ventana1);
            yield return new WaitForSeconds(0.1f);

            //Cerar todo
            CloseAll();
        }

        /// <summary>
        /// Comenzar la ventana 1B
        /// </summary>
        public void StartVentana1B()
        {
            if (ventana1BFirstTime)
            {
                ventana1BFirstTime = false;
                StartCoroutine(Start1B());
            }
        }

        private IEnumerator Start1B()
        {
            //Activar fondo
            background.SetActive(true);

            //Activar ventana 1B
            ventana1B.SetActive(true);

            //Colocar el tamaño de la ventana a 0
            ventana1B.transform.localScale = new Vector3(0, 0, 1);
            //Iniciar Efecto
            Utilidades.CrtOpenEffect(ventana1B);
            //Esperar hasta que termine el efecto
            yield return new WaitForSeconds(ventana1BTime);

            //Cambiar texto
            ventana1BButton.transform.GetComponentInChildren<TextMeshProUGUI>().text = "Continue";
            //Activar interactividad del botón
            ventana1BButton.interactable = true;

            //COLOR DEL BOTÓN DECODIFICAR//
            DecodeButton1B.image.DOColor(Utilidades.lightGreen, 4f);
            yield return new WaitForSeconds(4f);
            DecodeButton1B.GetComponent<EncodeText>().SetGlowing(true);
        }

        /// <summary>
        /// Cerrar la ventana 1B
        /// </summary>
        public void CloseVentana1B()
        {
            StartCoroutine(Close1B());
        }

        private IEnumerator Close1B()
        {
            //Desactivar fondo
            background.SetActive(false);

            //Dar efecto
            Utilidades.CrtCloseEffect(ventana1B);
            yield return new WaitForSeconds(0.1f);

            //Cerar todo
            CloseAll();
        }

        /// <summary>
        /// Comenzar mostrar la ventana 2/OK.
        /// </summary>
        public void StarVentana2()
        {
            if (ventana2FirstTime)
            {
                ventana2FirstTime = false;
                StartCoroutine(Start2());
            }
            else
            {
                gameController.GetComponent<GameController>().Panel2(true);
            }
        }

        private IEnumerator Start2()
        {
            //Activar fondo
            background.SetActive(true);

            //Activar ventana 2
            ventana2.SetActive(true);

            //Colocar el tamaño de la ventana a 0
            ventana2.transform.localScale = new Vector3(0, 0, 1);
            //Iniciar Efecto
            Utilidades.CrtOpenEffect(ventana2);
            //Esperar hasta que termine el efecto
            yield return new WaitForSeconds(ventana2Time);
            //Activar interactividad del botón
            ventana2Button.interactable = true;
            //Cambiar texto
            ventana2Button.transform.GetComponentInChildren<TextMeshProUGUI>().text = "Continue";
            //Activar interactividad del botón
            ventana2Button.interactable = true;
        }

        /// <summary>
        /// Comenzar a cerrar la ventana 2
        /// </summary>
        public void CloseVentana2()
        {
            StartCoroutine(Close2());
        }

        private IEnumerator Close2()
        {
            //Desactivar fondo
            background.SetActive(false);
            //Dar efecto
            Utilidades.CrtCloseEffect(ventana2);
            yield return new WaitForSeconds(0.1f);

            //Cerar todo
            CloseAll();
        }

        /// <summary>
        /// Comenzar mostrar la ventana 2B/OK.
        /// </summary>
        public void StarVentana2B()
        {
            if (ventana2BFirstTime)
            {
                ventana2BFirstTime = false;
                StartCoroutine(Start2B());
            }
            else
            {
                gameController.GetComponent<GameController>().Panel5(true);
            }
        }

        private IEnumerator Start2B()
        {
            //Activar fondo
            background.SetActive(true);

            //Activar ventana 2
            ventana2B.SetActive(true);

            //Colocar el tamaño de la ventana a 0
            ventana2B.transform.localScale = new Vector3(0, 0, 1);
            //Iniciar Efecto
            Utilidades.CrtOpenEffect(ventana2B);
            //Esperar hasta que termine el efecto
            yield return new WaitForSeconds(ventana2BTime);
            //Cambiar texto
            ventana2BButton.transform.GetComponentInChildren<TextMeshProUGUI>().text = "Continue";
            //Activar interactividad del botón
            ventana2BButton.interactable = true;
        }

        /// <summary>
        /// Comenzar a cerrar la ventana 2B
        /// </summary>
        public void CloseVentana2B()
        {
            StartCoroutine(Close2B());
        }

        private IEnumerator Close2B()
        {
            //Desactivar fondo
            background.SetActive(false);
            //Dar efecto
            Utilidades.CrtCloseEffect(ventana2B);
            yield return new WaitForSeconds(0.1f);

            //Cerar todo
            CloseAll();
        }

        /// <summary>
        /// Comenzar la ventana 3/resumen.
        /// </summary>
        public void StartVentana3(float pnG, float pnE)
        {
            //Activar el fondo
            background.SetActive(true);

            //Escribir el resultado en la ventana 3
            textVentana3.text = "=== Results ===" + Utilidades.saltoDoble + "Percentage of Success in Tool Deployment:" + Utilidades.salto + pnG.ToString() + "%" + Utilidades.saltoDoble + "Data Loss Restoration Percentage:" + Utilidades.salto + pnE.ToString() + "%" + Utilidades.saltoDoble;

            StartCoroutine(Start3());
        }

        /// <summary>
        /// Método para cerrar la ventana 3 seleccionando el ejercicio que toca.
        /// </summary>
        public void CloseVentana3()
        {

            info.GetComponent<Info>().UpdateMessage();
            StartCoroutine(Close3());
        }

        private IEnumerator Start3()
        {
            //Activar efecto de aparición de la V3.
            Utilidades.CrtOpenEffect(ventana3);
            ventana3.SetActive(true);

            yield return new WaitForSeconds(ventana3Time);

            //Activar el botón de la V3.
            ventana3Button.interactable = true;
        }

        private IEnumerator Close3()
        {
            //Desactivar fondo
            background.SetActive(false);

            //Dar efecto
            Utilidades.CrtCloseEffect(ventana3);
            yield return new WaitForSeconds(0.1f);

            //Cerar todo
            CloseAll();
        }

        /// <summary>
        /// Método para mostrar la ventana 4/Info al cerrar un panel OK.
        /// </summary>
        public void StartPanel3()
        {
            StartCoroutine(Start4());
        }

        private IEnumerator Start4()
        {
            //Activar fondo
            background.SetActive(true);

            //Activar ventana 4
            ventana4.SetActive(true);

            //Colocar el tamaño de la ventana a 0
            ventana4.transform.localScale = new Vector3(0, 0, 1);
            //Iniciar Efecto
            Utilidades.CrtOpenEffect(ventana4);

            //Esperar hasta que termine el efecto
            yield return new WaitForSeconds(ventana4Time);
            StartCoroutine(Close4());
        }

        private IEnumerator Close4()
        {
            //Desactivar fondo
            background.SetActive(false);

            //Dar efecto
            Utilidades.CrtCloseEffect(ventana4);
            yield return new WaitForSeconds(0.1f);

            //Cerar todo
            CloseAll();
        }

        /// <summary>
        /// Comenzar la ventana 5, que se elimina sola.
        /// </summary>
        private IEnumerator Start5()
        {
            //Activar fondo
            background.SetActive(true);

            //Activar ventana
            ventana5.SetActive(true);

            //Colocar el tamaño de la ventana a 0
            ventana5.transform.localScale = new Vector3(0, 0, 1);
            //Iniciar Efecto
            Utilidades.CrtOpenEffect(ventana5);
            //Esperar hasta que termine el efecto
            yield return new WaitForSeconds(ventana5Time);
            //Desactivar fondo
            background.SetActive(false);

            //Dar efecto
            Utilidades.CrtCloseEffect(ventana5);
            yield return new WaitForSeconds(0.1f);

            //Cerar todo
            CloseAll();
        }

        /// <summary>
        /// Empezar la ventana 5
        /// </summary>
        /// <param name="time">Tiempo que estará la ventana 5.</param>
        public void StartVentana5(float time)
        {
            ventana5Time = time;
            StartCoroutine(Start5());
        }

        private IEnumerator Close5()
        {
            //Desactivar fondo
            background.SetActive(false);

            //Dar efecto
            Utilidades.CrtCloseEffect(ventana5);
            yield return new WaitForSeconds(0.1f);

            //Cerar todo
            CloseAll();
        }

        /// <summary>
        /// Comenzar mostrar la ventana 6/resumen.
        /// </summary>
        public void StartVentana6()
        {
            //Activar fondo
            background.SetActive(true);

            string game;

            //Mensaje final
            if (Puntuacion.superExer == 100f)
            {
                game = "Password Unlocked." + Utilidades.salto + "All Data restored";
            }
            else
            {
                game = "Password Not Unlocked." + Utilidades.salto + "All Data can't be restored";
            }

            // Escribir el resultado en la ventana 6
            textVentana6.text = " Panel 1" + Utilidades.salto + " Tool Deploy: " + Puntuacion.pn1Game.ToString() + "%" + Utilidades.salto +
                " Data restored: " + Puntuacion.pn1Exer.ToString() + "%" + Utilidades.saltoDoble + " Panel 2" + Utilidades.salto +
                " Tool Deploy: " + Puntuacion.pn2Game.ToString() + "%" + Utilidades.salto + " Data restored: " + Puntuacion.pn2Exer.ToString() +
                "%" + Utilidades.saltoDoble + " Panel 3" + Utilidades.salto + " Tool Deploy: " + Puntuacion.pn3Game.ToString() + "%" +
                Utilidades.salto + " Data restored: " + Puntuacion.pn3Exer.ToString() + "%" + Utilidades.saltoDoble + " Panel 4" + Utilidades.salto +
                " Tool Deploy: " + Puntuacion.pn5Game.ToString() + "%" + Utilidades.salto + " Data restored: " + Puntuacion.pn5Exer.ToString() +
                "%" + Utilidades.saltoDoble + game;

            StartCoroutine(Start6());
        }

        /// <summary>
        /// Método para cerrar la ventana 6 seleccionando el ejercicio que toca.
        /// </summary>
        public void CloseVentana6()
        {
            info.GetComponent<Info>().UpdateMessage();
            StartCoroutine(Close6());
        }

        private IEnumerator Start6()
        {
            //Activar efecto de aparición de la ventana.
            Utilidades.CrtOpenEffect(ventana6);
            ventana6.SetActive(true);

            yield return new WaitForSeconds(ventana6Time);

            //Activar el botón de la V6.
            ventana6Button.interactable = true;
        }

        private IEnumerator Close6()
        {
            //Dar efecto
            Utilidades.CrtCloseEffect(ventana6);
            yield return new WaitForSeconds(0.1f);

            //Volver a la ventana 7
            ventana6.SetActive(false);
            StartCoroutine(Start7());
        }

        /// <summary>
        /// Comenzar la ventana 7.
        /// </summary>
        public void StartVentana7(float pnG)
        {
            //Activar el fondo
            background.SetActive(true);

            //Escribir el resultado en la ventana 7
            string game;
            if (pnG == 100f)
            {
                game = "Password unlocked. " + Utilidades.saltoDoble + " All data restored.";
            }
            else
            {
                game = "Password not unlocked. " + Utilidades.saltoDoble + " All data can't be restored.";
            }
            textVentana7.text = game;

            //Añadir listeners a los botones
            ventana7ButtonMenu.GetComponent<Button>().onClick.AddListener(() =>
                {
                    ScenesController.ReturnToMain();
                });

            ventana7ButtonRestart.GetComponent<Button>().onClick.AddListener(() =>
            {
                ScenesController.LaunchMiniGame(ScenesController.levelToLoad, false, false, true);
            });

            StartCoroutine(Start7());
        }

        /// <summary>
        /// Método para cerrar la ventana 7 seleccionando el ejercicio que toca.
        /// </summary>
        public void CloseVentana7()
        {
            info.GetComponent<Info>().UpdateMessage();
            StartCoroutine(Close7());
        }

        private IEnumerator Start7()
        {
            //Activar efecto de aparición de la ventana.
            Utilidades.CrtOpenEffect(ventana7);
            ventana7.SetActive(true);

            yield return new WaitForSeconds(ventana7Time);

            //Activar el botón de la ventana 7.
            ventana7ButtonMenu.interactable = true;
            ventana7ButtonRestart.interactable = true;
        }

        private IEnumerator Close7()
        {
            //Dar efecto
            Utilidades.CrtCloseEffect(ventana7);
            yield return new WaitForSeconds(0.1f);

            StartVentana6();
        }

        /// <summary>
        /// Desctivar todo.
        /// </summary>
        private void CloseAll()
        {
            background.SetActive(false);
            ventana1.SetActive(false);
            ventana1B.SetActive(false);
            ventana2.SetActive(false);
            ventana2B.SetActive(false);
            ventana3.SetActive(false);
            ventana4.SetActive(false);
            ventana5.SetActive(false);
            ventana6.SetActive(false);
            ventana7.SetActive(false);
        }
    }
}
