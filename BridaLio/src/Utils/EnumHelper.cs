using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;

namespace BridaLio.Utils
{
    /// <summary>
    /// Gives readable text for enum values through Description and DescriptionEx attributes.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Returns a textual description of various enumeration objects
        /// </summary>
        /// <param name="e">Enum to get text for</param>
        /// <returns>
        /// The following conditions apply:
        /// - If the enum has a Description attribute, this will be returned as the text
        /// - If the enum does not have a description, any underscores in the names will be removed
        /// - If all else fails, the plain ToString'ed value will be used
        /// </returns>
        public static string GetValueText(this Enum e)
        {
            // Check for description
            string res = GetDescription(e);
            if (!String.IsNullOrEmpty(res))
                return res;

            // GetName returns null for values that are not declared, such as flag combinations,
            // and then ToString is used.
            string name = Enum.GetName(e.GetType(), e);
            if (name == null)
                return e.ToString();
            else
                return name.Replace('_', ' ');
        }

        public static string GetDescription(this Enum e, CultureInfo language = null)
        {
            // Get the Description attribute value for the enum value
            FieldInfo fi = e.GetType().GetField(e.ToString());
            if (fi == null)
                return null;

            // Check if there is a localized attribute.
            DescriptionAttribute attribute = null;

            // The full culture name such as "de-AT" is tried first, then the two-letter name "de",
            // then a plain Description.
            if (language != null)
            {
                // A DescriptionExAttribute with a null Language throws here.
                attribute = fi.GetCustomAttributes(typeof(DescriptionExAttribute), false).Where(i => ((DescriptionExAttribute)i).Language.Equals(language.Name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault() as DescriptionExAttribute;

                if (attribute == null)
                    attribute = fi.GetCustomAttributes(typeof(DescriptionExAttribute), false).Where(i => ((DescriptionExAttribute)i).Language.Equals(language.TwoLetterISOLanguageName, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault() as DescriptionExAttribute;
            }

            // DescriptionExAttribute is also a DescriptionAttribute, so this fallback prefers the plain
            // one and returns a language-specific text only when no plain one is declared.
            if (attribute == null)
                attribute = fi.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().OrderBy(i => i is DescriptionExAttribute).FirstOrDefault();

            if (attribute == null)
                return null;

            return attribute.Description;
        }

        /// <summary>
        /// Returns the maximum value for the given enum type.
        /// </summary>
        /// <typeparam name="T">The enum type to examine.</typeparam>
        /// <returns>The maximum value for the enum (may be negative)</returns>
        /// <exception cref="ArgumentException">An enum with no declared values, or a type that is not an enum, was passed in.</exception>
        public static T GetMaxEnumValue<T>(this T value)
        {
            // Uses only the type T, so the value passed in is ignored. Max throws on an enum with
            // no values.
            IEnumerable<T> enums = Enum.GetValues(typeof(T)).Cast<T>();
            T max = enums.Max();
            return max;
        }

        /// <summary>
        /// Returns the maximum value for the given enum type.
        /// </summary>
        /// <typeparam name="T">The enum type to examine.</typeparam>
        /// <returns>The maximum value for the enum (may be negative)</returns>
        /// <exception cref="ArgumentException">An enum with no declared values, or a type that is not an enum, was passed in.</exception>
        public static T GetMaxEnumValue<T>() where T: struct
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("Generic type T must be an Enum type!");
            }

            T result = Enum.GetValues(typeof(T)).Cast<T>().Max();
            return result;
        }
    }

}
