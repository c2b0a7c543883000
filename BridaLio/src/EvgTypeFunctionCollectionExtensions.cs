using System.Linq;

namespace BridaLio
{
    /// <summary>
    /// Provides extension methods for the <see cref="EvgTypeFunctionCollection"/> type.
    /// </summary>
    public static class EvgTypeFunctionCollectionExtensions
    {
        #region methods

        //
        // Summary:
        //     Determines whether a SLedHmi has one or more instance of a specific EvgType
        //     in its collection.
        //
        // Parameters:
        //   collection:
        //     The collection of a SLedHmi.
        //
        //   type:
        //     The type to perform lookup on.
        //
        // Returns:
        //     True if the type enum is part of the collection or False otherwise.
        public static bool Has(this EvgTypeFunctionCollection collection, Dali2EvgTypes type)
        {
            // A null collection returns false instead of throwing. Types are compared by their
            // byte value only.
            return collection?.Any(evg => (byte)evg.Type == (byte)type) == true;
        }

        //
        // Summary:
        //     Determines whether a SLedHmi has one or more instance of a specific EvgType
        //     in its collection.
        //
        // Parameters:
        //   collection:
        //     The collection of a SLedHmi.
        //
        //   functionalities:
        //     Bitmask value specifying the functionality of an evg type to perform lookup
        //     on.
        //
        // Returns:
        //     True if the type enum is part of the collection or False otherwise.
        public static bool Has(this EvgTypeFunctionCollection collection, Dali2Functionalities functionalities)
        {
            // This is an exact match on the whole byte, not a bit test. An entry with extra
            // capability bits set does not match a subset mask.
            return collection?.Any(evg => (byte)evg.Functionalities == (byte)functionalities) == true;
        }

        #endregion
    }
}
