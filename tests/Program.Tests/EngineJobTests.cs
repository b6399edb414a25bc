/*
 * Drives the map and screen-fit components frame by frame through the Player class. Each test
 * resets player state, builds game objects, feeds touches, wheel input or a screen size, ticks,
 * and then checks the resulting transform. Finger builds one touch and Map gives a map object a
 * size and the zoom component. Frame installs a frame's touches and then runs that frame, so touch
 * input is read during the Tick that follows SetTouches. Pinch scale stays within 0.5 to 2, while
 * wheel zoom is held only at 0.33 below. On the editor platform a touch move changes neither scale
 * nor position.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class EngineJobTests
{
    private static Touch Finger(int id, float x, float y, TouchPhase phase, float dx = 0, float dy = 0)
    {
        return new Touch { fingerId = id, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = phase };
    }

    /// <summary>
    /// The size set here is what the pan limits depend on; 4000 x 4000 in the pinch test keeps
    /// clamping out of the way.
    /// </summary>
    private static ChangeBigandSmall Map(float width, float height)
    {
        var map = new GameObject("Map");
        ((RectTransform)map.transform).sizeDelta = new Vector2(width, height);
        return map.AddComponent<ChangeBigandSmall>();
    }

    private static void Frame(params Touch[] touches)
    {
        Player.SetTouches(touches);
        Player.Tick();
    }

    [Fact]
    public void MapPanIsClampedToItsBounds()
    {
        Player.Reset();
        // Width 1000 and height 1600 at scale 1: x within -140..140, y within -360..160.
        Transform map = Map(1000, 1600).transform;
        Frame(Finger(0, 100, 100, TouchPhase.Began));
        Assert.Equal(Vector3.zero, map.localPosition);

        Frame(Finger(0, 200, 150, TouchPhase.Moved, 100, 50));
        // A move shifts the map by the finger's movement: (0,0) + (100,50).
        Assert.Equal(new Vector3(100, 50, 0), map.localPosition);
        Frame(Finger(0, 300, 650, TouchPhase.Moved, 100, 500));
        // (100,50) + (100,500) = (200,550), clamped on both axes to the corner (140,160).
        Assert.Equal(new Vector3(140, 160, 0), map.localPosition);
        Frame(Finger(0, -700, -350, TouchPhase.Moved, -1000, -1000));
        // (140,160) + (-1000,-1000) = (-860,-840), clamped to the opposite corner.
        Assert.Equal(new Vector3(-140, -360, 0), map.localPosition);

        // The finger stays still: no move.
        Player.Tick();
        Assert.Equal(new Vector3(-140, -360, 0), map.localPosition);
    }

    [Fact]
    public void MapPinchScalesByGapChangeWithinLimits()
    {
        Player.Reset();
        Transform map = Map(4000, 4000).transform;
        Frame(Finger(0, 0, 0, TouchPhase.Began), Finger(1, 300, 0, TouchPhase.Began));
        Assert.Equal(Vector3.one, map.localScale);

        // The gap goes from 300 to 350: +0.5.
        Frame(Finger(0, 0, 0, TouchPhase.Stationary), Finger(1, 350, 0, TouchPhase.Moved));
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), map.localScale);
        Frame(Finger(0, 0, 0, TouchPhase.Stationary), Finger(1, 600, 0, TouchPhase.Moved));
        // A further 250 of gap would give 1.5 + 2.5 = 4; the scale stops at the upper limit 2.
        Assert.Equal(new Vector3(2, 2, 2), map.localScale);
        Frame(Finger(0, 0, 0, TouchPhase.Stationary), Finger(1, 100, 0, TouchPhase.Moved));
        // The gap shrinks from 600 to 100, a change of -5, so 2 - 5 = -3, held at the lower limit
        // 0.5.
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), map.localScale);

        // A second finger landing anew starts from its own gap, not the old pair's.
        Frame(Finger(0, 0, 0, TouchPhase.Stationary), Finger(2, 1000, 0, TouchPhase.Began));
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), map.localScale);
        Frame(Finger(0, 0, 0, TouchPhase.Stationary), Finger(2, 1050, 0, TouchPhase.Moved));
        // The gap grows from 1000 to 1050, adding 0.5, so 0.5 becomes 1. The moving second finger
        // never panned the map.
        Assert.Equal(Vector3.one, map.localScale);
        Assert.Equal(Vector3.zero, map.localPosition);
    }

    [Fact]
    public void MapWheelZoomHasOnlyALowerLimit()
    {
        Player.Reset();
        // On this editor platform the wheel axis drives the zoom, and the touch frame below leaves
        // both scale and position unchanged.
        Player.platform = RuntimePlatform.WindowsEditor;
        ChangeBigandSmall zoom = Map(1000, 1600);
        Transform map = zoom.transform;

        Player.SetAxis("Mouse ScrollWheel", 1.5f);
        Player.Tick();
        // The wheel value adds directly to scale: 1 + 1.5 = 2.5, beyond the pinch maximum of 2.
        Assert.Equal(new Vector3(2.5f, 2.5f, 2.5f), map.localScale);
        // The axis value stays set across ticks, so it is zeroed before the touch frame.
        Player.SetAxis("Mouse ScrollWheel", 0);
        Frame(Finger(0, 0, 0, TouchPhase.Moved, 100, 0));
        Assert.Equal(new Vector3(2.5f, 2.5f, 2.5f), map.localScale);
        Assert.Equal(Vector3.zero, map.localPosition);

        Player.SetAxis("Mouse ScrollWheel", -2.3f);
        Player.Tick();
        // 2.5 - 2.3 = 0.2, held at the wheel's lower limit 0.33.
        Assert.Equal(new Vector3(0.33f, 0.33f, 0.33f), map.localScale);
    }

    [Fact]
    public void IphoneFittingInsetsAndSizesChildren()
    {
        Player.Reset();
        var canvas = new GameObject("Canvas");
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(720, 1280);
        RectTransform notched = Stretched(canvas.transform, "Notched");
        RectTransform plain = Stretched(canvas.transform, "Plain");
        AdaptiveIphone fit = notched.gameObject.AddComponent<AdaptiveIphone>();
        AdaptiveIphone plainFit = plain.gameObject.AddComponent<AdaptiveIphone>();
        var child1 = new GameObject("A");
        var child2 = new GameObject("B");
        child1.transform.SetParent(notched, false);
        child2.transform.SetParent(notched, false);
        Player.Tick();

        fit.AndroidScreenAdaptive(true);
        plainFit.AndroidScreenAdaptive(false);
        // A notch inset of 46 at the top and the bottom gives offsetMin.y 46 and offsetMax.y -46,
        // for a height of 1280 - 2 * 46.
        Assert.Equal(new Vector2(0, 46), notched.offsetMin);
        Assert.Equal(new Vector2(0, -46), notched.offsetMax);
        Assert.Equal(1280 - 92, notched.rect.height);
        // Passing false leaves the stretched rect flush with the canvas.
        Assert.Equal(Vector2.zero, plain.offsetMin);
        Assert.Equal(Vector2.zero, plain.offsetMax);

        // A 1080 x 2340 screen: children are 1280 * 1080 / 2340 wide and 1280 high.
        Player.SetScreen(1080, 2340);
        fit.SceenAdaptionResotion();
        // That is about 590.8 x 1280, the screen's 1080:2340 aspect taken at the canvas height,
        // and each child of the fitted object gets it.
        Assert.Equal(new Vector2(1280f * 1080 / 2340, 1280), child1.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new Vector2(1280f * 1080 / 2340, 1280), child2.GetComponent<RectTransform>().sizeDelta);
    }

    private static RectTransform Stretched(Transform parent, string name)
    {
        // Anchors at 0 and 1 with a zero sizeDelta make the rect fill its parent exactly, so
        // offsetMin and offsetMax read as the insets.
        var rt = (RectTransform)new GameObject(name).transform;
        rt.SetParent(parent, false);
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.sizeDelta = Vector2.zero;
        return rt;
    }
}
