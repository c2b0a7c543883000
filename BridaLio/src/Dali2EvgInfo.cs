/*
 * Holds an immutable pairing of a functionalities value and an EVG type, with value equality and a
 * matching hash over both, a copy method, and a display name taken from the type's description.
 */
using System;

using BridaLio.Utils;

namespace BridaLio
{
    public sealed class Dali2EvgInfo : ICloneable<Dali2EvgInfo>
    {
        public Dali2Functionalities Functionalities
        {
            get;
        }

        public Dali2EvgTypes EvgType
        {
            get;
        }

        /// <summary>
        /// Both enums take their zero value here.
        /// </summary>
        internal Dali2EvgInfo()
            : this(default(Dali2Functionalities), default(Dali2EvgTypes))
        {

        }

        public Dali2EvgInfo(Dali2Functionalities functionalities, Dali2EvgTypes evgType)
        {
            Functionalities = functionalities;
            EvgType = evgType;
        }

        public Dali2EvgInfo Clone()
        {
            return new Dali2EvgInfo(Functionalities, EvgType);
        }

        public string GetEvgTypeName()
        {
            return EnumHelper.GetDescription(EvgType, null);
        }

        public override int GetHashCode()
        {
            // Functionalities fills the low byte and EvgType the bits from 8 up, so
            // functionalities 3 with type 2 hashes to 3 | 512 = 515.
            return (byte)Functionalities | ((ushort)EvgType << 8);
        }

        public override bool Equals(object obj)
        {
            // Null and any other type fail this pattern and compare unequal.
            if (!(obj is Dali2EvgInfo r))
                return false;

            return r.Functionalities == Functionalities
                   && r.EvgType == EvgType;
        }
    }
}
