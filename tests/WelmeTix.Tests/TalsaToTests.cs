using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>The web service URL from its INI file, and the usage log.</summary>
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

        [Fact]
        public void UsageLogCountsRepeatedActionsAndIsConsumedWhenRead()
        {
            TalsaTo.UserExperienceLogger.RegisterOperation("OPENED_ROOM", "1");
            TalsaTo.UserExperienceLogger.RegisterOperation("OPENED_ROOM", "1");
            TalsaTo.UserExperienceLogger.RegisterOperation("OPENED_ROOM", "1");
            TalsaTo.UserExperienceLogger.RegisterOperation("LOGIN", "ok");

            Assert.True(TalsaTo.UserExperienceLogger.CrashRecover);
            string log = TalsaTo.UserExperienceLogger.GetUserExpData();

            Assert.Contains("<Action name=\"OPENED_ROOM\" value=\"3\" />", log);
            Assert.Contains("<Action name=\"LOGIN\" value=\"ok\" />", log);
            Assert.False(TalsaTo.UserExperienceLogger.CrashRecover);
        }
    }
}
