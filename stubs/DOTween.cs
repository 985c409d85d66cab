// Stand-in for DOTween (DG.Tweening): the tweens the game starts, advanced by the engine
// stand-in's frame loop and stopped when their target is destroyed.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);
    public delegate void TweenCallback();

    /// <summary>
    /// Only two eases exist here, unlike DOTween's full set. Any value other than InCubic is eased
    /// as OutQuad.
    /// </summary>
    public enum Ease { OutQuad, InCubic }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Func<Action<float>> begin;
        internal TweenCallback onComplete;
        Action<float> apply;

        /// <summary>Advances the tween; true once it has ended or its target is gone.</summary>
        internal bool Step(float deltaTime)
        {
            if (!ReferenceEquals(target, null) && target == null) return true;
            elapsed += deltaTime;
            if (elapsed < delay) return false;
            if (apply == null) apply = begin();
            float t = duration <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / duration);
            apply(Eased(t));
            if (t < 1f) return false;
            onComplete?.Invoke();
            return true;
        }

        float Eased(float t)
        {
            return ease == Ease.InCubic ? t * t * t : 1f - (1f - t) * (1f - t);
        }
    }

    public class Tweener : Tween
    {
        internal static Tweener Start(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            Tweener tween = new Tweener { target = target, duration = duration, begin = begin };
            Engine.tweens.Add(tween);
            return tween;
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Tweener.Start(null, duration, () => { Color from = getter(); return t => setter(Color.Lerp(from, endValue, t)); });
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Start(target, duration, () => { Vector3 from = target.localPosition; return t => target.localPosition = Vector3.Lerp(from, endValue, t); });
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            return Tweener.Start(target, duration, () => { float from = target.volume; return t => target.volume = from + (endValue - from) * t; });
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return Tweener.Start(target, duration, () => { Color from = target.color; return t => target.color = Color.Lerp(from, new Color(from.r, from.g, from.b, endValue), t); });
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Tweener.Start(target, duration, () => { Color from = target.color; return t => target.color = Color.Lerp(from, new Color(from.r, from.g, from.b, endValue), t); });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween.delay = delay;
            return tween;
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
