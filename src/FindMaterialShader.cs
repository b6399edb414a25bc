/*
 * Shortly after Start, looks up a shader by the configured name and applies it to this object's
 * MeshRenderer materials and to a Spine SkeletonGraphic's material, for whichever of those
 * components is present.
 */
using UnityEngine;
using Spine.Unity;

public class FindMaterialShader : MonoBehaviour
{
    public string name = string.Empty;

    void Start()
    {
        // Invoke runs refreshMaterial 0.01 seconds later, not during Start; the method is looked
        // up by this string, so the two names must stay in step.
        Invoke("refreshMaterial", 0.01f);
    }
    void refreshMaterial()
    {
        if (name != string.Empty)
        {
            Shader shader = Shader.Find(name);
            if (shader != null)
            {
                MeshRenderer meshRenderer = gameObject.GetComponent<MeshRenderer>();
                if (meshRenderer && meshRenderer.material != null)
                    meshRenderer.material.shader = shader;
                if (meshRenderer && meshRenderer.materials != null)
                {
                    // materials covers every material slot, including the first slot already set
                    // through material just above.
                    foreach (Material material in meshRenderer.materials)
                    {
                        material.shader = shader;
                    }
                }
                SkeletonGraphic spine = gameObject.GetComponent<SkeletonGraphic>();
                if (spine && spine.material)
                    spine.material.shader = shader;

            }
        }
    }
}
