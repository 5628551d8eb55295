using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>The web service URL from its INI file.</summary>
    public class TalsaToTests
    {
        public TalsaToTests()
        {
            TestEnvironment.Init();
        }

        [Fact]
        public void WebServiceUrlComesFromItsIniFile()
        {
            Assert.Equal("http://127.0.0.1:8090/GameWebService.asmx", TalsaTo.Utils.LUNA_WEB_SERVICE_URL);
        }
    }
}
