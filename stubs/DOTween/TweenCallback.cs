// Stands in for DOTween's TweenCallback, Ease and RotateMode (DG.Tweening).
namespace DG.Tweening
{
    /// <summary>Called when a tween updates or completes.</summary>
    public delegate void TweenCallback();

    /// <summary>The eases the game uses.</summary>
    public enum Ease
    {
        Linear,
        OutCirc
    }

    /// <summary>Fast: each angle turns the shortest way.</summary>
    public enum RotateMode
    {
        Fast
    }
}
