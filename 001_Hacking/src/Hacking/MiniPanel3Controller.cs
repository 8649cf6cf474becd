/*
 * Runs a code-guessing grid: five goal values are drawn without repetition from values, and the
 * player fills squares five at a time by clicking icon buttons. InsertIcon puts the clicked icon
 * in the next square and locks that button. After each fifth square, CheckLine scores the line
 * with SquareProperties.FindOnGoals, then recolours and re-enables the buttons. Five exact matches
 * win; otherwise the line ending at square 24 loses. Both outcomes set pn3Game and unlock the
 * enter button.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class MiniPanel3Controller : MonoBehaviour
    {
        public GameObject buttonsFolder;
        public List<GameObject> buttons;
        public GameObject miniMarco;
        public GameObject decode;
        public GameObject transitions;
        public List<GameObject> squares;
        public int squaresActualPosition;
        public int squaresActualLine;
        public int correctSquares;
        public Button enterButton;
        public List<int> values = new List<int>
        {
            0,1,2,3,4,5,6,7,8,9,10,11
        };
        //Llista de sprites que s'han de guanyar per completar l'objetiu
        public List<Sprite> Icons;
        public int[] goals;//5 possibles valors dels bin

        private void Start()
        {
            CreateGoals();
            CreateSquares();
            foreach (Transform child in buttonsFolder.transform)
            {
                buttons.Add(child.gameObject);
            }
            for (int i = 0; i < buttons.Count; i++)
            {
                // Icons must have at least as many entries as there are child buttons; button i
                // shows Icons[i], and InsertIcon reuses that same index.
                buttons[i].GetComponentInChildren<SpriteRenderer>().sprite = Icons[i];
            }
            //afegir listener a iniciar codi
            enterButton.GetComponent<Button>().onClick.AddListener(() => ConfigEnterButton());
            ConfigGoalsOnButtons();
        }

        private void ConfigEnterButton()
        {
            gameObject.SetActive(false);
            enterButton.interactable = false;
            decode.GetComponent<EncodeText>().StopEnconding();
            transitions.GetComponent<PanelTransitionsController>().StartVentana5(8.5f);
        }

        public void CreateSquares()
        {
            int i = 0;
            // Cuadrados
            foreach (Transform child in miniMarco.transform)
            {
                squares.Add(child.gameObject);

                child.GetComponent<SquareProperties>().positionOnLine = i;
                i++;
                // positionOnLine restarts every fifth child, giving each square its column 0 to 4
                // for FindOnGoals.
                if (i % 5 == 0)
                {
                    i = 0;
                }
            }
        }

        public void CreateGoals()
        {
            goals = new int[5];
            for (int i = 0; i < goals.Length; i++)
            {
                // Random.Range with an int maximum excludes it, so the index stays inside the
                // list; removing the drawn entry keeps it from being drawn twice.
                int rand = Random.Range(0, values.Count);
                goals[i] = values[rand];
                values.Remove(values[rand]);
            }
        }
        public void InsertIcon(int buttonIndex)
        {
            buttons[buttonIndex].GetComponent<ButtonMiniPN3>().Activated();
            squares[squaresActualPosition].GetComponent<SquareProperties>().SetSquare(buttonIndex, Icons[buttonIndex]);
            // Disabling the button keeps an icon from appearing twice in one line until CheckLine
            // re-enables everything.
            buttons[buttonIndex].GetComponent<Button>().interactable = false;
            CheckLine();
        }

        private void CheckLine()
        {
            if ((squaresActualPosition + 1) % 5 == 0)
            {
                Debug.Log("Jugada completa " + ((squaresActualPosition + 1) / 5));
                correctSquares = 0;
                for (int i = 0; i < 5; i++)
                {
                    Debug.Log("Comp Posicion " + i + (squaresActualLine * 5));
                    if (squares[i + squaresActualLine * 5].GetComponent<SquareProperties>().FindOnGoals(goals))
                    {
                        correctSquares++;
                    }
                }
                squaresActualLine++;
                foreach (GameObject button in buttons)
                {
                    button.GetComponent<ButtonMiniPN3>().SetMyColor();
                    button.GetComponent<Button>().interactable = true;
                }

                Debug.Log("aciertos: " + correctSquares);
                // All five squares must sit at their exact goal positions; near matches only
                // colour squares.
                if (correctSquares == 5)
                {
                    Debug.Log("Juego ganado");
                    DisableButtonsFolder();
                    enterButton.GetComponent<Button>().interactable = true;
                    Puntuacion.pn3Game = 100;
                }
                else if (squaresActualPosition == 24)
                {
                    Debug.Log("Juego perdido");
                    DisableButtonsFolder();
                    enterButton.GetComponent<Button>().interactable = true;
                    Puntuacion.pn3Game = 0;
                }
            }
            // Advanced after the check, so CheckLine always sees the index of the square just
            // filled.
            squaresActualPosition++;
        }

        private void DisableButtonsFolder()
        {
            foreach (GameObject equis in buttons)
            {
                equis.GetComponent<Button>().interactable = false;
            }
        }

        private void ConfigGoalsOnButtons()
        {
            int i = 0;
            foreach (GameObject x in buttons)
            {
                // A button counts as a goal when its list index equals one of the goal values, the
                // same number InsertIcon stores in the square.
                bool isGoal = goals.Contains<int>(i);
                x.GetComponent<ButtonMiniPN3>().SetGoal(isGoal, i);
                i++;
            }
        }

        private void CheckButtonsOnGoal()
        {
            foreach (GameObject x in buttons)
            {
                x.GetComponent<ButtonMiniPN3>().SetMyColor();
            }
        }

    }
}
