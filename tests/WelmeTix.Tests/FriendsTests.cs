using System.Collections.Generic;
using WelmeTix.Forms;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>Friends and ignore: the player menu by relation, the ignore list XML, the friend request errors.</summary>
    public class FriendsTests
    {
        [Fact]
        public void PlayerMenuOffersWhatFitsTheRelation()
        {
            Assert.Empty(ClientMain.PlayerMenuEntries("bob", "Bob", false, false));
            Assert.Equal(new[] { ClientMain.MENU_WHISPER, ClientMain.MENU_ADD_FRIEND, ClientMain.MENU_IGNORE },
                ClientMain.PlayerMenuEntries("Ann", "Bob", false, false));
            Assert.Equal(new[] { ClientMain.MENU_WHISPER, ClientMain.MENU_REMOVE_FRIEND, ClientMain.MENU_STOP_IGNORING },
                ClientMain.PlayerMenuEntries("Ann", "Bob", true, true));
        }

        [Fact]
        public void IgnoreListXmlKeepsEveryName()
        {
            string[] names = { "Ann", "Cid & \"Dee\"" };

            Assert.Equal(names, Utils.GetIgnoreList(ClientMain.IgnoreListXml(names)));
            Assert.Empty(Utils.GetIgnoreList(ClientMain.IgnoreListXml(new List<string>())));
        }

        [Fact]
        public void FriendRequestIsRefusedForYourselfAndFriends()
        {
            Assert.Null(ClientMain.AddFriendError("Ann", "Bob", false));
            Assert.Equal("INVALID_NAME", ClientMain.AddFriendError("bob", "Bob", false));
            Assert.Equal("INVALID_NAME", ClientMain.AddFriendError("", "Bob", false));
            Assert.Equal(ClientMain.ALREADY_FRIEND, ClientMain.AddFriendError("Ann", "Bob", true));
        }

        [Theory]
        [InlineData("PLAYER_OFFLINE", "Ann is not online. A friend request can only be sent to a player who is online.")]
        [InlineData("PLAYER_NOT_FOUND", "There is no player called Ann.")]
        [InlineData("INVALID_NAME", "You can't add \"Ann\" as a friend.")]
        [InlineData(ClientMain.ALREADY_FRIEND, "Ann is already your friend.")]
        [InlineData("SERVER_BUSY", "The friend request to Ann failed (SERVER_BUSY).")]
        public void FriendRequestErrorsReadAsText(string code, string text)
        {
            Assert.Equal(text, ClientMain.AddFriendErrorText(code, "Ann"));
        }
    }
}
