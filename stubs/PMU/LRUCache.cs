// Stand-in for the PMU.Core library (not served by any registry): a cache weighed by BytesUsed
// that drops the least recently used entries once the weight passes its capacity.
using System.Collections.Generic;

namespace PMU.Core
{
    public interface ICacheable
    {
        int BytesUsed { get; }
    }

    public class LRUCache<TKey, TValue> where TValue : class, ICacheable
    {
        private readonly int capacity;
        private readonly LinkedList<KeyValuePair<TKey, TValue>> order = new LinkedList<KeyValuePair<TKey, TValue>>();
        private readonly Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> nodes = new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>();
        private int bytesUsed;

        public LRUCache(int capacity)
        {
            this.capacity = capacity;
        }

        public void Add(TKey key, TValue value)
        {
            lock (order)
            {
                if (nodes.TryGetValue(key, out var old))
                {
                    bytesUsed -= old.Value.Value.BytesUsed;
                    order.Remove(old);
                }
                nodes[key] = order.AddFirst(new KeyValuePair<TKey, TValue>(key, value));
                bytesUsed += value.BytesUsed;
                while (bytesUsed > capacity && order.Count > 1)
                {
                    var last = order.Last;
                    order.RemoveLast();
                    nodes.Remove(last.Value.Key);
                    bytesUsed -= last.Value.Value.BytesUsed;
                }
            }
        }

        public TValue Get(TKey key)
        {
            lock (order)
            {
                if (!nodes.TryGetValue(key, out var node))
                    return null;
                order.Remove(node);
                order.AddFirst(node);
                return node.Value.Value;
            }
        }
    }
}
