using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Utility.Helper
{
    /// <summary>A Dictionary that DataContractSerializer stores as a list of key/value pairs.</summary>
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public SerializableDictionary()
        {
        }

        public SerializableDictionary(IEqualityComparer<TKey> comparer)
            : base(comparer)
        {
        }

        public SerializableDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer)
            : base(dictionary, comparer)
        {
        }
    }
}
