// Stand-in for DOTween's sprite module (DG.Tweening.DOTweenModuleSprite): fade and colour of a
// SpriteRenderer.
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModuleSprite
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            new Tweener(target, duration, () =>
            {
                float s = target.color.a;
                return t => { var c = target.color; c.a = Tweener.Lerp(s, endValue, t); target.color = c; };
            });

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            new Tweener(target, duration, () => { var s = target.color; return t => target.color = Tweener.Lerp(s, endValue, t); });
    }
}
