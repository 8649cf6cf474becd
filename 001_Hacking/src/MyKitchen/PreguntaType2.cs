/*
 * Runs a grid question in which each row shows a word and each button under it pairs that word
 * with one option heading. LoadData fills the title, the headings and the rows from Ejercicios and
 * records each shown row's word-option pair as the correct set. It also wires each button to
 * toggle a cross marker and the matching pair in the selected set. IsCorrect then checks the
 * selected pairs against the correct ones.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class PreguntaType2 : MonoBehaviour
    {
        public TextMeshProUGUI titlePreguntaTMP;
        public List<TextMeshProUGUI> textPreguntasTMPs;
        public List<TextMeshProUGUI> optionsTMPs;

        /// <summary>
        /// Holds the pairs of row text and option text currently marked. KeyValuePair compares both
        /// key and value, so an identical pair is stored only once.
        /// </summary>
        private HashSet<KeyValuePair<string, string>> selectedsAnswers = new();
        private HashSet<KeyValuePair<string, string>> correctas = new();

        public HashSet<KeyValuePair<string, string>> GetCorrectAnswer()
        {
            return correctas;
        }
        public HashSet<KeyValuePair<string, string>> GetSelectedAnswer()
        {
            return selectedsAnswers;
        }
        public bool IsCorrect()
        {
            Debug.Log("Correctas: " + correctas.Count);
            Debug.Log("Seleccionadas: " + selectedsAnswers.Count);

            // Both collections are sets, so equal counts plus the Contains check below mean the
            // selected pairs are exactly the correct pairs.
            if (selectedsAnswers.Count != correctas.Count)
            {
                return false;
            }

            foreach (var item in correctas)
            {
                Debug.Log(item);
            }

            foreach (var item in selectedsAnswers)
            {
                Debug.Log(item);
            }

            foreach(KeyValuePair <string,string> respuestaSeleccionada in selectedsAnswers)
            {
                Debug.Log(respuestaSeleccionada);
                if (!correctas.Contains(respuestaSeleccionada))
                {
                        return false;
                }
            }

            return true;
        }
        public TextMeshProUGUI GetTitleTMP()
        {
            return titlePreguntaTMP;
        }
        public List<TextMeshProUGUI> GetPreguntaTMP()
        {
            return textPreguntasTMPs;
        }

        public void LoadData()
        {
            selectedsAnswers.Clear();
            correctas.Clear();

            Ejercicios.LoadTipo2();

            titlePreguntaTMP.text = Ejercicios.title+Ejercicios.fraseType2;

            // Only labels that have both a TMP and an option are written; any other label keeps
            // its previous text.
            for (int i = 0; i< optionsTMPs.Count && i < Ejercicios.opcionesType2.Count; i++)
            {
                optionsTMPs[i].text = Ejercicios.opcionesType2[i];
            }

            List<Button> buttons = new List<Button>();
            List<string> _options = new List<string>();

            int i2 = 0;

            foreach (var palabra in Ejercicios.palabrasType2)
            {
                // Words beyond the number of rows are skipped and never added to the correct set,
                // so they are not required.
                if (i2 >= textPreguntasTMPs.Count)
                {
                    break;
                }

                textPreguntasTMPs[i2].gameObject.SetActive(true);
                textPreguntasTMPs[i2].text = palabra.Key;

                // A button's position in this list is its column, which picks the matching option
                // heading below.
                buttons = new List<Button>(textPreguntasTMPs[i2].GetComponentsInChildren<Button>());

                correctas.Add(palabra);
                foreach (var btn in buttons)
                {
                    // Buttons in columns past the option count have their image hidden.
                    if(buttons.IndexOf(btn) >= Ejercicios.opcionesType2.Count)
                    {
                        btn.GetComponent<Image>().enabled = false;
                    }
                    else
                    {
                        btn.GetComponent<Image>().enabled = true;
                    }
                    btn.GetComponentInChildren<SpriteRenderer>().enabled = false;
                    try
                    {

                        btn.onClick.RemoveAllListeners();
                        SpriteRenderer rend = btn.GetComponentInChildren<SpriteRenderer>();
                        // The cross and the selected pair flip together on each click, so a second
                        // click hides the cross and removes the pair.
                        btn.onClick.AddListener(() => EnableDisableCrossOnSelected(rend));

                        // The option text is read once, at load time. If the row has more buttons
                        // than optionsTMPs, this indexing throws and the empty catch leaves that
                        // button with only the cross listener.
                        string strSelected = optionsTMPs[buttons.IndexOf(btn)].text;
                        // GetComponentInParent checks the button itself first, then its parents;
                        // the row text set above supplies the key.
                        string strKey = btn.GetComponentInParent<TextMeshProUGUI>().text;

                        btn.onClick.AddListener(() => ButtonActionClick(new KeyValuePair<string, string>(strKey, strSelected)));

                    }
                    catch { }
                }
                i2++;
            }

            // Hides the rows left over when there are fewer words than rows.
            for (; i2 < textPreguntasTMPs.Count; i2++)
            {
                textPreguntasTMPs[i2].gameObject.SetActive(false);
            }
            
        }

        private void EnableDisableCrossOnSelected(SpriteRenderer rend)
        {
            if (!rend.enabled)
            {
                rend.enabled = true;
            }
            else
            {
                rend.enabled = false;
            }
        }

        private void ButtonActionClick(KeyValuePair<string,string> respuesta)
        {
            Debug.Log(respuesta);

            if (!selectedsAnswers.Contains(respuesta))
            {
                selectedsAnswers.Add(respuesta);
            }
            else
            {
                selectedsAnswers.Remove(respuesta);
            }
            Debug.Log("respuestas: "+ selectedsAnswers.Count);
        }
    }
}
