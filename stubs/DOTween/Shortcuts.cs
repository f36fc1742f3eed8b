// Stand-in for DOTween's shortcut extensions (DG.Tweening ShortcutExtensions, DOTweenModuleUI): the DO* calls the game
// makes on transforms, UI graphics, canvas groups and materials, and DOKill by target.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static float L(float s, float e, float p) => s + (e - s) * p;
        static Vector2 L(Vector2 s, Vector2 e, float p) => s + (e - s) * p;
        static Vector3 L(Vector3 s, Vector3 e, float p) => s + (e - s) * p;
        static Color L(Color s, Color e, float p) => new Color(L(s.r, e.r, p), L(s.g, e.g, p), L(s.b, e.b, p), L(s.a, e.a, p));

        /// <summary>
        /// The start colour is read when the tween starts and SetRelative is ignored, unlike
        /// DOTween, where a relative end value is added to the start value.
        /// </summary>
        static TweenerCore<Color, Color, ColorOptions> Col(object o, float d, Func<Color> get, Action<Color> set, Func<Color, Color> end)
            => DOTween.To<Color, Color, ColorOptions>(o, d, _ => { var s = get(); var e = end(s); return p => set(L(s, e, p)); });
        static Color Alpha(Color c, float a) => new Color(c.r, c.g, c.b, a);

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic t, Color end, float d) => Col(t, d, () => t.color, c => t.color = c, _ => end);
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Outline t, Color end, float d) => Col(t, d, () => t.effectColor, c => t.effectColor = c, _ => end);
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic t, float end, float d) => Col(t, d, () => t.color, c => t.color = c, s => Alpha(s, end));

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup t, float end, float d)
            => DOTween.To<float, float, FloatOptions>(t, d, _ => { var s = t.alpha; return p => t.alpha = L(s, end, p); });
        public static TweenerCore<float, float, FloatOptions> DOFloat(this Material t, float end, string property, float d)
            => DOTween.To<float, float, FloatOptions>(t, d, _ => { var s = t.GetFloat(property); return p => t.SetFloat(property, L(s, end, p)); });

        static TweenerCore<Vector2, Vector2, VectorOptions> V2(RectTransform t, float d, Func<Vector2> get, Action<Vector2> set, Vector2 end)
            => DOTween.To<Vector2, Vector2, VectorOptions>(t, d, r => { var s = get(); var e = r ? s + end : end; return p => set(L(s, e, p)); });

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform t, Vector2 end, float d)
            => V2(t, d, () => t.anchoredPosition, v => t.anchoredPosition = v, end);
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform t, float end, float d)
            => V2(t, d, () => t.anchoredPosition, v => t.anchoredPosition = new Vector2(v.x, t.anchoredPosition.y), new Vector2(end, 0));
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform t, float end, float d)
            => V2(t, d, () => t.anchoredPosition, v => t.anchoredPosition = new Vector2(t.anchoredPosition.x, v.y), new Vector2(0, end));
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform t, Vector2 end, float d)
            => V2(t, d, () => t.sizeDelta, v => t.sizeDelta = v, end);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform t, float end, float d) => t.DOScale(new Vector3(end, end, end), d);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform t, Vector3 end, float d)
            => DOTween.To<Vector3, Vector3, VectorOptions>(t, d, _ => { var s = t.localScale; return p => t.localScale = L(s, end, p); });
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform t, Vector3 end, float d, RotateMode mode)
            => DOTween.To<Quaternion, Vector3, QuaternionOptions>(t, d, _ => { var s = t.rotation.eulerAngles; return p => t.eulerAngles = L(s, end, p); });
        /// <summary>
        /// Shakes nothing here, unlike DOTween, which rotates the transform randomly for the whole
        /// duration.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform t, float d, Vector3 strength, int vibrato, float randomness)
            => DOTween.To<Quaternion, Vector3, QuaternionOptions>(t, d, _ => _ => { });

        /// <summary>
        /// Returns nothing, where DOTween's DOKill returns how many tweens it killed.
        /// </summary>
        public static void DOKill(this Component target)
        {
            foreach (var t in DOTween.active.ToArray())
                if (t.target == (object)target) t.Kill();
        }
    }
}
