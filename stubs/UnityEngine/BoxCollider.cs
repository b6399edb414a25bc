// Stand-in for Unity's BoxCollider: only named (WriteLogFile declares one), no physics.
namespace UnityEngine
{
    public class BoxCollider : Component
    {
    }
}
