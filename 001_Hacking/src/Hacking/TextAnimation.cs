/*
 * Animates the TextMeshProUGUI on its own GameObject. Awake saves the starting text in textContent
 * and starts whichever effects the Inspector flags enable. Each public method starts one
 * coroutine, so several effects can run at once. Whole-text effects change colour, position or
 * scale. Letter effects set per-vertex alpha and push it with UpdateVertexData. Typewriter effects
 * rewrite the text as growing prefixes, either of fixed-size chunks or of the saved text.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class TextAnimation : MonoBehaviour
    {
        /// <summary>
        /// TextMeshProUGUI on this GameObject, fetched in Awake; every effect reads or writes it.
        /// </summary>
        private TextMeshProUGUI textMesh;
        /// <summary>
        /// Text as it was at Awake, saved before any typewriter effect starts rewriting
        /// textMesh.text.
        /// </summary>
        public string textContent;

        //FADE IN
        [Header("Fade IN")]
        public bool EnableFadeIn;

        //FADE OUT
        [Header("Fade OUT")]
        public bool EnableFadeOut;

        //SHAKE
        [Header("Fade Shake")]
        public bool EnableShake;

        //LETTER FADE IN
        [Header("Letter Fade IN")]
        public bool EnableLetterFadeIn;

        /// <summary>
        /// Wait both before and after each letter's fade in FadeInLettersCoroutine.
        /// </summary>
        public float letterDelay;

        //PAUSE AFTER DELAY
        public float letterPauseDuration;

        //LETTER FADE OUT
        [Header("Letter Fade OUT")]
        public bool EnableLetterFadeOut;

        [Header("Bouncing")]
        public bool bouncingEnabled;

        //TYPEWRITTER VALUES
        [Header("Typewritter")]
        public bool typewritterEnabled;

        /// <summary>
        /// Extra characters shown per typewriter step beyond the first; 0 reveals one character at
        /// a time.
        /// </summary>
        public int charsQuantity;
        public string codeBackUp;

        //STANDARD TYPEWRITTER EFFECT
        [Header("Typewritter Standar")]
        public bool typewritterStandarEnabled;
        public string codeBackUpStandar;
        public int charsQuantityStandar;

        public float fadeInDuration = 1f;
        public float fadeOutDuration = 1f;
        public float shakeIntensity = 0.1f;
        public float shakeDuration = 0.5f;
        public float scaleAmount = 1.2f;
        public float scaleDuration = 1f;
        public float letterFadeInDuration = 0.2f;
        public float letterFadeOutDuration = 0.2f;
        public float bounceHeight = 1f;
        public float bounceSpeed = 1f;
        public float delay = 0.1f;

        /// <summary>
        /// Chunk length TypeWritter uses to split the text into allCode.
        /// </summary>
        public int textQuantity = 750;
        public List<string> allCode = new List<string>();

        public float delayStandar = 0.1f;

        public bool waitBeforeStart;

        private void Awake()
        {
            //text mesh reference
            textMesh = GetComponent<TextMeshProUGUI>();

            //backup
            textContent = textMesh.text;

            // Each enabled effect starts its own coroutine here, so several can run side by side.
            if (EnableFadeIn)
            {
                FadeInText();
            }

            if (EnableFadeOut)
            {
                FadeOutText();
            }

            if (EnableShake)
            {
                ShakeText();
            }

            // Scale is tied to EnableFadeIn, so the text grows while it fades in.
            if (EnableFadeIn)
            {
                ScaleText();
            }

            if (EnableLetterFadeIn)
            {
                FadeInLetters();
            }

            if (EnableLetterFadeOut)
            {
                FadeOutLetters();
            }

            //para llamar a las animaciones y hacer que funcionen por si solas 
            if (bouncingEnabled)
            {
                BounceText();
            }

            //Text aparece letra a letra con efecto typewritter
            if (typewritterEnabled) {
                TypeWritter();
            }

            //Text aparece letra a letra con efecto typewritter en stardar (texto espaciado)
            if (typewritterStandarEnabled)
            {
                TypeWritterStandar();
            }
        }

        //BOUNCE
        public void BounceText()
        {
            // Setting the flag lets the loop run even when bouncing was disabled; clearing
            // bouncingEnabled later stops it.
            bouncingEnabled = true;
            StartCoroutine(BounceCoroutine());
        }

        //FADE IN
        public void FadeInText()
        {
            StartCoroutine(FadeIn());
        }

        //FADE OUT
        public void FadeOutText()
        {
            StartCoroutine(FadeOut());
        }

        //SHAKE
        public void ShakeText()
        {
            StartCoroutine(Shake());
        }

        //SCALE
        public void ScaleText()
        {
            StartCoroutine(Scale());
        }

        //FADE IN LETTERS
        public void FadeInLetters()
        {
            StartCoroutine(FadeInLettersCoroutine());
        }

        //FADE OUT LETTERS
        public void FadeOutLetters()
        {
            StartCoroutine(FadeOutLettersCoroutine());
        }

        //TYPEWRITTER EFFECT FUNCTION
        public void TypeWritter()
        {
            // Splits the current text into textQuantity-sized chunks that TypeWritterEffect plays
            // in turn.
            allCode = StringDivider.DivideString(textMesh.text, textQuantity);
            codeBackUp = textContent;
            StartCoroutine(TypeWritterEffect());
        }

        //TYPEWRITTER EFFECT FUNCTION +++ STANDARD
        public void TypeWritterStandar()
        {
            codeBackUpStandar = textContent;
            StartCoroutine(TypeWritterEffectStandar());
        }

        //IENUMERATORS
        private IEnumerator BounceCoroutine()
        {
            // Offsets are added to the starting position, so the text moves between bounceHeight
            // above and below it. With bounceSpeed 1, one full cycle takes about 6.28 s.
            Vector3 startPosition = textMesh.transform.position;

            while (bouncingEnabled)
            {
                float newY = Mathf.Sin(Time.time * bounceSpeed) * bounceHeight;
                transform.position = startPosition + new Vector3(0f, newY, 0f);

                yield return null;
            }
        }

        //CORUTINA PARA ANIMACION DE FADE IN LETTERS
        private IEnumerator FadeInLettersCoroutine()
        {
            // ForceMeshUpdate fills textInfo for the current text before the first render, so
            // characterCount and vertex indices match it.
            textMesh.ForceMeshUpdate();
            TMP_TextInfo textInfo = textMesh.textInfo;
            int characterCount = textInfo.characterCount;

            // Set the alpha of each character to 0
            for (int i = 0; i < characterCount; i++)
            {
                TMP_CharacterInfo charInfo = textInfo.characterInfo[i];

                if (!charInfo.isVisible)
                    continue;

                int materialIndex = charInfo.materialReferenceIndex;
                Color32[] vertexColors = textMesh.textInfo.meshInfo[materialIndex].colors32;
                int vertexIndex = charInfo.vertexIndex;

                // Each visible character is a quad, so its four vertices starting at vertexIndex
                // carry its alpha.
                for (int j = 0; j < 4; j++)
                {
                    vertexColors[vertexIndex + j].a = 0;
                }
            }
            textMesh.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);

            // All letters stay hidden for half a second before the first fade begins.
            yield return new WaitForSeconds(0.5f);

            //texto canvi
            float elapsedTime = 0f;
            int currentCharacter = 0;

            while (currentCharacter < characterCount)
            {
                TMP_CharacterInfo charInfo = textInfo.characterInfo[currentCharacter];

                // Invisible characters such as spaces are skipped without any wait.
                if (!charInfo.isVisible)
                {
                    currentCharacter++;
                    continue;
                }

                int materialIndex = charInfo.materialReferenceIndex;
                Color32[] newVertexColors = textMesh.textInfo.meshInfo[materialIndex].colors32;
                int vertexIndex = charInfo.vertexIndex;

                // Set the alpha of all vertices for the character to 0
                for (int i = 0; i < 4; i++)
                {
                    newVertexColors[vertexIndex + i].a = 0;
                }

                textMesh.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);

                yield return new WaitForSeconds(letterDelay);

                // elapsedTime is reset per letter, so each visible letter takes about letterDelay
                // + letterFadeInDuration + letterDelay. With 0.05 and 0.2 that is 0.3 s per
                // letter.
                while (elapsedTime < letterFadeInDuration)
                {
                    // Alpha follows progress from 0 to 255; halfway gives 127.5, which the byte
                    // cast turns into 127.
                    float alpha = Mathf.Lerp(0, 255, elapsedTime / letterFadeInDuration);

                    for (int i = 0; i < 4; i++)
                    {
                        newVertexColors[vertexIndex + i].a = (byte)alpha;
                    }

                    elapsedTime += Time.deltaTime;
                    textMesh.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);
                    yield return null;
                }

                // Set the alpha to 255 when the fade-in duration is finished
                for (int i = 0; i < 4; i++)
                {
                    // The last frame stops short of the duration, so full opacity is set
                    // explicitly.
                    newVertexColors[vertexIndex + i].a = 255;
                }

                textMesh.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);

                currentCharacter++;
                elapsedTime = 0f;

                // Pause between fade animations of each character
                yield return new WaitForSeconds(letterDelay);
            }
        }

        //CORUTINA PARA ANIMACION DE FADE OUT LETTERS
        private IEnumerator FadeOutLettersCoroutine()
        {
            textMesh.ForceMeshUpdate();
            TMP_TextInfo textInfo = textMesh.textInfo;
            float elapsedTime = 0f;

            int totalCharacters = textInfo.characterCount;

            for (int i = 0; i < totalCharacters; i++)
            {
                int materialIndex = textInfo.characterInfo[i].materialReferenceIndex;
                Color32[] newVertexColors = textInfo.meshInfo[materialIndex].colors32;
                Color32[] originalColors = textInfo.meshInfo[materialIndex].colors32;
                int vertexIndex = textInfo.characterInfo[i].vertexIndex;

                // Whitespace characters are skipped and keep their colour.
                if (char.IsWhiteSpace(textMesh.text[i]))
                    continue;

                // Letters fade out one after another, each over letterFadeOutDuration, one step
                // per frame.
                while (elapsedTime < letterFadeOutDuration)
                {
                    float alpha = Mathf.Lerp(255, 0, elapsedTime / letterFadeOutDuration);

                    for (int j = 0; j < 4; j++)
                    {
                        newVertexColors[vertexIndex + j].a = (byte)alpha;
                    }

                    elapsedTime += Time.deltaTime;
                    textMesh.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);
                    yield return null;
                }

                for (int j = 0; j < 4; j++)
                {
                    newVertexColors[vertexIndex + j] = originalColors[vertexIndex + j];
                }

                textMesh.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);
                elapsedTime = 0f;
            }
        }

        //CORUTINAS TEXTO
        private IEnumerator FadeIn()
        {
            // The original colour is put back at the end, so the text finishes with its own alpha,
            // not 1.
            Color originalColor = textMesh.color;

            float elapsedTime = 0f;

            while (elapsedTime < fadeInDuration)
            {
                float alpha = Mathf.Lerp(0f, 1f, elapsedTime / fadeInDuration);
                textMesh.color = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);

                elapsedTime += Time.deltaTime;

                yield return null;
            }

            textMesh.color = originalColor;
        }

        private IEnumerator FadeOut()
        {
            Color originalColor = textMesh.color;

            float elapsedTime = 0f;

            while (elapsedTime < fadeOutDuration)
            {
                float alpha = Mathf.Lerp(1f, 0f, elapsedTime / fadeOutDuration);
                textMesh.color = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);

                elapsedTime += Time.deltaTime;

                yield return null;
            }

        }

        private IEnumerator Shake()
        {
            Vector3 originalPosition = textMesh.rectTransform.localPosition;

            float elapsedTime = 0f;

            while (elapsedTime < shakeDuration)
            {
                // Each frame places the text at a new random offset of up to shakeIntensity on
                // each axis from where it started.
                float x = originalPosition.x + Random.Range(-shakeIntensity, shakeIntensity);
                float y = originalPosition.y + Random.Range(-shakeIntensity, shakeIntensity);

                textMesh.rectTransform.localPosition = new Vector3(x, y, originalPosition.z);

                elapsedTime += Time.deltaTime;

                yield return null;
            }

        }

        //CORUTINA PARA ANIMACIÓN DE SCALE
        private IEnumerator Scale()
        {
            Vector3 originalScale = textMesh.rectTransform.localScale;

            float elapsedTime = 0f;

            while (elapsedTime < scaleDuration)
            {
                // Grows from the current x scale towards scaleAmount, then snaps back to the
                // original scale when the time is up.
                float scale = Mathf.Lerp(originalScale.x, scaleAmount, elapsedTime / scaleDuration);
                textMesh.rectTransform.localScale = new Vector3(scale, scale, originalScale.z);

                elapsedTime += Time.deltaTime;

                yield return null;
            }

            textMesh.rectTransform.localScale = originalScale;

        }

        //CORUTIÁN PARA EL TYPEWRITTER EFFECT
        private IEnumerator TypeWritterEffect()
        {
            int i = 0;

            while (i < allCode.Count)
            {
                string fullText = allCode[i];
                string currentText = "";

                // Each step adds charsQuantity plus one, and the bound of Length + charsQuantity
                // lets the last step show the whole chunk. Example: length 5 with charsQuantity 2
                // shows 0, then 3, then 5 characters.
                for (int a = 0; a <= fullText.Length + charsQuantity; a++)
                {
                    currentText = fullText.Substring(0, Mathf.Min(a, fullText.Length));
                    textMesh.text = currentText;
                    a += charsQuantity;

                    //TEXTOS MÁS LARGOS BAJAR EL ELAY A 0.05
                    yield return new WaitForSeconds(delay);
                }

                // After the last chunk the index wraps, so the effect goes on indefinitely while
                // there is more than one chunk; with exactly one chunk it ends after that chunk.
                if (i == (allCode.Count - 1))
                {
                    i = 0;
                }
                i++;

            }
            
        }

        //CORUTIÁN PARA EL TYPEWRITTER EFFECT +++ EFECTO STANDARD
        private IEnumerator TypeWritterEffectStandar()
        {
            // The text is cleared first so nothing shows during the optional 1.2 s wait.
            textMesh.text = "";

            if (waitBeforeStart)
            {
                yield return new WaitForSeconds(1.2f);
            }

            // Plays the text saved in Awake, since textMesh.text was just cleared. Steps follow
            // the same charsQuantity rule as TypeWritterEffect.
            string fullText = codeBackUpStandar;
            string currentText = "";

            for (int a = 0; a <= fullText.Length + charsQuantity; a++)
            {
                currentText = fullText.Substring(0, Mathf.Min(a, fullText.Length));
                textMesh.text = currentText;
                a+= charsQuantity;

                //TEXTOS MÁS LARGOS BAJAR EL ELAY A 0.05
                yield return new WaitForSeconds(delay);
            }
        }

        //CORUTIÁN PARA EL TYPEWRITTER EFFECT ----->> NOT USED
        private IEnumerator TypeWritterEffect(int ip)
        {
            string fullText = codeBackUp;
            string currentText = "";

            for (int i = 0; i <= fullText.Length; i++)
            {
                int z = 0;
                currentText = fullText.Substring(z, i);

                textMesh.text = currentText;

                //TEXTOS MÁS LARGOS BAJAR EL ELAY A 0.05
                yield return new WaitForSeconds(delay);
            }
        }

        //PARA DIVIDIR UN STRING DEL TEXTO EN STRINGS MÁS PEQUEÑOS Y PODER HACER EL EFECTO DE TYPEWRITTER
        public class StringDivider
        {
            /// <summary>
            /// Cuts input into chunkSize pieces with a shorter last piece: "abcdefg" with 3 gives
            /// "abc", "def" and "g". Empty input gives an empty list, and chunkSize must be
            /// positive for the loop to advance.
            /// </summary>
            public static List<string> DivideString(string input, int chunkSize)
            {
                List<string> chunks = new List<string>();

                for (int i = 0; i < input.Length; i += chunkSize)
                {
                    int currentChunkSize = Mathf.Min(chunkSize, input.Length - i);
                    string chunk = input.Substring(i, currentChunkSize);

                    chunks.Add(chunk);
                }

                return chunks;
            }
        }

    }
}
