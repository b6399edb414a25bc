// Stands in for DOTween's DOTween class (DG.Tweening): DOTween.To and the frame loop of all tweens.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static bool hooked;

        /// <summary>Tweens a Vector2 read by getter and written by setter to endValue.</summary>
        public static Tweener To(Func<Vector2> getter, Action<Vector2> setter, Vector2 endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                Vector2 from = getter();
                return t => setter(from + (endValue - from) * t);
            });
        }

        /// <summary>Tweens a float read by getter and written by setter to endValue.</summary>
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                float from = getter();
                return t => setter(from + (endValue - from) * t);
            });
        }

        /// <summary>Starts a tween; the first one hooks the stand-in player's frame.</summary>
        internal static void Add(Tween tween)
        {
            if (!hooked)
            {
                hooked = true;
                Player.Updating += Update;
            }
            tweens.Add(tween);
        }

        /// <summary>One frame: every running tween steps; tweens started meanwhile wait a frame.</summary>
        private static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween tween in tweens.ToArray())
            {
                tween.Step(dt);
            }
            tweens.RemoveAll(t => t.killed || t.complete);
        }
    }
}
