/*
 * Keeps the most recent items in a fixed-size ring, overwriting the oldest once full. Reads walk
 * from the write position, so items come out oldest first, and every member locks on the instance.
 */
using System.Text;

namespace SLedConfigurator.Debug
{
    public class DebugScroller<T>
    {
        private T[] list;
        /// <summary>
        /// Next slot to write, which is also the oldest item once the ring has wrapped.
        /// </summary>
        private int writePos;

        public DebugScroller(int itemCount)
        {
            this.list = new T[itemCount];
        }

        public void AddItem(T item)
        {
            lock (this)
            {
                list[writePos] = item;
                writePos++;
                // With 3 slots, writing slot 2 sends writePos back to 0.
                if (writePos >= list.Length) writePos = 0;
            }
        }

        public T[] GetItems()
        {
            T[] result = new T[list.Length];
            lock (this)
            {
                // Before the ring fills, the walk starts at unwritten slots, so the result begins
                // with default(T) entries.
                int pos = writePos;
                for(int i = 0; i < list.Length; i++)
                {
                    result[i] = list[pos];
                    pos++;
                    if (pos >= list.Length) pos = 0;
                }
            }
            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            lock (this)
            {
                int pos = writePos;
                for (int i = 0; i < list.Length; i++)
                {
                    // Null slots are skipped, so unfilled slots add no lines.
                    if (list[pos] != null)
                    {
                        sb.AppendLine(list[pos].ToString());
                    }
                    pos++;
                    if (pos >= list.Length) pos = 0;
                }
            }
            return sb.ToString();
        }

        public void Clear()
        {
            lock(this)
            {
                this.writePos = 0;
                for(int i = 0; i < list.Length; i++)
                {
                    list[i] = default(T);
                }
            }
        }
    }
}
