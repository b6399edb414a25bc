// Stands in for DOTween's shortcut extensions (DG.Tweening): DOLocalMoveY, DOLocalRotate, DOFade.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>Moves the local y to endValue; x and z stay where they are.</summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.localPosition.y;
                return t =>
                {
                    Vector3 p = target.localPosition;
                    target.localPosition = new Vector3(p.x, from + (endValue - from) * t, p.z);
                };
            });
        }

        /// <summary>Turns the local euler angles to endValue, each axis the shortest way.</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localEulerAngles;
                Vector3 turn = new Vector3(Shortest(from.x, endValue.x), Shortest(from.y, endValue.y), Shortest(from.z, endValue.z));
                return t => target.localEulerAngles = from + turn * t;
            });
        }

        /// <summary>Fades the group's alpha to endValue.</summary>
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.alpha;
                return t => target.alpha = from + (endValue - from) * t;
            });
        }

        /// <summary>The turn from a to b in -180..180 degrees.</summary>
        private static float Shortest(float a, float b)
        {
            return ((b - a) % 360 + 540) % 360 - 180;
        }
    }
}
