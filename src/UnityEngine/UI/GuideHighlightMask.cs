/*
 * Draws a tinted overlay over its rect with a rectangular hole cut around the arrow RectTransform.
 * Pointer events pass through only inside arrow. Each frame Update copies arrow's position and
 * size into center and size, then recomputes the hole from arrow's bounds in this transform's
 * space, padded by ChangeCir on every side. Either change calls SetAllDirty, so OnPopulateMesh
 * rebuilds the mesh from targetMin and targetMax.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// UI蒙板遮罩功能
namespace UnityEngine.UI
{
    public class GuideHighlightMask : MaskableGraphic, ICanvasRaycastFilter
    {
        public Vector2 center = Vector2.zero;
        public Vector2 size = new Vector2(100, 100);
        public float ChangeCir = 20f;
        public RectTransform arrow; //箭头框
        public bool isCheckClick = false;
        private Vector2 targetMin;
        private Vector2 targetMax;


        public void  DoUpdate()
        {
            if (arrow && (center != arrow.anchoredPosition || size != arrow.sizeDelta))
            {
                center = arrow.anchoredPosition;
                size = arrow.sizeDelta;
                SetAllDirty();
            } 
        }

        //当前范围外拦截点击
        public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        { 
            // True means the mask takes the hit: a point outside arrow's rect is blocked, and a
            // point inside passes to the UI below; the ChangeCir padding is not part of this test.
            return !RectTransformUtility.RectangleContainsScreenPoint(arrow, screenPoint, eventCamera);
        }

        void Update()
        {
            DoUpdate();
            RefreshView();
        }

        private void RefreshView()
        {
            Vector2 temp_min;
            Vector2 temp_max;
            if (arrow != null &&  arrow.gameObject.activeSelf)
            {
                GetTargetMinMax(out temp_min, out temp_max, arrow);
            }
            else
            {
                // With no active arrow the hole shrinks to the pivot, and the padding then makes
                // it a square 2 * ChangeCir wide, 40 by 40 with the default of 20.
                temp_min = Vector2.zero;
                temp_max = Vector2.zero;
            }

            if (targetMin != temp_min || targetMax != temp_max)
            {
                temp_min = new Vector2(temp_min.x - ChangeCir, temp_min.y - ChangeCir);
                temp_max = new Vector2(temp_max.x + ChangeCir, temp_max.y + ChangeCir);

                targetMin = temp_min;
                targetMax = temp_max;

                this.SetAllDirty();
            }
        }
        //获取指针孔坐标
        private void GetTargetMinMax(out Vector2 min, out Vector2 max, RectTransform targetTF)
        {
            Bounds b = RectTransformUtility.CalculateRelativeRectTransformBounds(this.transform, targetTF);
            min = b.min;
            max = b.max;
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();

            Rect rect = rectTransform.rect;

            // The outer corners assume the pivot sits at the rect's center, since they run from
            // -width/2 to width/2.
            Vector2 vertex0 = new Vector2(-rect.width / 2, rect.height / 2);
            Vector2 vertex1 = new Vector2(rect.width / 2, rect.height / 2);
            Vector2 vertex2 = new Vector2(targetMin.x, targetMax.y);
            Vector2 vertex3 = targetMax;
            Vector2 vertex4 = targetMin;
            Vector2 vertex5 = new Vector2(targetMax.x, targetMin.y);
            Vector2 vertex6 = new Vector2(-rect.width / 2, -rect.height / 2);
            Vector2 vertex7 = new Vector2(rect.width / 2, -rect.height / 2);

            vh.AddVert(vertex0, this.color, Vector2.zero);
            vh.AddVert(vertex1, this.color, Vector2.zero);
            vh.AddVert(vertex2, this.color, Vector2.zero);
            vh.AddVert(vertex3, this.color, Vector2.zero);
            vh.AddVert(vertex4, this.color, Vector2.zero);
            vh.AddVert(vertex5, this.color, Vector2.zero);
            vh.AddVert(vertex6, this.color, Vector2.zero);
            vh.AddVert(vertex7, this.color, Vector2.zero);

            // Eight triangles, two per side, fill the band between the outer corners (0, 1, 6, 7)
            // and the hole corners (2, 3, 4, 5), leaving the hole empty.
            vh.AddTriangle(2, 1, 0);
            vh.AddTriangle(2, 3, 1);
            vh.AddTriangle(3, 7, 1);
            vh.AddTriangle(3, 5, 7);
            vh.AddTriangle(5, 6, 7);
            vh.AddTriangle(5, 6, 4);
            vh.AddTriangle(4, 6, 0);
            vh.AddTriangle(4, 2, 0);
        }
    }
}
