// Stand-in for Unity's Animator, RuntimeAnimatorController, AudioClip, AudioSource and the types the project only names.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public bool loop;
        public AudioClip clip;
    }

    public class Animation : Behaviour
    {
    }

    public class CharacterController : Component
    {
    }
}
