// Stand-in for the Wintellect.PowerCollections library, which no package registry here serves.
// It holds only the members EvriRa calls: MultiDictionary (Add, indexer) and Pair (First, Second).
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>
    /// A dictionary that keeps several values under one key.
    /// </summary>
    public class MultiDictionary<TKey, TValue>
    {
        private readonly bool aallowDuplicateValues;
        private readonly Dictionary<TKey, List<TValue>> map = new Dictionary<TKey, List<TValue>>();

        public MultiDictionary(bool allowDuplicateValues)
        {
            aallowDuplicateValues = allowDuplicateValues;
        }

        public void Add(TKey key, TValue value)
        {
            List<TValue> values;
            if (!map.TryGetValue(key, out values))
            {
                values = new List<TValue>();
                map.Add(key, values);
            }
            if (aallowDuplicateValues || !values.Contains(value))
            {
                values.Add(value);
            }
        }

        //the values kept under a key, none for an unknown key
        public IReadOnlyCollection<TValue> this[TKey key]
        {
            get
            {
                List<TValue> values;
                return map.TryGetValue(key, out values) ? values.AsReadOnly() : new List<TValue>().AsReadOnly();
            }
        }
    }

    /// <summary>
    /// Two values held together.
    /// </summary>
    public struct Pair<TFirst, TSecond>
    {
        public TFirst First;
        public TSecond Second;

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }
    }
}
