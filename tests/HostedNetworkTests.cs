using WirelessAccessPoint.Model;
using Xunit;

namespace WirelessAccessPoint.Tests
{
    /// <summary>
    /// What gates Start: the view model's CanStartStop asks HostedNetwork.Error, and the view shows
    /// the indexer's message beside each box.
    /// </summary>
    public class HostedNetworkTests
    {
        [Fact]
        public void IndexerGivesTheResourceMessageOfTheFirstBrokenRule()
        {
            var network = new HostedNetwork { SSID = "ab c", PassPhrase = "1234567" };

            Assert.Equal("半角英数字記号を使用してください。", network["SSID"]);
            Assert.Equal("8文字以上64文字以内で入力してください。", network["PassPhrase"]);
        }

        [Fact]
        public void IndexerNamesTheMissingValueAndTheMaximumLength()
        {
            Assert.Equal("入力してください。", new HostedNetwork { SSID = "" }["SSID"]);
            Assert.Equal("1文字以上32文字以内で入力してください。", new HostedNetwork { SSID = new string('a', 33) }["SSID"]);
        }

        [Fact]
        public void ErrorIsNullWhenEverySettingIsValid()
        {
            Assert.Null(new HostedNetwork { SSID = "MyAccessPoint", PassPhrase = "correcthorse" }.Error);
        }
    }
}
