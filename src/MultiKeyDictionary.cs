/*
 * Values are stored and found by a pair of keys through nested dictionaries. Reading the indexer
 * adds an empty inner dictionary for an unknown outer key, while the two-key ContainsKey check
 * never adds entries.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    public Dictionary<T2,T3> this[T1 key]
    {
        get
        {
            if (!base.ContainsKey(key))
            {
                base.Add(key, new Dictionary<T2,T3>());
            }
            Dictionary<T2,T3> result;
            base.TryGetValue(key, out result);
            return result;
        }
    }

    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> orDefault;
        base.TryGetValue(key1, out orDefault);
        // A missing outer key leaves orDefault null, so the check returns false without creating
        // anything.
        if (orDefault == null)
        {
            return false;
        }
        return orDefault.ContainsKey(key2);
    }
}
