/*
 * Adds a second key, which double-keyed cache storage can look items up by.
 */
namespace BridaLio.Utils.Collections
{
    public interface IDoubleKeyed<K, K2>:IKeyed<K>
    {
        K2 Key2 { get; }
    }
}
