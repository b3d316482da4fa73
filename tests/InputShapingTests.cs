/*
 * Fetches the attributes on HostedNetwork's properties through TypeDescriptor and calls them
 * directly, checking that the SSID converter narrows full-width letters and digits and that the
 * PassPhrase filter keeps visible ASCII only.
 */
using System.ComponentModel;
using System.Linq;
using WirelessAccessPoint.DataAnnotations;
using WirelessAccessPoint.Model;
using Xunit;

namespace WirelessAccessPoint.Tests
{
    /// <summary>
    /// The attributes on HostedNetwork's properties, read as the input behaviors read them.
    /// </summary>
    public class InputShapingTests
    {
        private static T Attribute<T>(string property)
        {
            // Single throws unless exactly one attribute of type T is attached, so each test also
            // checks that it is present and not duplicated.
            return TypeDescriptor.GetProperties(typeof(HostedNetwork))[property].Attributes.OfType<T>().Single();
        }

        [Fact]
        public void ConverterNarrowsFullWidthText()
        {
            Assert.Equal("ABC123", Attribute<InputConverterAttribute>("SSID").Convert("ＡＢＣ１２３"));
        }

        [Fact]
        public void FilterKeepsPrintableAsciiOnly()
        {
            var filter = Attribute<InputTextFilterAttribute>("PassPhrase");

            Assert.True(filter.IsValid('!'));
            Assert.True(filter.IsValid('a'));
            // Space is ASCII yet rejected, so the accepted range begins above it.
            Assert.False(filter.IsValid(' '));
            Assert.False(filter.IsValid('あ'));
        }
    }
}
