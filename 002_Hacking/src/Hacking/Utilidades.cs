/*
 * Shared colours, a wait time and rich-text line-break strings, plus static helpers that animate
 * UI objects with DOTween. The helpers cover an elastic pop in and out, a two-step shrink and
 * grow, CanvasGroup fades and an image blink. Each helper starts its tweens and returns at once,
 * and an effect that hides an object deactivates it only when its tween completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class Utilidades : MonoBehaviour
    {
        public static Color darkGreen = new Color32(76, 139, 77, 255);
        public static Color mediumGreen = new Color32(158, 231, 78, 255);
        public static Color lightGreen = new Color32(226, 255, 39, 255);

        public static Color mediumRed = new Color32(221, 87, 87, 255);

        public static float waitingTime = 1.5f;

        public static string saltoDoble = "<br><br>";
        public static string salto = "<br>";
        public static string space = " ";

        public static void PopUpEffect(GameObject item)
        {
            item.SetActive(true);
            // From sets the start scale to (0, 1.2, 0), and the object settles at a uniform 1.15,
            // not 1.
            item.transform.DOScale(Vector3.one * 1.15f, 0.25f).From(new Vector3(0, 1.2f, 0)).SetEase(Ease.OutElastic);
        }

        public static void PopOutEffect(GameObject item)
        {
            item.transform.DOScale(Vector3.one * .015f, 0.45f).From(Vector3.one * 1).SetEase(Ease.InElastic).OnComplete(() => item.SetActive(false));
        }

        public static void CrtCloseEffect(GameObject item)
        {
            // X shrinks first and then Y, each over 0.25 s. The object is deactivated only after
            // both finish, about 0.5 s in total.
            item.transform.DOScaleX(.015f, 0.25f).From(Vector3.one * 1).OnComplete(() => item.transform.DOScaleY(.015f, 0.25f).From(Vector3.one * 1).OnComplete(() => item.SetActive(false)));
        }

        public static void CrtOpenEffect(GameObject item)
        {
            item.SetActive(true);
            // The X and Y tweens run together, each starting from 0.015 on its own axis.
            item.transform.DOScaleX(1, 0.25f).From(new Vector3(.015f, 1, 1));
            item.transform.DOScaleY(1, 0.25f).From(new Vector3(1, .015f, 1));
        }

        public static void InTransitionFast(GameObject panel, float fadeTime)
        {
            var canvasGroup = panel.GetComponent<CanvasGroup>();
            canvasGroup.DOFade(1, fadeTime);
            // The interaction flags switch at once while alpha is still fading. The panel must
            // have a CanvasGroup component.
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;
        }

        public static void OutTransitionFast(GameObject panel, float fadeTime)
        {
            var canvasGroup = panel.GetComponent<CanvasGroup>();
            canvasGroup.DOFade(0, fadeTime);
            // Clicks and raycasts stop immediately, even though the panel stays visible while it
            // fades.
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
        }

        public static void Blink(Image img)
        {
            Color originalColor = img.color;
            Color blinkColor = Color.white; // Puedes cambiar el color de parpadeo aquí

            // Define la duración del parpadeo y la cantidad de veces que quieres que parpadee
            float duration = 0.5f;
            // Each fade step lasts 0.5 / 4 = 0.125 s and runs 8 times in yoyo, about 1 s in all.
            // OnComplete restores the original colour at the end.
            int blinks = 4;

            // Efecto de parpadeo
            img.DOFade(0f, duration / blinks) // Desvanecer
                .SetLoops(blinks * 2, LoopType.Yoyo) // Repetir el efecto
                .OnStepComplete(() =>
                {
                    // Alternar entre el color original y el color de parpadeo
                    if (img.color.a == 0f)
                    {
                        // When a step ends fully faded, the image is set to opaque white;
                        // otherwise it goes back to the original colour.
                        img.color = blinkColor;
                    }
                    else
                    {
                        img.color = originalColor;
                    }
                })
                .OnComplete(() =>
                {
                    // Asegurarse de que el botón vuelva a ser visible
                    img.color = originalColor;
                });
        }
    }
}
