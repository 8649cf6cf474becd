// Stand-in for DOTween (no registry serves it): tweens that advance with the frames, with eases,
// loops and completion callbacks. Start values are taken when a tween first updates.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    /// <summary>
    /// Only six of DOTween's ease types exist here. Any ease missing from this switch falls back to
    /// OutQuad in Eases.Evaluate.
    /// </summary>
    public enum Ease { Linear, OutQuad, InOutCubic, OutQuint, InBack, InOutBack }
    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onComplete;
        internal bool killed, started;

        internal abstract void Startup();
        internal abstract void Apply(float t);

        internal void Kill() => killed = true;

        /// <summary>Advances by dt; returns false once the tween is done.</summary>
        internal void Update(float dt)
        {
            if (killed) return;
            if (target is UnityEngine.Object o && !o) { killed = true; return; }
            if (!started) { started = true; Startup(); }
            elapsed += dt;
            bool done = loops >= 0 && (duration <= 0 || elapsed >= duration * loops);
            float total = done ? (duration <= 0 ? 1 : duration * loops) : elapsed;
            int loop = duration <= 0 ? Math.Max(loops - 1, 0) : Math.Min((int)(total / duration), loops < 0 ? int.MaxValue : loops - 1);
            float local = duration <= 0 ? 1 : Math.Clamp((total - loop * duration) / duration, 0, 1);
            if (loopType == LoopType.Yoyo && loop % 2 == 1) local = 1 - local;
            Apply(Eases.Evaluate(ease, local));
            if (done)
            {
                killed = true;
                onComplete?.Invoke();
            }
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;
        internal override void Startup() => startup?.Invoke();
        internal override void Apply(float t) => apply(t);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        /// <summary>
        /// The loop type must always be passed here, while DOTween defaults it to Restart.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType type) where T : Tween { t.loops = loops; t.loopType = type; return t; }
        public static T OnComplete<T>(this T t, TweenCallback a) where T : Tween { t.onComplete = a; return t; }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener To<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            T start = default;
            var tw = new Tweener { target = target, duration = duration };
            tw.startup = () => start = get();
            tw.apply = p => set(lerp(start, end, p));
            return Add(tw);
        }
        internal static Tweener Add(Tweener tw) { tweens.Add(tw); return tw; }

        internal static void Step(float dt)
        {
            foreach (var t in tweens.ToList())
            {
                try { t.Update(dt); }
                catch (Exception e) { Debug.LogException(e); t.killed = true; }
            }
            tweens.RemoveAll(t => t.killed);
        }
        internal static void KillAll() { foreach (var t in tweens.ToList()) t.Kill(); tweens.Clear(); }
        internal static void KillDead() => tweens.RemoveAll(t => t.target is UnityEngine.Object o && !o);
    }

    internal static class Eases
    {
        public static float Evaluate(Ease e, float t)
        {
            const float s = 1.70158f, s2 = s * 1.525f;
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - MathF.Pow(-2 * t + 2, 3) / 2;
                case Ease.OutQuint: return 1 - MathF.Pow(1 - t, 5);
                case Ease.InBack: return (s + 1) * t * t * t - s * t * t;
                case Ease.InOutBack: return t < 0.5f ? MathF.Pow(2 * t, 2) * ((s2 + 1) * 2 * t - s2) / 2 : (MathF.Pow(2 * t - 2, 2) * ((s2 + 1) * (t * 2 - 2) + s2) + 2) / 2;
                default: return 1 - (1 - t) * (1 - t); // OutQuad
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 V(Vector3 a, Vector3 b, float p) => Vector3.LerpUnclamped(a, b, p);
        static float F(float a, float b, float p) => a + (b - a) * p;
        static Color C(Color a, Color b, float p) => new Color(F(a.r, b.r, p), F(a.g, b.g, p), F(a.b, b.b, p), F(a.a, b.a, p));

        public static Tweener DOScale(this Transform t, Vector3 end, float d) => DOTween.To(t, () => t.localScale, v => t.localScale = v, end, d, V);
        public static Tweener DOScale(this Transform t, float end, float d) => t.DOScale(new Vector3(end, end, end), d);
        public static Tweener DOScaleX(this Transform t, float end, float d) => DOTween.To(t, () => t.localScale.x, v => t.localScale = new Vector3(v, t.localScale.y, t.localScale.z), end, d, F);
        public static Tweener DOScaleY(this Transform t, float end, float d) => DOTween.To(t, () => t.localScale.y, v => t.localScale = new Vector3(t.localScale.x, v, t.localScale.z), end, d, F);
        public static Tweener DOMove(this Transform t, Vector3 end, float d) => DOTween.To(t, () => t.position, v => t.position = v, end, d, V);
        public static Tweener DOMoveX(this Transform t, float end, float d) => DOTween.To(t, () => t.position.x, v => t.position = new Vector3(v, t.position.y, t.position.z), end, d, F);
        public static Tweener DOMoveY(this Transform t, float end, float d) => DOTween.To(t, () => t.position.y, v => t.position = new Vector3(t.position.x, v, t.position.z), end, d, F);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float d) => DOTween.To(t, () => t.localPosition, v => t.localPosition = v, end, d, V);
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float d) =>
            DOTween.To(t, () => t.localEulerAngles, v => t.localEulerAngles = v, end, d, (a, b, p) => new Vector3(F(a.x, a.x + Mathf.DeltaAngle(a.x, b.x), p), F(a.y, a.y + Mathf.DeltaAngle(a.y, b.y), p), F(a.z, a.z + Mathf.DeltaAngle(a.z, b.z), p)));
        /// <summary>
        /// Vibrato and randomness are ignored here, though DOTween uses them to set how often and
        /// in what directions the shake moves. On each update this stub picks a new random x and y
        /// offset from the start position, up to strength times (1 - progress), and puts the object
        /// back at that position when the tween ends.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float d, float strength, int vibrato, float randomness)
        {
            Vector3 origin = default;
            var tw = new Tweener { target = t, duration = d, ease = Ease.Linear };
            tw.startup = () => origin = t.localPosition;
            tw.apply = p =>
            {
                if (p >= 1) { t.localPosition = origin; return; }
                float amp = strength * (1 - p);
                t.localPosition = origin + new Vector3(UnityEngine.Random.Range(-amp, amp), UnityEngine.Random.Range(-amp, amp), 0);
            };
            return DOTween.Add(tw);
        }

        /// <summary>
        /// Snapping is ignored here. In DOTween, passing true rounds the tweened values to whole
        /// numbers.
        /// </summary>
        public static Tweener DOAnchorPos(this RectTransform t, Vector2 end, float d, bool snapping = false) => DOTween.To(t, () => t.anchoredPosition, v => t.anchoredPosition = v, end, d, (a, b, p) => a + (b - a) * p);
        public static Tweener DOFade(this CanvasGroup g, float end, float d) => DOTween.To(g, () => g.alpha, v => g.alpha = v, end, d, F);
        public static Tweener DOFade(this Graphic g, float end, float d) => DOTween.To(g, () => g.color.a, v => g.color = new Color(g.color.r, g.color.g, g.color.b, v), end, d, F);
        public static Tweener DOColor(this Graphic g, Color end, float d) => DOTween.To(g, () => g.color, v => g.color = v, end, d, C);
        public static Tweener DOColor(this SpriteRenderer s, Color end, float d) => DOTween.To(s, () => s.color, v => s.color = v, end, d, C);
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Image target, float endValue, float duration) => ShortcutExtensions.DOFade(target, endValue, duration);
    }
}

namespace DG.Tweening.Core { internal static class NamespaceHolder { } }
namespace DG.Tweening.Plugins.Options { internal static class NamespaceHolder { } }
