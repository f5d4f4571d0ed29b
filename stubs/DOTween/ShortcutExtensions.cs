// Stand-in for DOTween (DG.Tweening): the Transform and Camera shortcuts the game calls
// (move, local move, scale, rotate, orthographic size). Each returns a running Tweener.
// DOKill stops the running tweens of a component (DOKill without complete).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            new Tweener(target, duration, () => { var s = target.position; return t => target.position = Tweener.Lerp(s, endValue, t, snapping); });

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            new Tweener(target, duration, () => { var s = target.position; return t => { var p = target.position; p.x = Snap(Tweener.Lerp(s.x, endValue, t), snapping); target.position = p; }; });

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            new Tweener(target, duration, () => { var s = target.position; return t => { var p = target.position; p.y = Snap(Tweener.Lerp(s.y, endValue, t), snapping); target.position = p; }; });

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            new Tweener(target, duration, () => { var s = target.localPosition; return t => target.localPosition = Tweener.Lerp(s, endValue, t, snapping); });

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            new Tweener(target, duration, () => { var s = target.localPosition; return t => { var p = target.localPosition; p.x = Snap(Tweener.Lerp(s.x, endValue, t), snapping); target.localPosition = p; }; });

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            new Tweener(target, duration, () => { var s = target.localPosition; return t => { var p = target.localPosition; p.y = Snap(Tweener.Lerp(s.y, endValue, t), snapping); target.localPosition = p; }; });

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, duration, () => { var s = target.localScale; return t => target.localScale = Tweener.Lerp(s, endValue, t, false); });

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleX(this Transform target, float endValue, float duration) =>
            new Tweener(target, duration, () => { var s = target.localScale; return t => { var v = target.localScale; v.x = Tweener.Lerp(s.x, endValue, t); target.localScale = v; }; });

        public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
            new Tweener(target, duration, () => { var s = target.localScale; return t => { var v = target.localScale; v.y = Tweener.Lerp(s.y, endValue, t); target.localScale = v; }; });

        /// <summary>
        /// mode is ignored in this stub, unlike DOTween, where RotateMode values such as
        /// FastBeyond360 change the path of the rotation.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tweener(target, duration, () => { var s = target.eulerAngles; return t => target.eulerAngles = t >= 1f ? endValue : Tweener.LerpAngles(s, endValue, t); });

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tweener(target, duration, () => { var s = target.localEulerAngles; return t => target.localEulerAngles = t >= 1f ? endValue : Tweener.LerpAngles(s, endValue, t); });

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration) =>
            new Tweener(target, duration, () => { var s = target.orthographicSize; return t => target.orthographicSize = Tweener.Lerp(s, endValue, t); });

        public static int DOKill(this Component target) => Tweener.Kill(target);

        static float Snap(float v, bool snapping) => snapping ? (float)System.Math.Round(v) : v;
    }
}
