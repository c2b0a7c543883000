/*
 * Describes a DALI-2 control gear unit by its type and functionality flags, plus index, address
 * and status, and offers queries over lists of such units. Equality and hashing use only type and
 * functionalities, so two units at different addresses with the same flags compare equal.
 */
using BridaLio.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace BridaLio
{
    public static class EvgExtensions
    {
        /// <summary>
        /// A null list gives false; otherwise the result is true when any entry's Type contains
        /// every bit of the given type.
        /// </summary>
        public static bool Has(this IEnumerable<EvgTypeFunction> functions, Dali2EvgTypes type)
        {
            if (functions == null) return false;

            return functions.Any(evg => evg.Type.HasFlag(type));
        }

        public static bool Has(this IEnumerable<EvgTypeFunction> functions, Dali2Functionalities functionalities)
        {
            if (functions == null) return false;

            return functions.Any(evg => evg.Functionalities.HasFlag(functionalities));
        }

        /// <summary>
        /// True only for an idle unit that is either of type DALI2_0 or reports diagnostics data.
        /// </summary>
        public static bool HasMemoryBank(this EvgTypeFunction evg)
        {
            return evg.Status == Dali2EvgStatus.Idle && (evg.Type == Dali2EvgTypes.DALI2_0 || evg.Functionalities.HasFlag(Dali2Functionalities.DiagnosticsData));
        }

        /// <summary>
        /// Yields each defined enum value whose bits are all set in flags, in the order
        /// Enum.GetValues returns them.
        /// </summary>
        public static IEnumerable<Dali2Functionalities> GetSingleFunctionalities(this Dali2Functionalities flags)
        {
            return ((Dali2Functionalities[])System.Enum.GetValues(typeof(Dali2Functionalities))).Where(f => flags.HasFlag(f));
        }
    }
    public class EvgTypeFunction : ICloneable<EvgTypeFunction>
    {
        public byte Index { get; set; }
        public EvgAddress Address { get; set; }

        public Dali2EvgStatus Status { get; set; }

        public Dali2Functionalities Functionalities { get; set; }

        public Dali2EvgTypes Type { get; set; }

        /// <summary>
        /// Defaults to no functionalities and type DALI2_0; Index, Address and Status keep their
        /// default values.
        /// </summary>
        internal EvgTypeFunction() : this(Dali2Functionalities.None, Dali2EvgTypes.DALI2_0)
        { }

        public EvgTypeFunction(Dali2Functionalities functionalities, Dali2EvgTypes evgType)
        {
            this.Functionalities = functionalities;
            this.Type = evgType;
        }

        /// <summary>
        /// Copies all five properties, whereas Equals compares only two of them.
        /// </summary>
        public EvgTypeFunction Clone()
        {
            return new EvgTypeFunction()
            {
                Index = this.Index,
                Address = this.Address,
                Status = this.Status,
                Functionalities = this.Functionalities,
                Type = this.Type
            };
        }

        public string GetEvgTypeName()
        {
            // Resolves the type's description for the culture of the calling thread.
            return EnumHelper.GetDescription(this.Type, Thread.CurrentThread.CurrentCulture);
        }

        public override int GetHashCode()
        {
            // A product of factors over the same fields that Equals compares.
            return 17 * (23 + this.Functionalities.GetHashCode()) * (23 + this.Type.GetHashCode());
        }

        public override bool Equals(object obj)
        {
            var typeFunc = obj as EvgTypeFunction;
            if (typeFunc == null)
            {
                return false;
            }
            return typeFunc.Functionalities == this.Functionalities && typeFunc.Type == this.Type;
        }
    }
}
