/*
 * Supplies the key that cache storage uses to find and delete items.
 */
namespace BridaLio.Utils.Collections
{
    public interface IKeyed<T>
    {
        T Key { get; }
    }
}
