// Stand-in for xLua's tutorial types that the delegate bridge names: types only.
namespace Tutorial
{
    public class CSCallLua
    {
        public class DClass
        {
        }

        public delegate int FDelegate(int a, string b, out DClass c);

        public delegate System.Action GetE();
    }
}
