// Stand-in for DOTween's UI module (DG.Tweening.DOTweenModuleUI): fade and colour of Image and
// Text, Image fill amount, and Text typed out character by character (DOText).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Image target, float endValue, float duration) => Fade(target, endValue, duration);
        public static Tweener DOFade(this Text target, float endValue, float duration) => Fade(target, endValue, duration);

        public static Tweener DOColor(this Image target, Color endValue, float duration) =>
            new Tweener(target, duration, () => { var s = target.color; return t => target.color = Tweener.Lerp(s, endValue, t); });

        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            new Tweener(target, duration, () => { var s = target.fillAmount; return t => target.fillAmount = Tweener.Lerp(s, endValue, t); });

        /// <summary>
        /// Types endValue over the current text: the first n characters of the new text, then what is
        /// left of the old one past them (the part longer than the new text shrinks away), so at the
        /// end only the new text shows. Typing a text over itself leaves it unchanged.
        /// </summary>
        public static Tweener DOText(this Text target, string endValue, float duration) =>
            new Tweener(target, duration, () =>
            {
                string s = target.text ?? "", e = endValue ?? "";
                return t =>
                {
                    if (t >= 1f) { target.text = e; return; }
                    int n = System.Math.Min(e.Length, (int)System.Math.Round(e.Length * t));
                    int keep = s.Length > e.Length ? e.Length + (int)System.Math.Round((s.Length - e.Length) * (1f - t)) : s.Length;
                    target.text = e.Substring(0, n) + (keep > n ? s.Substring(n, keep - n) : "");
                };
            });

        static Tweener Fade(Graphic target, float endValue, float duration) =>
            new Tweener(target, duration, () =>
            {
                float s = target.color.a;
                return t => { var c = target.color; c.a = Tweener.Lerp(s, endValue, t); target.color = c; };
            });
    }
}
