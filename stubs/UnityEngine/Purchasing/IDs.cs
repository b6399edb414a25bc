// Stand-in for Unity IAP's IDs: a product's id per store ({ { id, store } }).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> idByStore = new Dictionary<string, string>();

        /// <summary>
        /// Takes one store per call; Unity IAP's Add takes several stores for one id.
        /// </summary>
        public void Add(string id, string store)
        {
            idByStore[store] = id;
        }

        internal string For(string store)
        {
            string id;
            return idByStore.TryGetValue(store, out id) ? id : null;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return idByStore.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
