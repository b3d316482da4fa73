/*
 * Marks a property whose typed text keeps only the characters that match the pattern; the input
 * behaviors call IsValid once per character.
 */
using System;
using System.Text.RegularExpressions;

namespace WirelessAccessPoint.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class RegexInputTextFilterAttribute : InputTextFilterAttribute
    {
        private readonly string pattern;

        public RegexInputTextFilterAttribute(string pattern)
        {
            this.pattern = pattern;
        }

        public override bool IsValid(object value)
        {
            return Regex.IsMatch(Convert.ToString(value), this.pattern);
        }
    }
}
