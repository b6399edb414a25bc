/*
 * On Awake, looks up the shader named by shaderName and, if it is found, puts it on the material
 * of this object's UI Image. An empty name skips the lookup.
 */
using UnityEngine;

public class FindShader : MonoBehaviour
{

    public string shaderName = string.Empty;

    void Awake()
    {
        if (shaderName != string.Empty)
        {
            Shader shader = Shader.Find(shaderName);
            if (shader != null)
            {
                UnityEngine.UI.Image image = gameObject.GetComponent<UnityEngine.UI.Image>();
                if (image.material != null)
                {
                    image.material.shader = shader;
                }
            }
        }
    }
}
