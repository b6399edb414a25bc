/*
 * An Image that accepts raycasts only inside a diamond 78 units tall and about 135 wide, centred
 * at the object's position. The screen point is mapped into canvas-local space and then shifted by
 * the object's and its grandparent's local positions.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetClickTest : Image
{
    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        Vector2 vec=Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform,screenPoint,canvas.worldCamera,out vec);

        vec -= new Vector2(gameObject.transform.localPosition.x,
            gameObject.transform.localPosition.y);

        vec -= new Vector2(gameObject.transform.parent.parent.localPosition.x,
           gameObject.transform.parent.parent.localPosition.y);

        // The edges are lines of slope ±1/√3 through y = ±39, so the vertices are (0, ±39) and
        // about (±67.55, 0). For example, (0, 0) passes all four tests, while (0, 40) fails
        // isLeftTop because 39 − 40 < 0.
        bool isLeftTop = -1f / Mathf.Sqrt(3f) * vec.x + 39f - vec.y > 0f;
        bool isRightTop = 1f / Mathf.Sqrt(3f) * vec.x + 39f - vec.y > 0f;
        bool isLeftBottom = -1f / Mathf.Sqrt(3f) * vec.x - 39 - vec.y < 0f;
        bool isRightBottom = 1f / Mathf.Sqrt(3f) * vec.x - 39 - vec.y < 0f;



        if (isLeftTop &&
            isRightTop &&
            isLeftBottom &&
            isRightBottom) {
            return true;
        
        }
        return false;
    }


}
