using UnityEngine;
using UnityEngine.UI;

public class AdaptiveScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
        RectTransform scale = GetComponent<RectTransform>();
        if (scale.rect.height < 1280f)
        {
            CanvasScaler canvasScale = GetComponent<CanvasScaler>();
            canvasScale.matchWidthOrHeight = 1f;
        }
        else
        {
            return;
        }
	}
}
