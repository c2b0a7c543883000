/*
 * A list of EvgTypeFunction items that can copy itself element by element and can filter for the
 * items that have a memory bank.
 */
using System.Collections.Generic;
using System.Linq;

namespace BridaLio
{
    public class EvgTypeFunctionCollection : List<EvgTypeFunction>, ICloneable<EvgTypeFunctionCollection>
    {
        public EvgTypeFunctionCollection() : base() { }

        public EvgTypeFunctionCollection(params EvgTypeFunction[] collection) : this(collection.AsEnumerable()) { }        

        public EvgTypeFunctionCollection(IEnumerable<EvgTypeFunction> collection) : base(collection) { }

        /// <summary>
        /// Fills a new collection with each element's Clone result, in the same order.
        /// </summary>
        public EvgTypeFunctionCollection Clone() => new(this.Select(evg => evg.Clone()));

        /// <summary>
        /// The LINQ filter is lazy, so it runs again on each enumeration and reflects the list's
        /// current contents.
        /// </summary>
        public IEnumerable<EvgTypeFunction> MemoryBanks => this.Where(EvgExtensions.HasMemoryBank);
    }
}
