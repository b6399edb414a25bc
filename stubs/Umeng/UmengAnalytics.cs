// Stand-in for the Umeng analytics SDK: logs what it is asked and keeps the calls for the tests.
using System.Collections.Generic;

namespace Umeng
{
    public static class UmengAnalytics
    {
        /// <summary>Each call as "name(arg1, arg2)".</summary>
        public static readonly List<string> Calls = new List<string>();

        public static void Report(string name, params object[] args)
        {
            string call = name + "(" + string.Join(", ", System.Array.ConvertAll(args, a => System.Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture))) + ")";
            Calls.Add(call);
            UnityEngine.Debug.Log("[Umeng] " + call);
        }
    }
}
