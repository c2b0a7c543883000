namespace BridaLio.Utils.Collections
{
    /// <summary>
    /// Simple cache storage interface
    /// </summary>
    /// <typeparam name="K">Cache key type</typeparam>
    /// <typeparam name="T">Cache item type</typeparam>
    public interface ICacheStorage<K, T> where T : IKeyed<K>
    {
        /// <summary>
        /// Find an item in the cache by key or create new one
        /// </summary>
        /// <param name="key">key</param>
        /// <returns></returns>
        T GetOrCreateItem(K key);
        /// <summary>
        /// Find an item in the cache storage by key 
        /// </summary>
        /// <param name="key">key</param>
        /// <returns></returns>
        bool TryGetItem(K key, out T item);
        /// <summary>
        /// Remove and dispose item
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        bool DeleteItem(K key);
    }

    /// <summary>
    /// Adds lookup by a second key, so one item can be reached by either key.
    /// </summary>
    public interface IDoubleKeyedCacheStorage<K, K2, T> : ICacheStorage<K, T>
            where T : IDoubleKeyed<K, K2>
    {
        /// <summary>
        /// The base overloads taking K stay reachable through ICacheStorage. If K and K2 are the
        /// same type, calls become ambiguous.
        /// </summary>
        new T GetOrCreateItem(K2 key);
        bool TryGetItem(K2 key, out T item);
        /// <summary>
        /// Deletes the same item that deleting by its first key would remove.
        /// </summary>
        new bool DeleteItem(K2 key);
    }
}
