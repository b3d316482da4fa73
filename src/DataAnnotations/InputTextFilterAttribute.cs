/*
 * Marks a property whose typed text is filtered per character; this base IsValid accepts
 * everything.
 */
using System;

namespace WirelessAccessPoint.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class InputTextFilterAttribute : Attribute
    {
        public virtual bool IsValid(object value)
        {
            return true;
        }
    }
}
