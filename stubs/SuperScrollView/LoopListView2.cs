// Stand-in for the SuperScrollView list types that the delegate bridge names: types only.
namespace UnityEngine.UI.Extensions
{
    public class LoopListView2 : MonoBehaviour
    {
    }

    public class LoopListViewItem2 : MonoBehaviour
    {
    }
}
