/*
 * Checks several UI components by building small object trees and driving input, frames and meshes
 * through Player. Node and Canvas build RectTransform-based objects. Canvas puts the canvas centre
 * at screen (360, 640), so a screen point is (360, 640) plus the canvas-local offset. Vertex reads
 * single vertices from a mesh built by Player.Mesh. Each test starts with Player.Reset and asserts
 * on positions, click reports, hit tests, mesh vertices, scaler settings or shader bindings, all
 * worked out from the sizes it sets.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class UiJobTests
{
    // A node of size size at local position pos under parent (none for a root).
    private static GameObject Node(string name, GameObject parent, Vector2 size, Vector2 pos)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps pos as the local position under the new parent.
            go.transform.SetParent(parent.transform, false);
        }
        ((RectTransform)go.transform).sizeDelta = size;
        go.transform.localPosition = pos;
        return go;
    }

    // An overlay canvas: its centre sits at the screen's centre.
    private static GameObject Canvas()
    {
        GameObject canvas = Node("Canvas", null, new Vector2(720, 1280), new Vector2(360, 640));
        canvas.AddComponent<Canvas>();
        return canvas;
    }

    private static Vector3 Vertex(VertexHelper vh, int i)
    {
        UIVertex v = new UIVertex();
        // Fills v with vertex i of the mesh; only its position is returned.
        vh.PopulateUIVertex(ref v, i);
        return v.position;
    }

    [Fact]
    public void DragUIDragsWithinItsRangeAndClicksOnlyWithoutDrag()
    {
        Player.Reset();
        // A camera canvas before an orthographic camera of size 6.4: 100 pixels a world unit.
        Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = new GameObject("Camera").AddComponent<Camera>();
        canvas.worldCamera.orthographic = true;
        // A half-height of 6.4 units spans 640 pixels, giving 100 pixels per unit.
        canvas.worldCamera.orthographicSize = 6.4f;
        GameObject panel = Node("Panel", canvas.gameObject, new Vector2(920, 1480), Vector2.zero);
        DragUI drag = panel.AddComponent<DragUI>();
        List<Vector2> clicks = new List<Vector2>();
        drag.ClickEvent = (p, isClick) => clicks.Add(p);
        Player.Tick();

        // 920 by 1480 is 200 by 200 over 720 by 1280: the panel moves 1 unit each way.
        Vector2 c = new Vector2(360, 640), a = c + new Vector2(50, -20), b = c + new Vector2(250, -40);
        // The drag from c to a moves the panel (50, -20), which is within range.
        Player.Drag(panel, c, a, 2);
        Assert.True(new Vector3(50, -20, 0) == panel.transform.localPosition);
        // The drag from a to b adds (200, -20). x stops at the 100-pixel limit while y reaches
        // -40, and neither drag reports a click.
        Player.Drag(panel, a, b, 2);
        Assert.True(new Vector3(100, -40, 0) == panel.transform.localPosition);
        Assert.Empty(clicks);

        // The click reports the point relative to the panel: b is (250, -40) from the centre, and
        // minus the panel's (100, -40) that gives (150, 0).
        Player.Click(panel, b);
        Assert.True(new Vector2(150, 0) == clicks[0]);

        // Dragging back 20 moves away from the limit, so x goes from 100 to 80, and this drag adds
        // no click.
        Player.Drag(panel, b, b - new Vector2(20, 0), 1);
        Assert.Equal(80f, panel.transform.localPosition.x, 3);
        Player.Click(panel);
        Assert.Equal(2, clicks.Count);
    }

    [Fact]
    public void TargetClickTestHitsInsideTheRhombusOnly()
    {
        Player.Reset();
        GameObject grand = Node("Grand", Canvas(), new Vector2(300, 300), new Vector2(100, 200));
        GameObject parent = Node("Parent", grand, new Vector2(300, 300), Vector2.zero);
        // The cell's offset from the canvas centre adds up to 100 + 0 + 10 by 200 + 0 + 20.
        TargetClickTest cell = Node("Cell", parent, new Vector2(135, 78), new Vector2(10, 20)).AddComponent<TargetClickTest>();

        // The rhombus is centred on the cell: (110, 220) from the canvas centre.
        Vector2 c = new Vector2(360 + 110, 640 + 220);
        // The points agree with |dx|/67.5 + |dy|/39 ≤ 1 from the cell's half sizes. (30, 20) gives
        // about 0.96 and is inside; (-30, 23) gives about 1.03 and (68, 0) about 1.01, both
        // outside.
        Assert.True(cell.IsRaycastLocationValid(c, null));
        Assert.True(cell.IsRaycastLocationValid(c + new Vector2(-67f, 0), null));
        Assert.True(cell.IsRaycastLocationValid(c + new Vector2(0, 38.5f), null));
        Assert.True(cell.IsRaycastLocationValid(c + new Vector2(30, 20), null));
        Assert.False(cell.IsRaycastLocationValid(c + new Vector2(68f, 0), null));
        Assert.False(cell.IsRaycastLocationValid(c + new Vector2(0, -39.5f), null));
        Assert.False(cell.IsRaycastLocationValid(c + new Vector2(-30, 23), null));
    }

    [Fact]
    public void GuideHighlightMaskCutsAHoleAroundArrow()
    {
        Player.Reset();
        GameObject maskGo = Node("Mask", Canvas(), new Vector2(720, 1280), Vector2.zero);
        GameObject arrow = Node("Arrow", maskGo, new Vector2(80, 60), new Vector2(100, 50));
        GuideHighlightMask mask = maskGo.AddComponent<GuideHighlightMask>();
        mask.arrow = (RectTransform)arrow.transform;
        Player.Tick();

        // Arrow covers 60..140 by 20..80; the hole is 20 wider on each side.
        VertexHelper vh = Player.Mesh(mask);
        // 24 indices make 8 triangles. Vertex 0 is the mask's top-left corner. Vertices 2 and 5
        // are hole corners: (60 - 20, 80 + 20) and (140 + 20, 20 - 20).
        Assert.Equal(8, vh.currentVertCount);
        Assert.Equal(8 * 3, vh.currentIndexCount);
        Assert.Equal(new Vector3(-360, 640, 0), Vertex(vh, 0));
        Assert.Equal(new Vector3(40, 100, 0), Vertex(vh, 2));
        Assert.Equal(new Vector3(160, 0, 0), Vertex(vh, 5));

        // x = 150 lies inside the drawn hole (40 to 160) but outside the arrow (60 to 140), and it
        // still hits the mask, so only the arrow's own rectangle lets clicks through.
        Assert.False(mask.IsRaycastLocationValid(new Vector2(360 + 100, 640 + 50), null));
        Assert.True(mask.IsRaycastLocationValid(new Vector2(360 + 150, 640 + 50), null));

        // The hole follows arrow, and shrinks to 40 by 40 round the centre when arrow hides.
        ((RectTransform)arrow.transform).anchoredPosition = new Vector2(0, 0);
        Player.Tick();
        // Centred at (0, 0), the arrow spans -40 to 40 by -30 to 30, so the hole's corner moves to
        // (-60, 50).
        Assert.Equal(new Vector3(-60, 50, 0), Vertex(Player.Mesh(mask), 2));
        arrow.SetActive(false);
        Player.Tick();
        Assert.Equal(new Vector3(-20, 20, 0), Vertex(Player.Mesh(mask), 2));
        Assert.Equal(new Vector3(20, -20, 0), Vertex(Player.Mesh(mask), 5));
    }

    [Fact]
    public void AdaptiveScreenMatchesHeightOnlyUnder1280()
    {
        // A root canvas scaled on width from 720 by 1280: only 1536 by 2048 makes it under 1280 high (960).
        Player.Reset();
        // Matching width gives a reference height of h × 720 / w: 1280, 1560, about 1559 and 960.
        // Only the last is below 1280 and switches to height (1).
        foreach ((int w, int h, int match) in new[] { (720, 1280, 0), (1080, 2340, 0), (1125, 2436, 0), (1536, 2048, 1) })
        {
            Player.SetScreen(w, h);
            GameObject root = new GameObject("Canvas");
            root.AddComponent<Canvas>();
            CanvasScaler scaler = root.AddComponent<CanvasScaler>();
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            scaler.referenceResolution = new Vector2(720, 1280);
            root.AddComponent<AdaptiveScreen>();
            Player.Tick();
            Assert.Equal(match, scaler.matchWidthOrHeight);
        }
    }

    [Fact]
    public void ShaderFindersRebindTheNamedShader()
    {
        Player.Reset();
        Shader ui = Shader.Find("UI/Default");

        // FindShader and FindEffectShader read their name in Awake: it is set before the object wakes.
        GameObject a = new GameObject("A");
        a.SetActive(false);
        Image image = a.AddComponent<Image>();
        image.material = new Material(ui);
        a.AddComponent<FindShader>().shaderName = "Custom/Gray";
        a.SetActive(true);
        Assert.Equal("Custom/Gray", image.material.shader.name);

        Image unnamed = new GameObject("B").AddComponent<Image>();
        unnamed.material = new Material(ui);
        // With shaderName left unset, the component leaves the material's shader as it was.
        unnamed.gameObject.AddComponent<FindShader>();
        Assert.Same(ui, unnamed.material.shader);

        Image masked = new GameObject("C").AddComponent<Image>();
        masked.material = new Material(ui);
        masked.gameObject.AddComponent<FindMaskShader>();
        // FindMaskShader needs no name; it binds the alpha-masked world-coords shader.
        Assert.Equal("Alpha Masked/Sprites Alpha Masked - World Coords", masked.material.shader.name);

        GameObject d = new GameObject("D");
        d.SetActive(false);
        d.AddComponent<ParticleSystem>();
        Renderer particle = d.AddComponent<Renderer>();
        particle.material = new Material(ui);
        // FindEffectShader gets its shader name through the component's name property.
        d.AddComponent<FindEffectShader>().name = "Particles/Additive";
        d.SetActive(true);
        Assert.Equal("Particles/Additive", particle.material.shader.name);

        // FindMaterialShader waits 0.01 s after Start.
        MeshRenderer mesh = null;
        SkeletonGraphic spine = null;
        // The pass with an empty name expects every material to keep UI/Default. Run(3) covers the
        // 0.01 s wait.
        foreach (string name in new[] { "Spine/Skeleton", "" })
        {
            GameObject e = new GameObject("E" + name);
            mesh = e.AddComponent<MeshRenderer>();
            mesh.materials = new[] { new Material(ui), new Material(ui) };
            spine = e.AddComponent<SkeletonGraphic>();
            spine.material = new Material(ui);
            e.AddComponent<FindMaterialShader>().name = name;
            Player.Run(3);
            Shader expected = name == "" ? ui : Shader.Find(name);
            // Every mesh material is checked, not just the first, and so is the SkeletonGraphic's
            // material.
            Assert.All(mesh.materials, m => Assert.Same(expected, m.shader));
            Assert.Same(expected, spine.material.shader);
        }
    }
}
