/*
 * On Awake, switches this object's UI Image material to a fixed alpha-masked sprite shader, if
 * both the material and the shader exist.
 */
using UnityEngine;

public class FindMaskShader : MonoBehaviour {

    void Awake()
    {
        Shader shader = Shader.Find("Alpha Masked/Sprites Alpha Masked - World Coords");
        UnityEngine.UI.Image image = gameObject.GetComponent<UnityEngine.UI.Image>();
        if (image.material != null && shader != null)
        {
            image.material.shader = shader;
        }
    }
}
