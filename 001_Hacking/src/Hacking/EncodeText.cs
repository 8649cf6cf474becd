/*
 * Shows a question and its answer texts as scrambled letters that keep changing, then reveals them
 * on request. Start gathers the texts, replaces each letter with a random one wrapped in a
 * monospace tag, and locks the answer buttons. Update keeps swapping single letters while encoding
 * is on. StopEnconding restores the originals line by line and unlocks the answers. The glowing
 * flag makes this object's Image blink until the validate button is clicked.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class EncodeText : MonoBehaviour
    {    
        /// <summary>
        /// 52 letters; RandomLetter picks one of them uniformly, so scrambled text mixes upper and
        /// lower case.
        /// </summary>
        readonly string alfabeto = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

            readonly string endTAG = "</mspace>";
            public int TagSpace;
            string initTAG;
            bool encondingOn = true;
            public bool glowing;

            public TextMeshProUGUI pregunta;
            
            public List<Transform> textContainers;
            public List<string> originales = new List<string>();
            public List<string> codificados = new List<string>();
            public List<Button> respuestasBtn = new List<Button>();
            public List<TextMeshProUGUI>textos = new List<TextMeshProUGUI>();

            public float time = 2.0f;

            public GameObject panelController;
            public Button validateButton;

            void Start()
            {
                // Built from TagSpace at Start; SetUpTAG rebuilds it, and the new width applies
                // from the next redraw.
                initTAG = "<mspace="+ TagSpace + ">";
                GetTextos();
                EncodeQuestion();
                SetButtons(false);
                validateButton.interactable = false;
                
                validateButton.GetComponent<Button>().onClick.AddListener(() => {
                    DesactivateButton();
                });
            }

            void DesactivateButton()
            {
                glowing = false;
            }
            void Update()
            {
                
                if (glowing)
                {
                    Utilidades.Blink(this.gameObject.GetComponent<Image>());
                }

                // The loop starts at 1, so when textos holds only the question no coroutine runs.
                // Otherwise every frame starts one swap per answer, plus swaps for the question.
                for (int i = 1; i < textos.Count; i++)
                {
                    if (encondingOn)
                    {
                        StartCoroutine(EncodeLetters(0));
                    }
                    if (encondingOn)
                    {
                        StartCoroutine(EncodeLetters(i));
                    }
                
                }
            }

            void GetTextos()
            {
                textos.Add(pregunta);
                foreach (var container in textContainers)
                {
                    // GetComponentInChildren<Transform> returns the container's own Transform, so
                    // this loop walks the container's direct children, taking one text from each
                    // child.
                    foreach (Transform item in container.GetComponentInChildren<Transform>())
                    {
                        textos.Add(item.GetComponentInChildren<TextMeshProUGUI>());
                    }
                }
            }

            private void SetButtons(bool state)
            {
                foreach (var item in respuestasBtn)
                {
                    item.interactable = state;
                }
            }

            public void SetUpTAG(int value)
            {
                TagSpace = value;
                initTAG = "<mspace="+ TagSpace + ">";
            }

            public void EncodeQuestion()
            {
                // Each text keeps its length: every character except spaces and the two question
                // marks becomes a random letter, so 'Com?' could become 'xQb?'.
                for (int i = 0; i < textos.Count; i++)
                {
                    // originales and codificados are filled in the same order as textos, so index
                    // i refers to the same text in all three lists.
                    originales.Add(textos[i].text);
                    string salida = "";

                    string aux = originales[i];
                    for (int j = 0; j < aux.Length; j++)
                    {
                        switch (aux[j])
                        {
                            case ' ':
                            case '?':
                            case '¿':
                                salida += aux[j].ToString();
                                break;
                            default:
                                salida += RandomLetter().ToString();
                                break;
                        }
                    }
                    codificados.Add(salida);
                    textos[i].text = initTAG + salida + endTAG;
                }                
            }
            public IEnumerator EncodeLetters(int ind)
            {
                // Random.Range with ints excludes the upper bound, so index is a valid position.
                // When it lands on a space or a question mark, that swap is skipped.
                int index = Random.Range(0, codificados[ind].Length);
                var chars = new System.Text.StringBuilder(codificados[ind]);
                if (chars[index] != ' ' && chars[index] != '¿' && chars[index] != '?')
                {
                    chars[index] = RandomLetter();
                    codificados[ind] = chars.ToString();

                    textos[ind].text = initTAG + codificados[ind] + endTAG;
                    yield return new WaitForSeconds(time);
                }
            }

        char RandomLetter()
        {
            return alfabeto[Random.Range(0, alfabeto.Length)];
        }

        public void StopEnconding()
        {
            encondingOn = false;
            CorrectWords();
            SetButtons(true);
            GetComponent<Button>().interactable =  false;
        }

        IEnumerator DesEncode()
        {
                validateButton.interactable = false;
                glowing = false;
            yield return new WaitForSeconds(.5f);
            for (int i = 0; i < textos.Count; i++)
            {
                // The originals are written without the mspace tags, so revealed text returns to
                // normal spacing, one line every 0.3 seconds.
                textos[i].text = originales[i];
                yield return new WaitForSeconds(.3f);
            }
            yield return new WaitForSeconds(.5f);
            
        }
        void CorrectWords()
        {
            StartCoroutine(DesEncode());
        }

        public void SetGlowing(bool state)
        {
            glowing = state;
            // SetGlowing(true) starts the blinking in Update; the colour is set to light green
            // whatever the state.
            this.gameObject.GetComponent<Image>().color = Utilidades.lightGreen;
        }
    }
}
