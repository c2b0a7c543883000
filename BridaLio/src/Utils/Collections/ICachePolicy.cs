namespace BridaLio.Utils.Collections
{
    /// <summary>
    /// Cache item policy
    /// </summary>
    public interface ICachePolicy
    {
        /// <summary>
        /// Cache item is expired
        /// </summary>
        bool IsExpired { get; }
        /// <summary>
        /// Cache item is accessed for read
        /// </summary>
        void NotifyReadAccess();
        /// <summary>
        /// Cahe item is accessed for write
        /// </summary>
        void NotifyWriteAccess();
    }

    /// <summary>
    /// Cache item policy factory
    /// </summary>
    public interface ICachePolicyFactory<T>
    {
        /// <summary>
        /// Creates a cache item policy for specified object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        ICachePolicy CreatePolicy(T obj);
    }
}
