// Stand-in for the PMU.Core library (not served by any registry): an ordered key/value list.
using System.Collections.Generic;

namespace PMU.Core
{
    public class ListPair<TKey, TValue>
    {
        private readonly List<TKey> keys = new List<TKey>();
        private readonly List<TValue> values = new List<TValue>();

        public int Count => keys.Count;

        public TValue this[TKey key]
        {
            get { return values[IndexOfKey(key)]; }
            set
            {
                int index = keys.IndexOf(key);
                if (index < 0)
                    Add(key, value);
                else
                    values[index] = value;
            }
        }

        public void Add(TKey key, TValue value)
        {
            keys.Add(key);
            values.Add(value);
        }

        public bool ContainsKey(TKey key) => keys.Contains(key);

        public void RemoveAtKey(TKey key)
        {
            int index = IndexOfKey(key);
            keys.RemoveAt(index);
            values.RemoveAt(index);
        }

        public TValue ValueByIndex(int index) => values[index];

        public void Clear()
        {
            keys.Clear();
            values.Clear();
        }

        private int IndexOfKey(TKey key)
        {
            int index = keys.IndexOf(key);
            if (index < 0)
                throw new KeyNotFoundException(key.ToString());
            return index;
        }
    }
}
