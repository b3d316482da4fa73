using WirelessAccessPoint.Model;
using Xunit;

namespace WirelessAccessPoint.Tests
{
    public class HostedNetworkTests
    {
        [Fact]
        public void IndexerGivesTheResourceMessageOfTheFirstBrokenRule()
        {
            var network = new HostedNetwork { SSID = "ab c", PassPhrase = "1234567" };

            Assert.Equal("半角英数字記号を使用してください。", network["SSID"]);
            Assert.Equal("8文字以上64文字以内で入力してください。", network["PassPhrase"]);
        }
    }
}
