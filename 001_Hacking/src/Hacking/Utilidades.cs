using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace Hacking
{
    public class Utilidades : MonoBehaviour
    {
        public static float waitingTime = 1f;
        public static Color darkGreen;
        public static Color mediumGreen;
        public static Color lightGreen;
        public static Color mediumRed;

        public static string saltoDoble = "\n \n";
        public static string salto = "\n";
        public static string space = " ... ";

        void Awake()
        {
            ColorUtility.TryParseHtmlString("#14672D", out darkGreen);
            ColorUtility.TryParseHtmlString("#22B14C", out mediumGreen);
            ColorUtility.TryParseHtmlString("#B5E61D", out lightGreen);
            ColorUtility.TryParseHtmlString("#B21F1F", out mediumRed);
        }

        /// <summary>
        /// Apply a 'PopUp' effect when an object is showed, from scale 0 to 1
        /// </summary>
        /// <param name="item"></param>
        public static void PopUpEffect(GameObject item)
        {
            item.transform.localScale = Vector3.zero; //Set item scale = 0
            item.SetActive(true);
            item.transform.DOScale(1f, waitingTime).SetEase(Ease.OutQuint); //Igualam la escala de l'objecte a 1 en el temps vaitngTime amb una animacio
        }

        /// <summary>
        /// Apply a 'PopOut' effect when an object disapears, from scale 1 to 0
        /// </summary>
        /// <param name="item"></param>
        public static void PopOutEffect(GameObject item)
        {
            item.transform.DOScale(0f, waitingTime).SetEase(Ease.OutQuint); //Igualam la escala de l'objecte a 0 en el temps vaitngTime amb una animacio
        }


        /// <summary>
        /// Apply a CRT effect to close a CRT power screen. Perfect for Monitor Objects
        /// </summary>
        /// <param name="item"></param>
        public static void CrtCloseEffect(GameObject item)
        {
            item.transform.DOScaleX(0f, 0.3f);
            item.transform.DOScaleY(0f, 0.1f);
        }

        /// <summary>
        /// Apply a CRT effect to open a CRT power screen. Perfect for Monitor Objects
        /// </summary>
        /// <param name="item"></param>
        public static void CrtOpenEffect(GameObject item)
        {
            item.transform.DOScaleX(1f, 0.3f);
            item.transform.DOScaleY(1f, 0.1f);
        }

        /// <summary>
        /// Apply a transition to faster InTransition, moving from -Y1000 to Y0.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="fadeTime"></param>
        public static void InTransitionFast(GameObject panel, float fadeTime)
        {
            CanvasGroup canvasG = panel.GetComponent<CanvasGroup>();
            RectTransform rectT = panel.GetComponent<RectTransform>();

            rectT.transform.localPosition = new Vector3(0, -1000, 0);
            rectT.DOAnchorPos(new Vector2(0f, 0f), fadeTime, false).SetEase(Ease.InOutBack);
            canvasG.DOFade(1f, fadeTime);

        }

        /// <summary>
        /// Apply a transition to faster OutTransition, moving from Y to -Y1000.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="fadeTime"></param>
        public static void OutTransitionFast(GameObject panel, float fadeTime)
        {
            CanvasGroup canvasG = panel.GetComponent<CanvasGroup>();
            RectTransform rectT = panel.GetComponent<RectTransform>();

            rectT.transform.localPosition = new Vector3(0f, 0f, 0f);

            rectT.DOAnchorPos(new Vector2(0f, -1000), fadeTime / 2, false).SetEase(Ease.InBack);
            canvasG.DOFade(0f, fadeTime / 2);
        }

        /// <summary>
        /// Makes an image blink
        /// </summary>
        /// <param name="img"></param>
        public static void Blink(Image img)
        {
            img.color = Color.Lerp(mediumGreen, lightGreen, Mathf.PingPong(Time.time * 1f, 1.0f));
        }
    }
}
