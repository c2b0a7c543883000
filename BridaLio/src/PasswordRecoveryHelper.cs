/*
 * Declares a DistributorPassword that only this class can set and a private byte-array password
 * hash.
 */
using System;
using System.Xml.Serialization;

using BridaLio.Utils;

namespace BridaLio
{
    public class PasswordRecoveryHelper
    {
        private byte[] distributorPasswordHash;

        public String DistributorPassword
        {
            get;
            private set;
        }

        public PasswordRecoveryHelper()
        {

        }
    }
}
