// A small working replacement for DG.Tweening (DOTween): scale tweens with real easing, advanced by Step.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        OutBounce,
        InBack
    }

    public class Tweener
    {
        internal Transform target;
        internal Vector3 from;
        internal float to, duration, time;
        /// <summary>
        /// An ease that is never set stays OutBounce, the enum's first member, unlike DOTween,
        /// whose default ease is OutQuad.
        /// </summary>
        internal Ease ease;
        internal TweenCallback onComplete;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal float eased(float t)
        {
            if (ease == Ease.InBack)
            {
                return t * t * (2.70158f * t - 1.70158f);
            }
            float[] start = { 0, 1.5f, 2.25f, 2.625f };
            float[] top = { 0, 0.75f, 0.9375f, 0.984375f };
            int i = t < 1 / 2.75f ? 0 : t < 2 / 2.75f ? 1 : t < 2.5f / 2.75f ? 2 : 3;
            t -= start[i] / 2.75f;
            return 7.5625f * t * t + top[i];
        }
    }

    public static class DOTween
    {
        static List<Tweener> running = new List<Tweener>();

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Tweener tween = new Tweener { target = target, from = target.localScale, to = endValue, duration = duration };
            running.Add(tween);
            return tween;
        }

        /// <summary>
        /// Tweens move only when Step is called, unlike DOTween, which advances them every frame.
        /// </summary>
        public static void Step(float seconds)
        {
            foreach (Tweener t in running.ToArray())
            {
                t.time = Math.Min(t.time + seconds, t.duration);
                float e = t.eased(t.time / t.duration);
                Vector3 f = t.from;
                t.target.localScale = new Vector3 { x = f.x + (t.to - f.x) * e, y = f.y + (t.to - f.y) * e, z = f.z + (t.to - f.z) * e };
                if (t.time >= t.duration)
                {
                    running.Remove(t);
                    t.onComplete?.Invoke();
                }
            }
        }
    }
}
