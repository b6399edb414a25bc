/*
 * Pans and zooms the attached UI element with touch drag and pinch on Android and iPhone, and with
 * the mouse wheel on every other platform. Start picks the mode once, and Update calls the
 * matching handler each frame. On a phone, one touch shifts localPosition by the finger's delta.
 * The position is then clamped to bounds taken from the RectTransform size times the current x
 * scale. A second finger changes the scale from the change in finger spacing, and oldTouch1 and
 * oldTouch2 carry the previous frame's touches between calls.
 */
using UnityEngine;

public class ChangeBigandSmall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        isUnity = Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer;
    }

    // Update is called once per frame
    void Update()
    {
        if (isUnity)
        {
            setUnity();
        }
        else
        {
            setPhone();
        }
    }

    /// <summary>
    /// The previous frame's touches, kept as the baseline for the next pinch distance.
    /// </summary>
    private Touch oldTouch1;
    private Touch oldTouch2;
    private bool isUnity;

    /// <summary>
    /// 手机缩放
    /// </summary>
    public void setPhone()
    {
        if (Input.touchCount <= 0)
        {
            return;
        }

        Vector3 position = transform.localPosition;
        //按住拖动大小只能为1
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            Vector2 deltaPos = touch.deltaPosition;
            position = transform.localPosition + new Vector3(deltaPos.x, deltaPos.y, 0);
        }

        //此处判断边界移动
        // The horizontal limit is half the scaled width minus 360. For example, width 1000 at
        // scale 1 gives 500 - 360 = 140, so x stays within -140 to 140.
        float scaleX = transform.localScale.x;
        //此处为判断边界移动
        //此处为判断横向移动
        double transCountX = (GetComponent<RectTransform>().sizeDelta.x * scaleX * 0.5) - 360;
        //此处开始判断上下移动
        double transCountY = (GetComponent<RectTransform>().sizeDelta.y * scaleX * 0.5) - 640;
        if (position.x > transCountX)
        {
            position.x = (float) transCountX;
        }

        if (position.x < transCountX * -1)
        {
            position.x = (float) transCountX * -1;
        }

        if (position.y > transCountY)
        {
            position.y = (float) transCountY;
        }

        // The lower bound sits 200 further down than the upper one: height 2000 at scale 1 gives
        // transCountY 1000 - 640 = 360, so y is kept within -560 to 360.
        if (position.y < transCountY * -1 - 200)
        {
            position.y = (float) transCountY * -1 - 200;
        }

        // Clamping runs whenever any touch is down, so after a pinch changes the scale, the next
        // frame pulls the position inside the new limits.
        transform.localPosition = position;


        if (Input.touchCount > 1)
        {
            Touch newTouch1 = Input.GetTouch(0);

            Touch newTouch2 = Input.GetTouch(1);

            // When the second finger first lands, only the baseline is stored, so the pinch starts
            // from the real spacing and not from stale touches.
            if (newTouch2.phase == TouchPhase.Began)
            {
                oldTouch2 = newTouch2;
                oldTouch1 = newTouch1;
                return;
            }

            float oldDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);

            float newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);

            float offset = newDistance - oldDistance;

            // Every 100 pixels of spacing change moves the scale by 1, so fingers spreading 50
            // pixels further apart add 0.5 to each axis.
            float scaleFactor = offset / 100f;


            Vector3 localScale = transform.localScale;
            Vector3 scale = new Vector3(localScale.x + scaleFactor, localScale.y + scaleFactor, localScale.z + scaleFactor);

            oldTouch1 = newTouch1;
            oldTouch2 = newTouch2;

            //限制最大和最小
            //此处为指定扩大和缩小的倍率
            if (scale.x < 0.5f && scale.y < 0.5f && scale.z < 0.5f)
            {
                transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            }
            //此处为指定放大范围
            else if (scale.x > 2f && scale.y > 2f && scale.z > 2f)
            {
                transform.localScale = new Vector3(2, 2, 2);
            }
            else
            {
                transform.localScale = scale;
            }
        }
    }

    /// <summary>
    /// unity缩放
    /// </summary>
    public void setUnity()
    {
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        if (scroll == 0)
        {
            return;
        }

        Vector3 localScale = transform.localScale;
        Vector3 scale = new Vector3(localScale.x + scroll, localScale.y + scroll, localScale.z + scroll);
        // Only a lower limit of 0.33 is kept here: scale 0.4 with a scroll of -0.1 gives 0.3,
        // which is replaced by 0.33.
        if (scale.x > 0.33f && scale.y > 0.33f && scale.z > 0.33f)
        {
            transform.localScale = scale;
        }
        else
        {
            transform.localScale = new Vector3(0.33f, 0.33f, 0.33f);
        }
    }
}
