/*
 * Two-level dictionary: the indexer creates an empty inner dictionary on the first read of an
 * outer key, while the two-key ContainsKey only looks and never adds one.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            if (!base.ContainsKey(key))
                base.Add(key, new Dictionary<T2, T3>());
            Dictionary<T2, T3> ret;
            base.TryGetValue(key, out ret);
            return ret;
        }
    }

    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> ret;
        // A missing outer key leaves ret null.
        base.TryGetValue(key1, out ret);
        if (ret == null)
            return false;
        return ret.ContainsKey(key2);
    }
}
