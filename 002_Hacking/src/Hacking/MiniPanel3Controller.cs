/*
 * Fills a named grid of squares under the GameController object with random icons one row at a
 * time, builds a table of goal values, and writes goal icons into the first three rows.
 * CreateSquares fills the column chosen by squaresActualPosition and advances squaresActualLine,
 * recording each square and its value in the parallel squares and values lists. CreateGoals must
 * run before InsertIcon, which reads goals by button index and uses each goal as an index into
 * Icons.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;

namespace Hacking {
    public class MiniPanel3Controller : MonoBehaviour {
        /// <summary>
        /// buttons holds ButtonMiniPN3 objects, addressed in InsertIcon by the same index as goals.
        /// </summary>
        public GameObject buttonsFolder;
        public List<GameObject> buttons;
        public GameObject miniMarco;
        public GameObject decode;
        public GameObject transitions;
        /// <summary>
        /// Squares placed by CreateSquares, in the order they were filled; values holds the
        /// matching random value at the same index.
        /// </summary>
        public List<GameObject> squares;
        /// <summary>
        /// Column that CreateSquares fills, 0 to 7; any other value selects no square.
        /// </summary>
        public int squaresActualPosition;
        /// <summary>
        /// Next row to fill, 0 to 3; CreateSquares does nothing once this reaches 4.
        /// </summary>
        public int squaresActualLine;
        public int correctSquares;
        public UnityEngine.UI.Button enterButton;
        /// <summary>
        /// Sprites indexed by value. CreateSquares needs indices up to 18 and InsertIcon up to 41,
        /// so the list needs at least 42 entries.
        /// </summary>
        public List<Sprite> Icons;
        /// <summary>
        /// Sixteen goal values, made by CreateGoals and read by InsertIcon.
        /// </summary>
        public int[] goals;
        public List<int> values;


        public void CreateSquares() {
            GameObject square;
            // Random.Range with int arguments excludes the maximum, so value runs from 1 to 18 and
            // Icons[0] is not used here.
            int value = Random.Range(1, 19);

            // Each call fills one row of the current column, so four calls fill rows 0 to 3 and
            // later calls return without any change.
            if (squaresActualLine < 4) {
                // Square numbers follow 2 + column + 8 × row, so column 3, row 2 gives Square_(21)
                // and column 7, row 3 gives Square_(33).
                switch (squaresActualPosition) {
                    case 0:

                        // Rows 0 to 2 are matched explicitly, and the remaining row, which can
                        // only be 3 here, takes the last name.
                        if (squaresActualLine == 0) {
                            // Transform.Find searches the direct children of GameController for
                            // this exact name; if there is no match it returns null and
                            // .gameObject throws.
                            square = GameObject.Find("GameController").transform.Find("Square_(2)").gameObject;
                        } else if (squaresActualLine == 1) {
                            square = GameObject.Find("GameController").transform.Find("Square_(10)").gameObject;
                        } else if (squaresActualLine == 2) {
                            square = GameObject.Find("GameController").transform.Find("Square_(18)").gameObject;
                        } else {
                            square = GameObject.Find("GameController").transform.Find("Square_(26)").gameObject;
                        }

                        // The square gets the value and its sprite, and is appended to squares
                        // while the value is appended to values, which keeps both lists aligned.
                        square.GetComponent<SquareProperties>().SetSquare(value, Icons[value]);
                        squares.Add(square);
                        values.Add(value);
                        break;
                    // Column 1 uses squares 3, 11, 19 and 27, one step to the right of column 0.
                    case 1:

                        if (squaresActualLine == 0) {
                            square = GameObject.Find("GameController").transform.Find("Square_(3)").gameObject;
                        } else if (squaresActualLine == 1) {
                            square = GameObject.Find("GameController").transform.Find("Square_(11)").gameObject;
                        } else if (squaresActualLine == 2) {
                            square = GameObject.Find("GameController").transform.Find("Square_(19)").gameObject;
                        } else {
                            square = GameObject.Find("GameController").transform.Find("Square_(27)").gameObject;
                        }

                        square.GetComponent<SquareProperties>().SetSquare(value, Icons[value]);
                        squares.Add(square);
                        values.Add(value);
                        break;
                    case 2:
                        if (squaresActualLine == 0) {
                            square = GameObject.Find("GameController").transform.Find("Square_(4)").gameObject;
                        } else if (squaresActualLine == 1) {
                            square = GameObject.Find("GameController").transform.Find("Square_(12)").gameObject;
                        } else if (squaresActualLine == 2) {
                            square = GameObject.Find("GameController").transform.Find("Square_(20)").gameObject;
                        } else {
                            square = GameObject.Find("GameController").transform.Find("Square_(28)").gameObject;
                        }

                        square.GetComponent<SquareProperties>().SetSquare(value, Icons[value]);
                        squares.Add(square);
                        values.Add(value);
                        break;
                    // Column 3 uses squares 5, 13, 21 and 29.
                    case 3:
                        if (squaresActualLine == 0) {
                            square = GameObject.Find("GameController").transform.Find("Square_(5)").gameObject;
                        } else if (squaresActualLine == 1) {
                            square = GameObject.Find("GameController").transform.Find("Square_(13)").gameObject;
                        } else if (squaresActualLine == 2) {
                            square = GameObject.Find("GameController").transform.Find("Square_(21)").gameObject;
                        } else {
                            square = GameObject.Find("GameController").transform.Find("Square_(29)").gameObject;
                        }

                        square.GetComponent<SquareProperties>().SetSquare(value, Icons[value]);
                        squares.Add(square);
                        values.Add(value);
                        break;
                    case 4:
                        if (squaresActualLine == 0) {
                            square = GameObject.Find("GameController").transform.Find("Square_(6)").gameObject;
                        } else if (squaresActualLine == 1) {
                            square = GameObject.Find("GameController").transform.Find("Square_(14)").gameObject;
                        } else if (squaresActualLine == 2) {
                            square = GameObject.Find("GameController").transform.Find("Square_(22)").gameObject;
                        } else {
                            square = GameObject.Find("GameController").transform.Find("Square_(30)").gameObject;
                        }

                        square.GetComponent<SquareProperties>().SetSquare(value, Icons[value]);
                        squares.Add(square);
                        values.Add(value);
                        break;
                    // Column 5 uses squares 7, 15, 23 and 31, matching 2 + 5 + 8 × row.
                    case 5:
                        if (squaresActualLine == 0) {
                            square = GameObject.Find("GameController").transform.Find("Square_(7)").gameObject;
                        } else if (squaresActualLine == 1) {
                            square = GameObject.Find("GameController").transform.Find("Square_(15)").gameObject;
                        } else if (squaresActualLine == 2) {
                            square = GameObject.Find("GameController").transform.Find("Square_(23)").gameObject;
                        } else {
                            square = GameObject.Find("GameController").transform.Find("Square_(31)").gameObject;
                        }

                        square.GetComponent<SquareProperties>().SetSquare(value, Icons[value]);
                        squares.Add(square);
                        values.Add(value);
                        break;
                    case 6:
                        if (squaresActualLine == 0) {
                            square = GameObject.Find("GameController").transform.Find("Square_(8)").gameObject;
                        } else if (squaresActualLine == 1) {
                            square = GameObject.Find("GameController").transform.Find("Square_(16)").gameObject;
                        } else if (squaresActualLine == 2) {
                            square = GameObject.Find("GameController").transform.Find("Square_(24)").gameObject;
                        } else {
                            square = GameObject.Find("GameController").transform.Find("Square_(32)").gameObject;
                        }

                        square.GetComponent<SquareProperties>().SetSquare(value, Icons[value]);
                        squares.Add(square);
                        values.Add(value);
                        break;
                    // Column 7 is the last one handled and uses squares 9, 17, 25 and 33; any
                    // column above 7 matches no case.
                    case 7:
                        if (squaresActualLine == 0) {
                            square = GameObject.Find("GameController").transform.Find("Square_(9)").gameObject;
                        } else if (squaresActualLine == 1) {
                            square = GameObject.Find("GameController").transform.Find("Square_(17)").gameObject;
                        } else if (squaresActualLine == 2) {
                            square = GameObject.Find("GameController").transform.Find("Square_(25)").gameObject;
                        } else {
                            square = GameObject.Find("GameController").transform.Find("Square_(33)").gameObject;
                        }

                        square.GetComponent<SquareProperties>().SetSquare(value, Icons[value]);
                        squares.Add(square);
                        values.Add(value);
                        break;


                }


                // The row advances even when the column matched no case, so an out-of-range column
                // still uses up a row.
                squaresActualLine = squaresActualLine + 1;
            }
        }

        /// <summary>
        /// Builds four groups of four values: three random values from 1–6, 6–12 and 12–18,
        /// followed by a fixed value, which is 38, 39, 40 and 41 in turn.
        /// </summary>
        public void CreateGoals() {
            // Neighbouring ranges share 6 and 12, so values within a group can repeat, for example
            // 6, 6, 12, 38.
            goals = new int[16] {
           Random.Range(1,7),
           Random.Range(6,13),
           Random.Range(12,19),
           38,
           Random.Range(1,7),
           Random.Range(6,13),
           Random.Range(12,19),
           39,
           Random.Range(1,7),
           Random.Range(6,13),
           Random.Range(12,19),
           40,
           Random.Range(1,7),
           Random.Range(6,13),
           Random.Range(12,19),
           41
        };

        }


        /// <summary>
        /// Shows goals[buttonIndex] on a square in the first three rows and records the index on
        /// the matching ButtonMiniPN3. CreateGoals must run first, or goals is null.
        /// </summary>
        public void InsertIcon(int buttonIndex) {
            GameObject square;
            // buttons must have an entry with a ButtonMiniPN3 at buttonIndex; an index past the
            // end of the list throws here before any square is touched.
            buttons[buttonIndex].GetComponent<ButtonMiniPN3>().index = buttonIndex;

            // Indices run down each column three rows at a time: column = buttonIndex / 3, row =
            // buttonIndex % 3, square = 2 + column + 8 × row. For 7 that gives column 2, row 1,
            // Square_(12).
            if (buttonIndex == 0) {
                // Here the GameController is found by component type, while CreateSquares finds it
                // by object name.
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(2)").gameObject;
                // The goal value is stored on the square and is also used as the sprite index.
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 1) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(10)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 2) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(18)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 3) {
                // Index 3 reads goals[3], the fixed 38, so Icons[38] must exist; indices 7, 11 and
                // 15 likewise read 39, 40 and 41.
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(3)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 4) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(11)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 5) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(19)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 6) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(4)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 7) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(12)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 8) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(20)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 9) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(5)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 10) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(13)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 11) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(21)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 12) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(6)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 13) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(14)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 14) {
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(22)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            } else if (buttonIndex == 15) {
                // Index 15 maps to column 5, row 0. Indices outside 0 to 15 set the button's index
                // but change no square.
                square = GameController.FindObjectOfType<GameController>().transform.Find("Square_(7)").gameObject;
                square.GetComponent<SquareProperties>().SetSquare(goals[buttonIndex], Icons[goals[buttonIndex]]);
            }
        }


    }
}
