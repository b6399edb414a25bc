using UnityEngine;
using Spine.Unity;

public class FindMaterialShader : MonoBehaviour
{
    public string name = string.Empty;

    void Start()
    {
        Invoke("refreshMaterial", 0.01f);
    }
    void refreshMaterial()
    {
        if (name != string.Empty)
        {
            Shader shader = Shader.Find(name);
            if (shader != null)
            {
                MeshRenderer partical = gameObject.GetComponent<MeshRenderer>();
                if (partical && partical.material != null)
                    partical.material.shader = shader;
                if (partical && partical.materials != null)
                {
                    foreach (Material material in partical.materials)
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
