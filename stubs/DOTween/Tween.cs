// Stands in for DOTween's Tween (DG.Tweening): one running tween, advanced each frame.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// A tween waits its delay, then moves its value from the start (read when it starts) to the
    /// end over its duration, calling onUpdate each step and onComplete at the end.
    /// </summary>
    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal TweenCallback onUpdate;
        internal float duration;
        internal float delay;
        internal Ease ease = Ease.Linear;
        internal bool autoKill = true;
        internal bool killed;
        internal bool complete;
        /// <summary>When the target is destroyed the tween dies with it.</summary>
        internal UnityEngine.Object target;
        /// <summary>Reads the start value and answers the setter of the eased 0..1 position.</summary>
        internal Func<Action<float>> begin;
        private Action<float> apply;
        private float elapsed;

        /// <summary>Stops the tween; complete: jump to the end and call onComplete first.</summary>
        public void Kill(bool complete = false)
        {
            if (killed)
            {
                return;
            }
            if (complete && !this.complete)
            {
                Finish();
            }
            killed = true;
        }

        /// <summary>False once killed (a completed tween is killed unless SetAutoKill(false)).</summary>
        public bool IsActive()
        {
            return !killed;
        }

        internal void Step(float dt)
        {
            if (killed || complete)
            {
                return;
            }
            if (target is not null && target == null)
            {
                killed = true;
                return;
            }
            elapsed += dt;
            if (elapsed < delay)
            {
                return;
            }
            float t = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            if (t >= 1 - 1e-5f) // float sums of deltaTime may fall just short
            {
                Finish();
                return;
            }
            Apply(t);
            onUpdate?.Invoke();
        }

        private void Finish()
        {
            Apply(1);
            onUpdate?.Invoke();
            complete = true;
            if (autoKill)
            {
                killed = true;
            }
            onComplete?.Invoke();
        }

        private void Apply(float t)
        {
            if (apply == null)
            {
                apply = begin();
            }
            if (ease == Ease.OutCirc)
            {
                t = (float)Math.Sqrt(1 - (t - 1) * (t - 1));
            }
            apply(t);
        }
    }
}
