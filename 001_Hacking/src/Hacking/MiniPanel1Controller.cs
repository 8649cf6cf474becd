using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;

namespace Hacking
{
    /// <summary>
    /// Clase que maneja el comportamiento del minipanel1.
    /// </summary>
    public class MiniPanel1Controller : MonoBehaviour
    {
        //Referencias a los marcos que van a generar el código QR.
        public List<GameObject> marcosJugada = new List<GameObject>();
        //Referencias a los marcos que van a mostrar los resultados.
        public List<GameObject> marcosResultados = new List<GameObject>();

        //Referencia al primer cuadro 3x3 del QR.
        public GameObject cuadro1;
        //Referencia al segundo cuadro 3x3 del QR.
        public GameObject cuadro2;
        //Referencia al tercer cuadro 3x3 del QR.
        public GameObject cuadro3;

        //El GO Panel1Controller.
        public GameObject panel1Controller;

        //Referencias a los GO que contienen los marcos de las jugadas
        public List<GameObject> resultados;

        //Contador para identificar el marco en el que nos encontramos. 0 es igual al 1, etc.
        public int numJugada;

        //Matriz de 27 posiciones que marcará si se espera que el jugador haya o no selecciónado un cuadrado.
        public bool[] objetivos = new bool[27];

        //Matriz de 27 posiciones, correspondiente al código QR generado por el jugador.
        public bool[] plays = new bool[27];

        //Botones
        public Button validate;
        public Button enter;
        public GameObject decodeButton;

        //Referencia a las ventanas de transiciones.
        public GameObject transitions;

        //Referencias a los TMPro que contienen las pistas.
        public TextMeshProUGUI pistas1up;
        public TextMeshProUGUI pistas1izq;
        public TextMeshProUGUI pistas2up;
        public TextMeshProUGUI pistas2izq;
        public TextMeshProUGUI pistas3up;
        public TextMeshProUGUI pistas3izq;

        //Función de inicialización.
        void Start()
        {
            //Setear el número de la jugada a 0.
            numJugada = 0;

            //Añadir los listeners.
            validate.onClick.AddListener(() =>
            {
                LaunchValidate();
            });

            enter.onClick.AddListener(() =>
            {
                ConfigEnterButton();
            });

            //Inicializar botón enter a false
            enter.interactable = false;

            //Primera Creación de jugada
            CrearJugada();
        }

        //Función asociada al botón enter
        private void ConfigEnterButton()
        {
            //Desactivar al MiniPanel
            gameObject.SetActive(false);
            //Desactivar el botón Enter
            enter.interactable = false;
            //Detener la encriptación que está en curso.
            decodeButton.GetComponent<EncodeText>().StopEnconding();
            //Comenzar la finalización del minijuego.
            transitions.GetComponent<PanelTransitionsController>().StartVentana5(7.5f);
        }

        /// <summary>
        /// Función que genera dos matrices aleatorias de booleanos y traduce
        /// las matrices a números
        /// </summary>
        private void CrearJugada()
        {
            CleanMarcosJugada();
            GenerateObjectives();
            for(int i = 0; i < 3; i++)
            {
                SetNumberObjectives(i);
            }
        }

        /// <summary>
        /// Función que genera los booleanos aleatorios que formarán los códigos QR.
        /// </summary>
        public void GenerateObjectives()
        {
            for (int i = 0; i < 27; i++)
            {
                //Generar booleano aleatorio y asusigármelo a la variable.
                objetivos[i] = BooleanaRandom();
            }
        }

        /// <summary>
        /// Función usada para generar un booleano aleatorio
        /// </summary>
        /// <returns></returns>
        private bool BooleanaRandom()
        {
            //Comprobar si el número es par
            if (UnityEngine.Random.Range(0, 2) % 2 == 0)
            {
                //Devolver true si es así
                return true;
            }
            //Devolver false en caso contrario
            return false;
        }

