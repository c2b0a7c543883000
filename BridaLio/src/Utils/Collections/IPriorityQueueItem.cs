/*
 * Supplies one integer that a priority queue compares to order items.
 */
namespace BridaLio.Utils.Collections
{
    public interface IPriorityQueueItem
    {
        int GetPriorityCompareValue();
    }
}
