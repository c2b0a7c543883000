/*
 * Lets enum members carry descriptions tagged with a language, and converts enum values to those
 * texts for type-descriptor users. ConvertTo for strings passes the culture to GetDescription,
 * which ignores language tags when the culture is null, and yields "-" when no description exists;
 * other conversions go to EnumConverter.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Globalization;

namespace BridaLio.Utils
{
    /// <summary>
    /// AllowMultiple lets one member carry one attribute per language.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class DescriptionExAttribute : DescriptionAttribute
    {
        public string Language { get; }

        public DescriptionExAttribute(string description, string language)
            : base(description)
        {          
            this.Language = language;
        }
    }

    /// <summary>
    /// Support for DescriptionExAttribute attributes on enums
    /// </summary>
    public class EnumDescriptionConverter : EnumConverter
    {
        public EnumDescriptionConverter()
            : base(typeof(Enum))
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                var enumValue = (value as Enum);
                if (enumValue != null)
                {
                    return enumValue.GetDescription(culture) ?? "-";
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
