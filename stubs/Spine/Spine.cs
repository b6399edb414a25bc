// Stand-in for the Spine runtime (Spine, Spine.Unity): skeleton components without skeletons; every animation lasts one second.
using UnityEngine;
using UnityEngine.UI;

namespace Spine
{
    public class TrackEntry
    {
        internal bool loop;
        internal float time;
    }

    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    /// <summary>Tracks of animations played over time; Complete is raised when a non-looping one ends.</summary>
    public class AnimationState
    {
        // The stand-in has no skeleton data, so every animation lasts this many seconds.
        public const float Duration = 1f;

        private readonly System.Collections.Generic.Dictionary<int, TrackEntry> tracks = new System.Collections.Generic.Dictionary<int, TrackEntry>();

        public event TrackEntryDelegate Complete;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry { loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        public void Update(float delta)
        {
            foreach (TrackEntry e in new System.Collections.Generic.List<TrackEntry>(tracks.Values))
            {
                bool ends = !e.loop && e.time < Duration && e.time + delta >= Duration;
                e.time += delta;
                if (ends && Complete != null)
                {
                    Complete(e);
                }
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
    }

    /// <summary>Its state advances by Time.deltaTime each frame.</summary>
    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState state = new Spine.AnimationState();

        private void Update()
        {
            state.Update(Time.deltaTime);
        }

        protected internal override void OnCloned()
        {
            base.OnCloned();
            state = new Spine.AnimationState();
        }
    }
}
