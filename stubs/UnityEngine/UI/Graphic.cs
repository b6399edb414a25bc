// Stand-in for Unity's UnityEngine.UI.Graphic and MaskableGraphic: a mesh rebuilt at the end of a frame when dirty.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        private static readonly List<Graphic> dirty = new List<Graphic>();
        private static Material s_DefaultMaterial;

        private Color m_Color = Color.white;
        private Material m_Material;

        // The helper the last rebuild filled; Player.Mesh reads it.
        internal VertexHelper mesh;

        static Graphic()
        {
            Player.FrameEnding += RebuildDirty;
        }

        public static Material defaultGraphicMaterial
        {
            get
            {
                if (s_DefaultMaterial == null)
                {
                    s_DefaultMaterial = new Material(Shader.Find("UI/Default"));
                }
                return s_DefaultMaterial;
            }
        }

        public Color color
        {
            get { return m_Color; }
            // Any assignment queues a rebuild here, even of the same color; Unity's Graphic only
            // marks vertices dirty when the color changes.
            set { m_Color = value; SetVerticesDirty(); }
        }

        /// <summary>The material set, else the shared default UI material.</summary>
        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultGraphicMaterial; }
            set { m_Material = value; SetAllDirty(); }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        /// <summary>
        /// Only queues a vertex rebuild in this stub, where Unity's SetAllDirty also marks layout
        /// and material dirty.
        /// </summary>
        public virtual void SetAllDirty()
        {
            SetVerticesDirty();
        }

        public virtual void SetVerticesDirty()
        {
            if (!dirty.Contains(this))
            {
                dirty.Add(this);
            }
        }

        protected virtual void OnEnable()
        {
            SetAllDirty();
        }

        /// <summary>By default a quad over the rect.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            vh.Clear();
            vh.AddVert(new Vector2(r.x, r.y), color, new Vector2(0f, 0f));
            vh.AddVert(new Vector2(r.x, r.y + r.height), color, new Vector2(0f, 1f));
            vh.AddVert(new Vector2(r.x + r.width, r.y + r.height), color, new Vector2(1f, 1f));
            vh.AddVert(new Vector2(r.x + r.width, r.y), color, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        protected internal override void OnCloned()
        {
            base.OnCloned();
            mesh = null;
        }

        private static void RebuildDirty()
        {
            Graphic[] list = dirty.ToArray();
            dirty.Clear();
            foreach (Graphic g in list)
            {
                if (g != null && g.isActiveAndEnabled)
                {
                    VertexHelper vh = new VertexHelper();
                    g.OnPopulateMesh(vh);
                    g.mesh = vh;
                }
            }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
