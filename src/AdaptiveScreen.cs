/*
 * Sets the CanvasScaler to match height when this rect is shorter than 1280 units. Otherwise the
 * scaler is left as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdaptiveScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
        RectTransform rectTransform = GetComponent<RectTransform>();
        if (rectTransform.rect.height < 1280f)
        {
            CanvasScaler canvasScaler = GetComponent<CanvasScaler>();
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            return;
        }
	}
}