        /// <summary>
        /// Función que pasa las matriz de booléanos a pistas que se mostrarán
        /// en los TextMeshProUGUI
        /// </summary>
        /// <param name="numCuadro">Número del 3x3 a traducir</param>
        public void SetNumberObjectives(int numCuadro)
        {
            //Variables que contendrán el texto a enviar
            string izquierda, arriba;

            //Variable que contendrá el número a añadir a el índice de la matriz.
            int plus = numCuadro * 9;

            //Traducir cada fila
            int row1 = TransformObjectivesToNumber(0 + plus, 1 + plus, 2 + plus);
            int row2 = TransformObjectivesToNumber(3 + plus, 4 + plus, 5 + plus);
            int row3 = TransformObjectivesToNumber(6 + plus, 7 + plus, 8 + plus);

            //Traducir cada columna
            int col1 = TransformObjectivesToNumber(0 + plus, 3 + plus, 6 + plus);
            int col2 = TransformObjectivesToNumber(1 + plus, 4 + plus, 7 + plus);
            int col3 = TransformObjectivesToNumber(2 + plus, 5 + plus, 8 + plus);

            //Pasar las filas a un string
            izquierda = row1.ToString() + "\n" + row2.ToString() + "\n" + row3.ToString();
            arriba = col1.ToString() + " " + col2.ToString() + " " + col3.ToString();

            //Mostrar los string en los tmp pertinentes.
            if (numCuadro == 0)
            {
                pistas1izq.text = izquierda;
                pistas1up.text = arriba;
            }
            else if (numCuadro == 1)
            {
                pistas2izq.text = izquierda;
                pistas2up.text = arriba;
            }
            else if (numCuadro == 2)
            {
                pistas3izq.text = izquierda;
                pistas3up.text = arriba;
            }
        }

        /// <summary>
        /// Función para transformar el código QR generado aleatoriamente a números
        /// para mostrarlo como pistas.
        /// </summary>
        /// <param name="num1"></param>
        /// <param name="num2"></param>
        /// <param name="num3"></param>
        /// <returns></returns>
        private int TransformObjectivesToNumber(int num1, int num2, int num3)
        {
            //Variable que representará el número que obtendremos en la función.
            int count = 0;

            //Comprobar cada uno de los tres booleanos y sumarlo si equivale a true
            if (objetivos[num1])
            {
                count++;
            }
            if (objetivos[num2])
            {
                count++;
            }
            if (objetivos[num3])
            {
                count++;
            }

            //Devolver el resultado.
            return count;
        }

        /// <summary>
        /// Función para transformar el código QR generado por el jugador a números
        /// para mostrarlo como pistas.
        /// </summary>
        /// <param name="num1"></param>
        /// <param name="num2"></param>
        /// <param name="num3"></param>
        /// <returns></returns>
        private int TransformPlaysToNumber(int num1, int num2, int num3)
        {
            //Variable que representará el número que obtendremos en la función.
            int count = 0;

            //Comprobar cada uno de los tres booleanos y sumarlo si equivale a true
            if (plays[num1])
            {
                count++;
            }
            if (plays[num2])
            {
                count++;
            }
            if (plays[num3])
            {
                count++;
            }

            //Devolver el resultado.
            return count;
        }

        /// <summary>
        /// Función para chequear la veracidad del código QR generado por el jugador
        /// en uno de los 3x3.
        /// </summary>
        /// <param name="numCuadro"></param>
        /// <returns></returns>
        private bool CheckCuadro(int numCuadro)
        {
            //Variable que contendrá el número a añadir a el índice de la matriz.
            int plus = numCuadro * 9;

            //Comprobar que el número que indica el código QR es igual al que indica el del jugador
            bool fila1, fila2, fila3, col1, col2, col3;
            fila1 = TransformObjectivesToNumber(0 + plus, 1 + plus, 2 + plus) == TransformPlaysToNumber(0 + plus, 1 + plus, 2 + plus);
            fila2 = TransformObjectivesToNumber(3 + plus, 4 + plus, 5 + plus) == TransformPlaysToNumber(3 + plus, 4 + plus, 5 + plus);
            fila3 = TransformObjectivesToNumber(6 + plus, 7 + plus, 8 + plus) == TransformPlaysToNumber(6 + plus, 7 + plus, 8 + plus);
            col1 = TransformObjectivesToNumber(0 + plus, 3 + plus, 6 + plus) == TransformPlaysToNumber(0 + plus, 3 + plus, 6 + plus);
            col2 = TransformObjectivesToNumber(1 + plus, 4 + plus, 7 + plus) == TransformPlaysToNumber(1 + plus, 4 + plus, 7 + plus);
            col3 = TransformObjectivesToNumber(2 + plus, 5 + plus, 8 + plus) == TransformPlaysToNumber(2 + plus, 5 + plus, 8 + plus);

            //Si el jugador ha acertado, devolver true
            if (fila1 && fila2 && fila3 && col1 && col2 && col3)
            {
                return true;
            }

            //En caso de que el jugador falle, devolver false
            return false;
        }

