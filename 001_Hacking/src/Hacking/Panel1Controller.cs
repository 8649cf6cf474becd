using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Hacking
{
    /// <summary>
    /// Clase para manejar el comportamiento del panel de la Ventana 2/OK.
    /// </summary>
    public class Panel1Controller : MonoBehaviour
    {
        //GO del MiniPanel
        public GameObject miniPanel;

        //GO del Controlador General
        public GameObject gameController;

        //TMP de la pregunta
        TextMeshProUGUI pregunta;

        //Transforms que contienen los respectivos selectores.
        public List<Transform> selectors;

        //Botón de validar.
        public GameObject validate;

        //Botón de acceso al minipanel.
        public GameObject decode;

        /// <summary>
        /// Referencia a las ventanas de transiciones.
        /// </summary>
        public GameObject transitions;

        //Puntuación de este ejercicio
        public int puntuacionEjercicio;
        //Puntuación total del juego
        public int puntuacionJuego;

        //Al comenzar...
        void Start()
        {
            //Panel está a 0 0 0
            gameObject.transform.localPosition = new Vector3(0, 0, 0);

            //Añadir métodos a los botones
            validate.GetComponent<Button>().onClick.AddListener(() =>
            {
                DelegateFunctions();
            });

            decode.GetComponent<Button>().onClick.AddListener(() =>
            {
                ActivateMiniPanel();
            });

            //Desactivar la RectTransform del miniPanel
            miniPanel.SetActive(false);
            miniPanel.transform.localPosition = new Vector3(0, 0, 0);

            //Establecer pregunta y respuestas
            SetPreguntaAndRespuestas();

            //Panel desactivado
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Función conectada mediante listener al botón de validar.
        /// </summary>
        private void DelegateFunctions()
        {
            //Desactivar el botón de validar
            validate.GetComponent<Button>().interactable = false;

            //Comenzar coroutine
            StartCoroutine(DelegateCoroutine());
        }

        /// <summary>
        /// Coroutine que marca el comportamiento esperado del botón validar.
        /// </summary>
        /// <returns></returns>
        private IEnumerator DelegateCoroutine()
        {
            yield return new WaitForSeconds(2);

            gameController.GetComponent<GameController>().Panel1(false);

            gameController.GetComponent<GameController>().PanelOKCreatePista();

            //Comprobaciones
            ComprobarRespuestas();

            //Empezar el resumen.
            StartResumenWindows();
        }

        /// <summary>
        /// Configurar Pregunta y Respuestas.
        /// </summary>
        private void SetPreguntaAndRespuestas()
        {
            //Encontrar Pregunta
            pregunta = GetComponentInChildren<TextMeshProUGUI>();

            //Crear variable que contendrá el número de respuesta de las 16 posibles
            int temp = 0;

            //Modificar el texto de la pregunta
            pregunta.text = gameController.GetComponent<Exercises>().GetPregunta1();

            //Asiganr valores a cada respuesta.
            foreach (Transform child in selectors)
            {
                foreach (Transform SELECTOR in child.GetComponentInChildren<Transform>())
                {
                    SELECTOR.GetComponent<ButtonPN1>().SetButton(
                        gameController.GetComponent<Exercises>().GetRespuestasTexto1(temp),
                        gameController.GetComponent<Exercises>().GetRespuestasValor1(temp)
                    );

                    temp++;
                }
            }
        }

        /// <summary>
        /// Comprobar cuáles respuestas están activas o no.
        /// </summary>
        private void ComprobarRespuestas()
        {
            foreach (Transform child in selectors)
            {
                foreach (Transform SELECTOR in child.GetComponentInChildren<Transform>())
                {
                    //Desactivar los botones
                    SELECTOR.GetComponent<Button>().interactable = false;

                    //Comprobar si alguno es correcto
                    if (SELECTOR.GetComponent<ButtonPN1>().isCorrect && SELECTOR.GetComponent<ButtonPN1>().isActive)
                    {
                        //Si hay uno que es correcto y está activado, sumar 1 al valor de puntuación ejercicio
                        puntuacionEjercicio += 1;
                    }
                }
            }

            // Comprobar la puntuación general del juego para ajustar la puntuación total
            if (puntuacionJuego == 3)
            {
                // Si el jugador ha acertado todo, se le asigna directamente un 100%.
                Puntuacion.pn1Game = 100f;
            }
            else
            {
                // Si no, se le asigna un valor en base a los aciertos del jugador (3).
                Puntuacion.pn1Game = puntuacionJuego * 33.3f;

                // Nota: el juego consta de 3 pistas, de manera que una puntuación de 1 (un acierto)
                //  representa un 33,3% del total.
            }
            // Comprobar la puntuación del ejercicio para ajustar la puntación total
            Puntuacion.pn1Exer = puntuacionEjercicio * 25;

            // Nota: solo hay 1 pregunta en este apartado, de manera que una puntuación
            // de 1 (aciertos) representa un 25% del total.
        }

        /// <summary>
        /// Comenzar el resumen del ejercicio.
        /// </summary>
        private void StartResumenWindows()
        {
            //Comenzar en el Controlador de Ventanas de transición la V3 (Resumen)
            transitions.GetComponent<PanelTransitionsController>().StartVentana3(Puntuacion.pn1Game, Puntuacion.pn1Exer);
        }

        /// <summary>
        /// Al entrar al miniPanel de Hacking
        /// </summary>
        private void ActivateMiniPanel()
        {
            StartCoroutine(MiniPanelEffectsActivate());
        }

        /// <summary>
        /// Boolean asociado a la comprobación de si es la primera vez que desactiva un elemento.
        /// </summary>
        bool firstTime = true;
        /// <summary>
        /// Coroutine controlmente la desactivación
        /// </summary>
        /// <returns></returns>
        private IEnumerator MiniPanelEffectsActivate()
        {
            //Desactivar botón de decodificar
            decode.GetComponent<Button>().interactable = false;

            //Opcional: si es la primera vez que desactiva, lo espera a que haya minado un poco antes de mostrar el miniJuego
            if (firstTime)
            {
                firstTime = false;
                yield return new WaitForSeconds(1f);
            }

            Utilidades.PopUpEffect(miniPanel);

            decode.GetComponent<Button>().interactable = true;
        }

        /// <summary>
        /// Efecto de cerrar botón.
        /// </summary>
        public void MiniPanelEffectsClose()
        {
            Utilidades.PopOutEffect(miniPanel);
        }

        /// <summary>
        /// Cuando haya hecho el minipanel.
        /// </summary>
        public void MinipanelDone()
        {
            //Comenzar coroutine de completado.
            StartCoroutine(MiniPaneCompleted());
        }

        /// <summary>
        /// Controla que pase cuando se completa el minipanel.
        /// </summary>
        /// <returns></returns>
        private IEnumerator MiniPaneCompleted()
        {
            yield return new WaitForSeconds(1f);
        }
    }
}
