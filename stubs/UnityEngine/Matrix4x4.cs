// Stand-in for Unity's UnityEngine.Matrix4x4: only named (a delegate signature carries it).
namespace UnityEngine
{
    public struct Matrix4x4
    {
    }
}
