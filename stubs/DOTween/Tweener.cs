// Stands in for DOTween's Tweener (DG.Tweening): a tween of one value, set up by chained calls.
namespace DG.Tweening
{
    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, System.Func<System.Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            DOTween.Add(this);
        }

        public Tweener SetAutoKill(bool autoKillOnCompletion)
        {
            autoKill = autoKillOnCompletion;
            return this;
        }

        /// <summary>
        /// Tweens start out Linear in this stub, unlike DOTween, whose default ease is OutQuad.
        /// </summary>
        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tweener OnUpdate(TweenCallback action)
        {
            onUpdate = action;
            return this;
        }
    }
}
