/*
 * Fits a UI RectTransform to tall screens. AndroidScreenAdaptive insets the rect 46 units at top
 * and bottom when a notch is reported. SceenAdaptionResotion resizes every child to the 1280
 * reference height and a width scaled by the screen's aspect ratio. _rect is only set in Start, so
 * AndroidScreenAdaptive must run after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdaptiveIphone : MonoBehaviour
{
    /// <summary>
    /// 上显示区域
    /// </summary>
    RectTransform _rect;

    float screenWidth = 720f;

    float screenHeight = 1280f;

    void Start()
    {
        _rect = GetComponent<RectTransform>();
    }

    /// <summary>
    /// 安卓机屏幕适配
    /// </summary>
    public void AndroidScreenAdaptive(bool isNotchEnable)
    {
        if(isNotchEnable==true){
            _rect.offsetMin = new Vector2(0, 46); 
            
            _rect.offsetMax = new Vector2(0, -46);
        }
        
        
    }

    /// <summary>
    /// 高一点的屏幕分辨率适配
    /// </summary>
    public void SceenAdaptionResotion()
    {
        float width = Screen.width;
        float height = Screen.height;
        // Width at the 1280 reference height, keeping the screen's aspect ratio. For example, a
        // 1080×2340 screen gives 1280×1080/2340 ≈ 590.8.
        float rWidth = screenHeight*width/height;
        for (int i = 0; i < transform.childCount; i++)
        {

           
            transform.GetChild(i).GetComponent<RectTransform>().sizeDelta = new Vector2(rWidth,screenHeight);
        }

    }
}
