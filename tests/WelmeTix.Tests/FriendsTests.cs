/*
 * Checks the client's friends and ignore handling in two ways. Some tests take a signed-in client
 * from TestEnvironment.Lobby, feed realm messages through the static MessageParser, and inspect
 * the hub's friend controls and the message boxes added to ClientMain. Others call ClientMain's
 * static helpers directly.
 */
using System.Collections.Generic;
using System.Linq;
using WelmeTix.Controls;
using WelmeTix.Forms;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>
    /// Friends and ignore: the realm's statuses and friend requests on the signed-in client's hub,
    /// the player menu by relation, the ignore list XML.
    /// </summary>
    [Collection("Client")]
    public class FriendsTests
    {
        [Fact]
        public void FriendStatusShowsOnTheHubAndOnTheNextHub()
        {
            ClientMain main = TestEnvironment.Lobby();
            // Ann is reported in Room1, and the final true is what her control later shows as
            // PasswordNeeded.
            MessageParser.ParseFriendStatusChange("Ann", "Room1", "STATUS_IN_ROOM", 3, true);
            // Zed's status change alone must not give him a friend control on the hub.
            MessageParser.ParseFriendStatusChange("Zed", "Lobby", "STATUS_ONLINE", 0, false);
            Assert.Equal(Const.FRIENDS_STATUS.STATUS_IN_ROOM, main.hubControl.GetFriendControl("Ann").FriendStatus);

            // A hub taken from a fresh Lobby call must still show Ann's status, room and password
            // flag, so the change is not lost when the lobby is shown again.
            BuddyControl ann = TestEnvironment.Lobby().hubControl.GetFriendControl("Ann");
            Assert.Equal(Const.FRIENDS_STATUS.STATUS_IN_ROOM, ann.FriendStatus);
            Assert.Equal("Room1", ann.RoomName);
            Assert.True(ann.PasswordNeeded);
            Assert.Null(main.hubControl.GetFriendControl("Zed"));
        }

        /// <summary>
        /// Another player's request is asked and, accepted, makes him a friend in the hub, as does
        /// the other player's yes to ours; a request the realm refused is told.
        /// </summary>
        [Fact]
        public void FriendRequestIsAskedAcceptedAndItsErrorTold()
        {
            ClientMain main = TestEnvironment.Lobby();
            MessageParser.ParseRequestToAddMeAsFriend("Dee");
            // Exactly one two-button box is expected, and it carries the requester's name as its
            // Data.
            MessageDisplayControl2Buttons question = main.Controls.OfType<MessageDisplayControl2Buttons>().Single();
            Assert.Equal("Dee", question.Data);
            TestEnvironment.Click(question, "btnYes");
            // Eve's yes to our own invite adds her without any question being asked.
            MessageParser.ParseUserReplyToMyFriendInvite("Eve", true);
            // A refusal for Cid must open exactly one single-button box, whose text equals
            // AddFriendErrorText for the same code and name.
            MessageParser.ParseAddBuddyRequestSendConfirmation("PLAYER_OFFLINE", "Cid");

            Assert.NotNull(main.hubControl.GetFriendControl("Dee"));
            Assert.NotNull(main.hubControl.GetFriendControl("Eve"));
            Assert.Equal(ClientMain.AddFriendErrorText("PLAYER_OFFLINE", "Cid"),
                main.Controls.OfType<MessageDisplayControl1Button>().Single().Controls["lblMessage"].Text);
        }

        [Fact]
        public void PlayerMenuOffersWhatFitsTheRelation()
        {
            // The arguments read as name, own name, is-friend and is-ignored. The own name matches
            // despite its case, so no entries are offered.
            Assert.Empty(ClientMain.PlayerMenuEntries("bob", "Bob", false, false));
            Assert.Equal(new[] { ClientMain.MENU_WHISPER, ClientMain.MENU_ADD_FRIEND, ClientMain.MENU_IGNORE },
                ClientMain.PlayerMenuEntries("Ann", "Bob", false, false));
            Assert.Equal(new[] { ClientMain.MENU_WHISPER, ClientMain.MENU_REMOVE_FRIEND, ClientMain.MENU_STOP_IGNORING },
                ClientMain.PlayerMenuEntries("Ann", "Bob", true, true));
        }

        [Fact]
        public void IgnoreListXmlKeepsEveryName()
        {
            // The ampersand and quotes must come back unchanged through the XML round trip.
            string[] names = { "Ann", "Cid & \"Dee\"" };

            Assert.Equal(names, Utils.GetIgnoreList(ClientMain.IgnoreListXml(names)));
            Assert.Empty(Utils.GetIgnoreList(ClientMain.IgnoreListXml(new List<string>())));
        }

        [Fact]
        public void FriendRequestIsRefusedForYourselfAndFriends()
        {
            Assert.Null(ClientMain.AddFriendError("Ann", "Bob", false));
            // Null means the request may go. The own name in another case and an empty name both
            // give INVALID_NAME.
            Assert.Equal("INVALID_NAME", ClientMain.AddFriendError("bob", "Bob", false));
            Assert.Equal("INVALID_NAME", ClientMain.AddFriendError("", "Bob", false));
            Assert.Equal(ClientMain.ALREADY_FRIEND, ClientMain.AddFriendError("Ann", "Bob", true));
        }
    }
}
