/*
 * Adds a two-argument `AddOrUpdate` that inserts `value` or overwrites any existing entry with it.
 */
namespace FrameWork.GlobalCommon.CommonMethods
{
    public static class ExtensionMethods
    {
        public static void AddOrUpdate<K, V>(this System.Collections.Concurrent.ConcurrentDictionary<K, V> dictionary, 
            K key, V value)
        {
            dictionary.AddOrUpdate(key, value, (oldkey, oldvalue) => value);
        }
    }
}
