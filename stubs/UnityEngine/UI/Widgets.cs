// Stand-in for Unity's UnityEngine.UI widgets: Image, Text, Button, Toggle, ToggleGroup, CanvasScaler, GraphicRaycaster.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public class Image : MaskableGraphic, ICanvasRaycastFilter
    {
        private Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; SetAllDirty(); }
        }

        /// <summary>Sizes the rect to the sprite's pixels.</summary>
        public void SetNativeSize()
        {
            if (m_Sprite != null)
            {
                rectTransform.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height);
                SetAllDirty();
            }
        }

        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            // Always true; Unity's Image tests sprite alpha against alphaHitTestMinimumThreshold
            // when that is above zero.
            return true;
        }
    }

    public class Text : MaskableGraphic
    {
        private string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            // Every set dirties and null stays null; Unity's Text stores empty for null and
            // dirties only on change.
            set { m_Text = value; SetVerticesDirty(); }
        }
    }

    /// <summary>A click on it invokes onClick.</summary>
    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // Fires on any click; Unity's Button ignores non-left buttons and clicks while
            // inactive or not interactable.
            onClick.Invoke();
        }

        protected internal override void OnCloned()
        {
            base.OnCloned();
            onClick = new UnityEvent();
        }
    }

    /// <summary>A click turns it on, or off when it has no group; turning one on turns off the others of its group.</summary>
    public class Toggle : MonoBehaviour, IPointerClickHandler
    {
        internal static readonly List<Toggle> all = new List<Toggle>();

        private bool m_IsOn;
        public ToggleGroup group;

        public Toggle()
        {
            all.Add(this);
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                m_IsOn = value;
                if (value && group != null)
                {
                    foreach (Toggle t in group.ActiveToggles())
                    {
                        if (t != this)
                        {
                            t.m_IsOn = false;
                        }
                    }
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            isOn = group == null ? !isOn : true;
        }

        protected internal override void OnCloned()
        {
            base.OnCloned();
            all.Add(this);
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        /// <summary>The toggles of this group that are on.</summary>
        public IEnumerable<Toggle> ActiveToggles()
        {
            Toggle.all.RemoveAll(t => t == null);
            return Toggle.all.FindAll(t => t.group == this && t.isOn);
        }
    }

    public class CanvasScaler : MonoBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize,
            ScaleWithScreenSize
        }

        public ScaleMode uiScaleMode;
        public float scaleFactor = 1f;
        public Vector2 referenceResolution = new Vector2(800, 600);
        public float matchWidthOrHeight;

        /// <summary>Screen pixels per canvas unit; with the screen size, 2^lerp(log2(W/refW), log2(H/refH), match).</summary>
        internal float Scale()
        {
            if (uiScaleMode == ScaleMode.ConstantPixelSize)
            {
                return scaleFactor;
            }
            float w = (float)System.Math.Log2(Screen.width / referenceResolution.x);
            float h = (float)System.Math.Log2(Screen.height / referenceResolution.y);
            return Mathf.Pow(2f, Mathf.Lerp(w, h, matchWidthOrHeight));
        }
    }

    public class GraphicRaycaster : MonoBehaviour
    {
    }
}
