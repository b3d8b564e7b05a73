// Stand-in for DOTween (DG.Tweening): the shortcut tweens that the scripts start really move their value
// over the stand-in engine's time, driven by a hidden runner object made on first use. InFlash is eased
// in without its flashes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { InFlash, OutCirc }

    public enum LoopType { Restart, Yoyo }

    public class Tween
    {
        internal object target;
        internal Action<float> apply;
        internal float duration, elapsed;
        internal int loops = 1, done;
        internal LoopType loopType;
        internal Ease ease;

        public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>Moves the tween on by dt (loops of -1 run forever); false once it has ended.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            while (duration > 0f && elapsed >= duration && (loops < 0 || done + 1 < loops))
            {
                elapsed -= duration;
                done++;
            }
            float p = duration > 0f ? Math.Min(elapsed / duration, 1f) : 1f;
            if (loopType == LoopType.Yoyo && done % 2 == 1)
            {
                p = 1f - p;
            }
            apply(ease == Ease.OutCirc ? (float)Math.Sqrt(1f - (p - 1f) * (p - 1f)) : ease == Ease.InFlash ? p * p : p * (2f - p));
            return loops < 0 || elapsed < duration;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOColor(this Graphic target, Color endValue, float duration)
        {
            Color start = target.color;
            return TweenRunner.Add(target, duration, p => target.color = Color.Lerp(start, endValue, p));
        }

        public static Tween DOFade(this Graphic target, float endValue, float duration)
        {
            float start = target.color.a;
            return TweenRunner.Add(target, duration, p =>
            {
                Color c = target.color;
                c.a = start + (endValue - start) * p;
                target.color = c;
            });
        }

        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 start = target.anchoredPosition;
            return TweenRunner.Add(target, duration, p => target.anchoredPosition = start + (endValue - start) * p);
        }

        /// <summary>Stops the tweens of this target where they are (the scripts pass complete = false).</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenRunner.instance == null ? 0 : TweenRunner.instance.tweens.RemoveAll(t => ReferenceEquals(t.target, target));
        }
    }

    class TweenRunner : MonoBehaviour
    {
        internal static TweenRunner instance;
        internal readonly List<Tween> tweens = new List<Tween>();

        internal static Tween Add(object target, float duration, Action<float> apply)
        {
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            var t = new Tween { target = target, duration = duration, apply = apply };
            instance.tweens.Add(t);
            return t;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                // A tween whose target was destroyed is dropped, as DOTween's safe mode does.
                if ((t.target is UnityEngine.Object o && o == null) || !t.Advance(Time.deltaTime))
                {
                    tweens.Remove(t);
                }
            }
        }
    }
}
