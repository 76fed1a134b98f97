using CryptoTools;
using Xunit;

namespace Client.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ProxyPasswordIsStoredEncryptedAndReadBack()
        {
            string stored = CryptoHelper.Instasnce.EncryptString("секрет-1");
            Assert.NotEqual("секрет-1", stored);
            Assert.Equal("секрет-1", CryptoHelper.Instasnce.DecryptString(stored));
        }
    }
}
