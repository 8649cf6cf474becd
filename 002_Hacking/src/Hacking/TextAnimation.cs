/*
 * Plays optional effects on the TextMeshProUGUI on the same object: whole-text fades, shake,
 * scale, letter-by-letter fades, random bouncing and two typewriter modes. Each public method
 * checks its enable flag and starts its effect through Wait, which adds a one-second delay when
 * waitBeforeStart is set. The effects run as independent coroutines or DOTween tweens, so several
 * can run on the same text at once. The typewriter modes rebuild the text from textContent, and
 * the letter fades strip line breaks from the current text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.Rendering;

namespace Hacking
{
    public class TextAnimation : MonoBehaviour
    {
        public string textContent;

        [Header("Fade IN")]
        public bool EnableFadeIn;
        public float fadeInDuration;

        [Header("Fade OUT")]
        public bool EnableFadeOut;
        public float fadeOutDuration;

        [Header("Fade Shake")]
        public bool EnableShake;
        public float shakeIntensity;
        public float shakeDuration;
        public float scaleAmount;
        public float scaleDuration;

        [Header("Letter Fade IN")]
        public bool EnableLetterFadeIn;
        public float letterFadeInDuration;
        public float letterDelay;
        public float letterPauseDuration;

        [Header("Letter Fade OUT")]
        public bool EnableLetterFadeOut;
        public float letterFadeOutDuration;

        [Header("Bouncing")]
        public bool bouncingEnabled;
        public float bounceHeight;
        public float bounceSpeed;

        [Header("Typewritter")]
        public bool typewritterEnabled;
        public float delay;
        public int textQuantity;
        public int charsQuantity;
        public List<string> allCode;
        public string codeBackUp;

        [Header("Typewritter Standar")]
        public bool typewritterStandarEnabled;
        public float delayStandar;
        public string codeBackUpStandar;
        public int charsQuantityStandar;

        public bool waitBeforeStart;


        public void BounceText()
        {
            if (bouncingEnabled)
            {
                // Bounce is started directly, so waitBeforeStart does not delay it.
                StartCoroutine(Bounce());
            }
        }

        public void FadeInText()
        {
            if (EnableFadeIn) StartCoroutine(Wait(FadeInTextCoroutine()));
        }

        public void FadeOutText()
        {
            if (EnableFadeOut) StartCoroutine(Wait(FadeOutTextCoroutine()));
        }

        public void ShakeText()
        {
            if (EnableShake) StartCoroutine(Wait(ShakeTextCoroutine()));
        }

        public void ScaleText()
        {
            // Scaling is gated by EnableShake, the same flag ShakeText uses; there is no separate
            // scale flag.
            if (EnableShake) StartCoroutine(Wait(ScaleTextCoroutine()));
        }

        public void FadeInLetters()
        {
            if (EnableLetterFadeIn) StartCoroutine(Wait(FadeInLettersCoroutine()));
        }

        public void FadeOutLetters()
        {
            if (EnableLetterFadeOut) StartCoroutine(Wait(FadeOutLettersCoroutine()));
        }

        public void TypeWritter()
        {
            if (typewritterEnabled) StartCoroutine(Wait(TypeWritterCoroutine()));
        }

        public void TypeWritterStandar()
        {
            if (typewritterStandarEnabled) StartCoroutine(Wait(TypeWritterStandarCoroutine()));
        }

        IEnumerator Bounce()
        {
            TextMeshProUGUI textComponent = GetComponent<TextMeshProUGUI>();
            RectTransform textTransform = textComponent.rectTransform;
            Vector3 originalPosition = textTransform.localPosition;

            while (true)
            {
                // Alternates between a random vertical offset within ±bounceHeight and the
                // original position, holding each for bounceSpeed seconds. The loop has no exit,
                // so it runs until the object is disabled or the coroutine is stopped. The
                // original position is captured once, at start.
                textTransform.localPosition = originalPosition + new Vector3(0, Random.Range(-bounceHeight, bounceHeight), 0);
                yield return new WaitForSeconds(bounceSpeed);

                textTransform.localPosition = originalPosition;
                yield return new WaitForSeconds(bounceSpeed);
            }
        }

        IEnumerator Wait(IEnumerator coroutine)
        {
            if (waitBeforeStart) yield return new WaitForSeconds(1f);
            // The effect is started as its own coroutine rather than yielded, so Wait ends at
            // once. Stopping Wait after this point does not stop the effect.
            StartCoroutine(coroutine);
        }

        IEnumerator FadeInTextCoroutine()
        {
            TextMeshProUGUI textComponent = GetComponent<TextMeshProUGUI>();
            Color originalColor = textComponent.color;
            Color transparentColor = new Color(originalColor.r, originalColor.g, originalColor.b, 0f);

            // The text is made transparent before the first frame, and the fade always ends at
            // alpha 1 rather than at the text's original alpha.
            textComponent.color = transparentColor;
            float elapsedTime = 0f;

            // Mathf.Lerp clamps t to 0–1, so the frame where elapsedTime passes the duration sets
            // alpha to exactly 1. With a duration of 0, t is infinite and clamps to 1 on the first
            // frame. Example: with 0.25 s frames and a 1 s duration, alpha goes 0.25, 0.5, 0.75,
            // 1, then 1 once more.
            while (elapsedTime <= fadeInDuration)
            {
                elapsedTime += Time.deltaTime;
                float alpha = Mathf.Lerp(0f, 1f, elapsedTime / fadeInDuration);
                textComponent.color = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);
                yield return null;
            }
        }

        IEnumerator FadeOutTextCoroutine()
        {
            TextMeshProUGUI textComponent = GetComponent<TextMeshProUGUI>();
            Color originalColor = textComponent.color;
            Color transparentColor = new Color(originalColor.r, originalColor.g, originalColor.b, 0f);

            float elapsedTime = 0f;

            while (elapsedTime <= fadeOutDuration)
            {
                elapsedTime += Time.deltaTime;
                float alpha = Mathf.Lerp(1f, 0f, elapsedTime / fadeOutDuration);
                textComponent.color = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);
                yield return null;
            }

            textComponent.color = transparentColor;
        }

        IEnumerator ShakeTextCoroutine()
        {
            transform.DOShakePosition(shakeDuration, shakeIntensity);
            yield return null;
        }

        IEnumerator ScaleTextCoroutine()
        {
            transform.DOScale(transform.localScale + new Vector3(scaleAmount, scaleAmount, scaleAmount), scaleDuration);
            yield return null;
        }

        IEnumerator FadeInLettersCoroutine()
        {
            TextMeshProUGUI textComponent = GetComponent<TextMeshProUGUI>();
            string originalText = textComponent.text;
            // Line breaks and <br> tags are removed from the component's text itself, so the text
            // stays on one line after the effect.
            string replacedText = originalText.Replace("\n", "").Replace("<br>", "");
            textComponent.text = replacedText;

            // ForceMeshUpdate rebuilds textInfo for the new text, so the character counts and
            // vertex indexes below match it.
            textComponent.ForceMeshUpdate();

            TMP_TextInfo textInfo = textComponent.textInfo;
            // Only the first mesh, meshInfo[0], is edited. Characters rendered through another
            // font asset or material sit in other meshes and are not affected.
            Color32[] vertexColors = textInfo.meshInfo[0].colors32;

            for (int i = 0; i < textComponent.textInfo.characterCount; ++i)
            {
                // Each visible character has four vertices starting at vertexIndex, and setting
                // their alpha to 0 hides it. Characters without a visible quad, such as spaces,
                // are skipped.
                if (textInfo.characterInfo[i].isVisible)
                    for (int j = 0; j < 4; j++) vertexColors[textInfo.characterInfo[i].vertexIndex + j].a = 0;
            }

            // Actualiza el mesh con los nuevos colores de los vértices
            textInfo.meshInfo[0].mesh.colors32 = vertexColors;
            textComponent.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);

            // Encuentra el punto medio de los caracteres
            int middleIndex = textComponent.textInfo.characterCount / 2;

            // The reveal runs from the middle to the end, then from middle-1 back to the start.
            // Example with 7 characters: middleIndex is 3, so the order is 3, 4, 5, 6, then 2, 1,
            // 0. Each step of this first loop waits letterDelay plus letterPauseDuration; the
            // second loop waits only letterDelay.
            for (int i = middleIndex; i < textComponent.textInfo.characterCount; ++i)
            {
                if (textInfo.characterInfo[i].isVisible)
                    for (int j = 0; j < 4; j++) vertexColors[textInfo.characterInfo[i].vertexIndex + j].a = 255;

                textComponent.textInfo.meshInfo[0].mesh.colors32 = vertexColors;
                textComponent.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);

                yield return new WaitForSeconds(letterDelay);
                yield return new WaitForSeconds(letterPauseDuration);
            }

            for (int i = middleIndex - 1; i >= 0; --i)
            {
                if (textInfo.characterInfo[i].isVisible)
                    for (int j = 0; j < 4; j++) vertexColors[textInfo.characterInfo[i].vertexIndex + j].a = 255;

                textComponent.textInfo.meshInfo[0].mesh.colors32 = vertexColors;
                textComponent.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);

                yield return new WaitForSeconds(letterDelay);
            }
        }

        IEnumerator FadeOutLettersCoroutine()
        {
            TextMeshProUGUI textComponent = GetComponent<TextMeshProUGUI>();
            string originalText = textComponent.text;
            string replacedText = originalText.Replace("\n", "").Replace("<br>", "");
            textComponent.text = replacedText;

            textComponent.ForceMeshUpdate();

            TMP_TextInfo textInfo = textComponent.textInfo;
            Color32[] vertexColors = textInfo.meshInfo[0].colors32;

            for (int i = 0; i < textComponent.textInfo.characterCount; ++i)
            {
                if (textInfo.characterInfo[i].isVisible)
                    for (int j = 0; j < 4; j++) vertexColors[textInfo.characterInfo[i].vertexIndex + j].a = 255;
            }

            textInfo.meshInfo[0].mesh.colors32 = vertexColors;
            textComponent.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);

            // Encuentra el punto medio de los caracteres
            int middleIndex = textComponent.textInfo.characterCount / 2;

            // Uses the same order as the fade-in, but the extra letterPauseDuration is in the
            // second loop instead of the first.
            for (int i = middleIndex; i < textComponent.textInfo.characterCount; ++i)
            {
                if (textInfo.characterInfo[i].isVisible)
                    for (int j = 0; j < 4; j++) vertexColors[textInfo.characterInfo[i].vertexIndex + j].a = 0;

                textComponent.textInfo.meshInfo[0].mesh.colors32 = vertexColors;
                textComponent.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);

                yield return new WaitForSeconds(letterDelay);
            }

            for (int i = middleIndex - 1; i >= 0; --i)
            {
                if (textInfo.characterInfo[i].isVisible)
                    for (int j = 0; j < 4; j++) vertexColors[textInfo.characterInfo[i].vertexIndex + j].a = 0;

                textComponent.textInfo.meshInfo[0].mesh.colors32 = vertexColors;
                textComponent.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);

                yield return new WaitForSeconds(letterDelay);
                yield return new WaitForSeconds(letterPauseDuration);
            }
        }

        IEnumerator TypeWritterCoroutine()
        {

            // The text is rebuilt from textContent one character at a time, so whatever the
            // component showed before is replaced.
            GetComponent<TextMeshProUGUI>().SetText("");
            int lenth = textContent.Length;
            // This is integer division: 100 characters with textQuantity 30 give 3, so each group
            // pause lasts 3 × delay. A textQuantity of 0 throws DivideByZeroException here.
            float waitEverySoOften = (lenth / textQuantity) * delay;

            // allCode is filled here, but the loop below reads textContent directly.
            allCode = StringDivider.DivideString(textContent, charsQuantity);

            int index = 0;
            for (int i = 0; i < lenth; i++)
            {
                // After every textQuantity characters (30, 60 and 90 in the example above), an
                // extra waitEverySoOften pause comes before the next character.
                if (index == textQuantity)
                {
                    yield return new WaitForSeconds(waitEverySoOften);
                    index = 0;
                }

                char letter = textContent[i];
                GetComponent<TextMeshProUGUI>().text += letter;

                index++;
                yield return new WaitForSeconds(delay);
            }
        }

        IEnumerator TypeWritterStandarCoroutine()
        {
            // Works like TypeWritterCoroutine, with a fixed delayStandar per character and no
            // group pauses.
            GetComponent<TextMeshProUGUI>().SetText("");
            int lenth = textContent.Length;
            allCode = StringDivider.DivideString(textContent, charsQuantityStandar);

            int index = 0;
            for (int i = 0; i < lenth; i++)
            {
                char letter = textContent[i];
                GetComponent<TextMeshProUGUI>().text += letter;

                index++;
                yield return new WaitForSeconds(delayStandar);
            }
        }

        public class StringDivider
        {
            /// <summary>
            /// Splits input into consecutive chunks of chunkSize, with the last one shorter:
            /// "abcdefg" with 3 gives "abc", "def", "g". Empty input gives an empty list. chunkSize
            /// must be positive, since 0 never advances i.
            /// </summary>
            public static List<string> DivideString(string input, int chunkSize)
            {
                List<string> chunks = new List<string>();

                for (int i = 0; i < input.Length; i += chunkSize)
                {
                    chunks.Add(input.Substring(i, Mathf.Min(chunkSize, input.Length - i)));
                }

                return chunks;
            }
        }
    }
}
