using System.IO;
using WelmeTix.EventArguments;
using WelmeTix.Forms;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>INI settings through the kernel32 stand-in, and the usage log.</summary>
    public class TalsaToTests
    {
        public TalsaToTests()
        {
            TestEnvironment.Init();
        }

        [Fact]
        public void IniValuesAreWrittenAndReadBackThroughWindowsPaths()
        {
            string path = "..\\Data\\TalsaToTests.ini";
            File.Delete("../Data/TalsaToTests.ini");

            TalsaTo.Utils.IniWriteValue("Graphics", "WindowMode", "0", path);
            TalsaTo.Utils.IniWriteValue("Graphics", "GraphicsLevel", "2", path);
            TalsaTo.Utils.IniWriteValue("Graphics", "WindowMode", "1", path);

            Assert.Equal("1", TalsaTo.Utils.IniReadValue("Graphics", "WindowMode", path));
            Assert.Equal("2", TalsaTo.Utils.IniReadValue("graphics", "GraphicsLevel", path));
            Assert.Equal("", TalsaTo.Utils.IniReadValue("Graphics", "Missing", path));
            Assert.True(TalsaTo.Utils.IniReadBoolean("Graphics", "GraphicsLevel", path));
            Assert.False(TalsaTo.Utils.IniReadBoolean("Other", "WindowMode", path));
        }

        [Fact]
        public void WebServiceUrlComesFromItsIniFile()
        {
            Assert.Equal("http://127.0.0.1:8090/GameWebService.asmx", TalsaTo.Utils.LUNA_WEB_SERVICE_URL);
        }

        [Fact]
        public void UsageLogCountsRepeatedActionsAndIsConsumedWhenRead()
        {
            File.Delete("../Data/SliderParty.uer");
            using (ClientMain main = new ClientMain(new string[] { "user", "pw" }))
            {
                CreateRoomReplyArgs reply = new CreateRoomReplyArgs();
                reply.RoomName = "Tom & Jerry";
                reply.Error = "REPLY_OK";
                for (int i = 0; i < 3; i++)
                    TestEnvironment.Call(main, "OnCreateRoomReply", reply);
            }
            TalsaTo.UserExperienceLogger.RegisterOperation("LOGIN", "ok");

            Assert.True(TalsaTo.UserExperienceLogger.CrashRecover);
            // What a crash leaves is sent as it is at the next start.
            Assert.Contains("<Action name=\"OPENED_ROOM\" value=\"1\"/>", File.ReadAllText("../Data/SliderParty.uer"));
            string log = TalsaTo.UserExperienceLogger.GetUserExpData();

            Assert.Contains("<Action name=\"OPENED_ROOM\" value=\"3\" />", log);
            Assert.Contains("<Action name=\"LOGIN\" value=\"ok\" />", log);
            Assert.False(TalsaTo.UserExperienceLogger.CrashRecover);
        }
    }
}
