using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WelmeTix.Controls;
using WelmeTix.EventArguments;
using WelmeTix.Forms;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>Friends and ignore: the player menu by relation, the ignore list XML, the friend request errors.</summary>
    public class FriendsTests
    {
        [Fact]
        public void FriendStatusShowsOnTheHubAndOnTheNextHub()
        {
            TestEnvironment.Init();
            HubControl hub = Hub(), next = Hub();
            using (Form form = TestEnvironment.Host(hub))
            using (ClientMain main = new ClientMain(new string[] { "user", "pw" }))
            {
                main.friends["Ann"] = "";
                main.AttachHub(hub);
                TestEnvironment.Call(main, "OnFriendStatusChange", Status("Ann", Const.FRIENDS_STATUS.STATUS_IN_ROOM));
                TestEnvironment.Call(main, "OnFriendStatusChange", Status("Zed", Const.FRIENDS_STATUS.STATUS_ONLINE));
                form.Controls.Remove(hub);
                hub.Dispose();
                form.Controls.Add(next);
                main.AttachHub(next);

                BuddyControl ann = next.GetFriendControl("Ann");
                Assert.Equal(Const.FRIENDS_STATUS.STATUS_IN_ROOM, ann.FriendStatus);
                Assert.Equal("Room1", ann.RoomName);
                Assert.True(ann.PasswordNeeded);
                Assert.False(main.friendStatuses.ContainsKey("Zed"));
            }
        }

        [Fact]
        public void FriendRequestIsAskedAndItsErrorTold()
        {
            TestEnvironment.Init();
            using (ClientMain main = new ClientMain(new string[] { "user", "pw" }))
            {
                TestEnvironment.Call(main, "OnRequestToBeAddedAsFriend", "Ann");
                TestEnvironment.Call(main, "OnAddFriendSendConfirm", "PLAYER_OFFLINE", "Cid");

                Assert.Equal("Ann", main.Controls.OfType<MessageDisplayControl2Buttons>().Single().Data);
                Assert.Equal(ClientMain.AddFriendErrorText("PLAYER_OFFLINE", "Cid"),
                    main.Controls.OfType<MessageDisplayControl1Button>().Single().Controls["lblMessage"].Text);
            }
        }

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

        private static HubControl Hub()
        {
            HubControl hub = new HubControl();
            hub.friendsContainer.AddFriendControl(new BuddyControl("Ann", null));
            return hub;
        }

        private static FriendStatusArgs Status(string name, Const.FRIENDS_STATUS status)
        {
            return new FriendStatusArgs { Name = name, Status = status, RoomName = "Room1", RoomType = Const.GAME_TYPES.TEAM_CLASH, RoomPasswordProtected = true };
        }
    }
}
