/*
 * Defines the exceptions raised for unusable licences. The base type has only protected
 * constructors, so only subclasses can create it. The format error carries the position of the
 * offending character, and the product-code error has no message.
 */
using System;

namespace quaroTec
{
    public class InvalidLicenseException : Exception
    {
        protected InvalidLicenseException()
        {
        }

        protected InvalidLicenseException(String message)
            : base(message)
        {
        }
    }

    public class InvalidLicenseKeyFormatException : InvalidLicenseException
    {
        /// <summary>
        /// Position stays 0 when the parameterless or message-only constructor is used, so a value
        /// of 0 cannot tell "first character" apart from "not given".
        /// </summary>
        public int Position { get; private set; }

        public InvalidLicenseKeyFormatException()
        {
            
        }

        public InvalidLicenseKeyFormatException(string message)
            : this(0, message)
        {
        }

        public InvalidLicenseKeyFormatException(int pos, string message)
            : base(message)
        {
            Position = pos;
        }

        public InvalidLicenseKeyFormatException(int pos)
            : this(pos, null)
        {
        }
    }

    public class InvalidProductCodeException : InvalidLicenseException
    {

        public InvalidProductCodeException()
        {
        }
    }
}
