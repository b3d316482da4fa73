/*
 * Marks a property whose typed text is run through the Visual Basic StrConv conversion named by
 * ConversionMode.
 */
using Microsoft.VisualBasic;
using System;

namespace WirelessAccessPoint.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class InputConverterAttribute : Attribute
    {
        /// <summary>
        /// Leaves ConversionMode at its default, VbStrConv.None.
        /// </summary>
        public InputConverterAttribute()
        {
        }

        public InputConverterAttribute(VbStrConv conversionMode)
        {
            this.ConversionMode = conversionMode;
        }

        private VbStrConv conversionMode;

        public VbStrConv ConversionMode
        {
            get { return this.conversionMode; }
            set { this.conversionMode = value; }
        }

        public string Convert(string value)
        {
            // If StrConv throws, for example for a mode it rejects, the text is returned
            // unchanged.
            try
            {
                return Strings.StrConv(value, this.conversionMode);
            }
            catch
            {
                return value;
            }
        }
    }
}
