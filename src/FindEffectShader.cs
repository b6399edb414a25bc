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
            Renderer mater = particle.GetComponent<Renderer>();
            if (mater != null && shader != null)
            {
                mater.material.shader = shader;
            }
        }
    }
}
