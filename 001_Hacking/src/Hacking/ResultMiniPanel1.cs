using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    /// <summary>
    /// Clase asociada al elemento que mostrará los resultados del QR en el minipanel.
    /// </summary>
    public class ResultMiniPanel1 : MonoBehaviour
    {
        //Lista que contiene los sprites de los cuadrados.
        public List<SpriteRenderer> squares = new List<SpriteRenderer>();

        //Sprite del circulo que representa si el resultado es correcto o no.
        SpriteRenderer circle;

        // Start is called before the first frame update
        void Start()
        {
            //Obtener el sprite del circulo
            circle = GetComponentInChildren<SpriteRenderer>();

            //Crear la lista de los cuadrados.
            CreateSquaresList();
        }

        /// <summary>
        /// Método que iniciará las tareas para hacer visible el marco del minipanel.
        /// </summary>
        /// <param name="isCorrect">Correcto o no</param>
        /// <param name="played">Matriz de juego</param>
        public void SetResultado(bool isCorrect, bool[] played)
        {
            StartCoroutine(SetResultadoCoroutine(isCorrect, played));
        }

        /// <summary>
        /// Crear la lista con los sprites de los cuadrados.
        /// </summary>
        private void CreateSquaresList()
        {
            //Para cada cuadrado del 3x3 coger el SpriteRenderer y añadirlo a la lista.
            foreach (Transform child in GetComponentInChildren<Transform>())
            {
                foreach (Transform SPRITE in child)
                {
                    squares.Add(SPRITE.GetComponent<SpriteRenderer>());
                }
            }
        }

        /// <summary>
        /// Coroutine con la funcionalidad por defecto.
        /// </summary>
        /// <param name="isCorrect">Correcto o no</param>
        /// <param name="played">Matriz de juego</param>
        /// <returns></returns>
        private IEnumerator SetResultadoCoroutine(bool isCorrect, bool[] played)
        {
            //Establecer el color verde o rojo.
            Color tempColor;
            if (isCorrect)
            {
                tempColor = Utilidades.mediumGreen;
            }
            else
            {
                tempColor = Utilidades.mediumRed;
            }

            //Para cada cuadrado añadir el color en base a si está o no activado
            for (int i = 0; i < played.Length; i++)
            {
                //Si el cuadrado está activado…
                if (played[i])
                {
                    squares[i].color = tempColor;
                }

                //Para añadir dinamismo y no hacerlo todo de un golpe…
                yield return new WaitForSeconds(0.05f);
            }

            //Esperar también antes de pintar del color el círculo.
            yield return new WaitForSeconds(0.05f);
            circle.color = tempColor;
        }
    }
}
