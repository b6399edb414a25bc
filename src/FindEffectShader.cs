/*
 * On Awake, looks up a shader by the configured name and puts it on the material of this object's
 * particle system renderer. An empty name or an unknown shader leaves the material as it is.
 */
using UnityEngine;

public class FindEffectShader : MonoBehaviour
{
    public string name = string.Empty;

    void Awake()
    {
        if (name != string.Empty)
        {
            Shader shader = Shader.Find(name);

            ParticleSystem particle = gameObject.GetComponent<ParticleSystem>();
            Renderer particleRenderer = particle.GetComponent<Renderer>();
            if (particleRenderer != null && shader != null)
            {
                particleRenderer.material.shader = shader;
            }
        }
    }
}