        /// <summary>
        /// Función que limpia los marcos en qué dibujaba el jugador anteriormente.
        /// </summary>
        public void CleanMarcosJugada()
        {
            for (int i = 0; i < 9; i++)
            {
                cuadro1.transform.GetChild(i).GetComponent<Button>().GetComponent<Image>().color = Utilidades.darkGreen;
                cuadro1.transform.GetChild(i).GetComponent<Button>().GetComponent<ButtonMiniPanel1>().isSelected = false;

                cuadro2.transform.GetChild(i).GetComponent<Button>().GetComponent<Image>().color = Utilidades.darkGreen;
                cuadro2.transform.GetChild(i).GetComponent<Button>().GetComponent<ButtonMiniPanel1>().isSelected = false;

                cuadro3.transform.GetChild(i).GetComponent<Button>().GetComponent<Image>().color = Utilidades.darkGreen;
                cuadro3.transform.GetChild(i).GetComponent<Button>().GetComponent<ButtonMiniPanel1>().isSelected = false;
            }
        }

        public void SetStateMarcosJugada(bool state)
        {
            for(int i = 0; i < 9; i++)
            {
                cuadro1.transform.GetChild(i).GetComponent<Button>().interactable = state;
                cuadro2.transform.GetChild(i).GetComponent<Button>().interactable = state;
                cuadro3.transform.GetChild(i).GetComponent<Button>().interactable = state;
            }
        }

        //Función que llama a la coroutine de validación.
        private void LaunchValidate()
        {
            StartCoroutine(Validate());
        }

        /// <summary>
        /// Función que comprobará si la jugada es correcta y pasará a la última jugada.
        /// </summary>
        /// <returns></returns>
        public IEnumerator Validate()
        {
            SetStateMarcosJugada(false);

            validate.interactable = false;

            //Obtener la jugada del jugador
            GeneratePlayerPlays();

            //Comprueba que los tres marcos del códgio QR sean correctos.
            if (CheckCuadro(0) && CheckCuadro(1) && CheckCuadro(2))
            {
                //Si los cuadrados son correctos…
                Debug.Log("correcto");
                //...se llama al método set del resultado para que se muestre el marco bien dibujado.
                resultados[numJugada].GetComponent<ResultMiniPanel1>().SetResultado(true, plays);
                //…y se añade un punto al contador de puntuaciones totales.
                panel1Controller.GetComponent<Panel1Controller>().puntuacionJuego++;
            }
            else
            {
                //Si el jugador falla
                Debug.Log("false");
                //...se llama al método set del resultado para que se muestre el marco bien dibujado.
                resultados[numJugada].GetComponent<ResultMiniPanel1>().SetResultado(false, objetivos);
            }

            //Esperar unos segundos (para que nos dé tiempo a ver el resultado de la jugada).
            yield return new WaitForSeconds(2);

            if (numJugada < 2)
            {
                //Si queda alguna jugada más, generamos nueva jugada
                CrearJugada();
                //Sumar 1 al contador.
                numJugada++;

                SetStateMarcosJugada(true);

                validate.interactable = true;
            }
            else if (numJugada == 2)
            {
                //Fin del juego
                Debug.Log("Game Over");

                validate.interactable = false;

                enter.interactable = true;
            }
        }

        public void EnableEnterButton() 
        {
         
        }

        public void GoToQuestion() 
        { 
            panel1Controller.GetComponent<Panel1Controller>().MiniPanelEffectsClose();
        }

        /// <summary>
        /// Función para configurar la matriz con la jugada del jugador.
        /// </summary>
        private void GeneratePlayerPlays()
        {
            for (int i = 0; i < 3; i++)
            {
                //Generar primero un objeto temporal que represente los marcos en base al numCuadro
                GameObject cuadroTemporal;
                if (i == 0)
                {
                    cuadroTemporal = cuadro1;
                }
                else if (i == 1)
                {
                    cuadroTemporal = cuadro2;
                }
                else
                {
                    cuadroTemporal = cuadro3;
                }

                //Rellenar su pareja de matriz
                for (int j = 0; j < 9; j++)
                {
                    bool stateButton = cuadroTemporal.transform.GetChild(j).GetComponent<Button>().GetComponent<ButtonMiniPanel1>().isSelected;

                    plays[j + i * 9] = stateButton;
                }
            }
        }
    }
}
