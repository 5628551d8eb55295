using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using WelmeTix.Controls;
using WelmeTix.Interfaces;

namespace WelmeTix.Forms
{
    /// <summary>
    /// Friends and the ignore list: the friends' live statuses, friend requests both ways, the
    /// player menu of a friend, a chatter or a room participant (whisper, add or remove friend,
    /// ignore), and the ignore list kept by the service and given to the realm at sign-in.
    /// </summary>
    internal partial class ClientMain
    {
        #region Fields

        internal const string MENU_WHISPER = "Whisper";
        internal const string MENU_ADD_FRIEND = "Add friend";
        internal const string MENU_REMOVE_FRIEND = "Remove friend";
        internal const string MENU_IGNORE = "Ignore";
        internal const string MENU_STOP_IGNORING = "Stop ignoring";

        /// <summary>Refused by the client before a request is sent.</summary>
        internal const string ALREADY_FRIEND = "ALREADY_FRIEND";

        private const string FRIENDS_CAPTION = "Friends";
        private const string IGNORE_DIALOG = "IgnoreListDialog";

        /// <summary>
        /// The friends by name with their face image (base64, "" for none): the user data's Friends
        /// at sign-in, kept in step here since Utils has no writer for them; a new hub shows these.
        /// </summary>
        internal Dictionary<string, string> friends = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The realm's last status of each friend, applied again to a new hub.</summary>
        internal readonly Dictionary<string, IFriendStatusArgs> friendStatuses = new Dictionary<string, IFriendStatusArgs>(StringComparer.OrdinalIgnoreCase);

        private readonly HashSet<string> ignoredPlayers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The open dialog, for its handlers; showing it again closes the open one.</summary>
        private AddFriend addFriendDialog;

        /// <summary>Runs a player menu's choice once the menu has closed.</summary>
        private delegate void PlayerMenuChoice(string choice, string playerName);

        #endregion

        #region Hooks

        /// <summary>
        /// Runs once, after the user data is loaded: the friends list, the realm's friend events,
        /// and the ignore list once the realm has registered the player.
        /// </summary>
        partial void RegisterToFriendEvents()
        {
            friends = new Dictionary<string, string>(Utils.GetCharFriends(), StringComparer.OrdinalIgnoreCase);
            MessageParser.onFriendStatusChange += OnFriendStatusChange;
            MessageParser.OnAddFriendSendConfirm += OnAddFriendSendConfirm;
            MessageParser.onRequestToBeAddedAsFriend += OnRequestToBeAddedAsFriend;
            MessageParser.onReplyToFriendInvite += OnReplyToFriendInvite;
            MessageParser.playerRegisterd += new MessageParser.PlayerRegisterd(OnPlayerRegisteredApplyIgnoreList);
        }

        private void OnPlayerRegisteredApplyIgnoreList(IRoomReplyMessages reply)
        {
            if (reply.Error == REPLY_OK)
                ApplyIgnoreList();
        }

        partial void RegisterToHubFriendEvents(HubControl hub)
        {
            hub.onAddFriendRequest += ShowAddFriendDialog;
            hub.onDisplayIgnoreDialog += new HubControl.DisplayIgnoreDialog(ShowIgnoreDialog);
            foreach (IFriendStatusArgs status in friendStatuses.Values)
                hub.ChangeFriendStatus(status);
        }

        partial void RegisterToBuddyEvents(BuddyControl buddy)
        {
            buddy.onContextMenuNeeded += new BuddyControl.ContextMenuNeeded(OnBuddyContextMenuNeeded);
            buddy.onJoinFrienRoomRequest += JoinRoom;
        }

        partial void RegisterToChatControlEvents(ChatControl chat)
        {
            chat.onChatterRightClick += new ChatControl.ChatterRightClicked(OnChatterRightClick);
        }

        /// <summary>
        /// sender is the row; its point is relative to whichever of its parts was clicked: use the cursor.
        /// </summary>
        private void OnBuddyContextMenuNeeded(object sender, Point location, string name)
        {
            BuddyControl buddy = (BuddyControl)sender;
            ShowPlayerMenu(buddy, buddy.PointToClient(Cursor.Position), name);
        }

        private void OnChatterRightClick(object sender, Point location, string name)
        {
            ShowPlayerMenu((Control)sender, location, name);
        }

        #endregion

        #region Statuses

        /// <summary>
        /// Kept for the next hub; shown now when the hub is (in a room: type, password mark, Join).
        /// </summary>
        private void OnFriendStatusChange(IFriendStatusArgs args)
        {
            if (!friends.ContainsKey(args.Name))
                return;
            friendStatuses[args.Name] = args;
            if (HubShown)
                hubControl.ChangeFriendStatus(args);
        }

        #endregion

        #region Friend requests

        private void ShowAddFriendDialog()
        {
            if (addFriendDialog != null)
                CloseAddFriendDialog();
            addFriendDialog = new AddFriend();
            addFriendDialog.onCloseDialog += new AddFriend.CloseDialog(CloseAddFriendDialog);
            addFriendDialog.onAddFriend += new AddFriend.AddFriendClicked(OnAddFriend);
            ShowDialog(addFriendDialog);
        }

        private void OnAddFriend(string name)
        {
            name = name.Trim();
            string error = AddFriendError(name, characterName, friends.ContainsKey(name));
            if (error != null)
            {
                addFriendDialog.Reset();
                ShowMessage(AddFriendErrorText(error, name), FRIENDS_CAPTION);
            }
            else
            {
                CloseAddFriendDialog();
                RealmClient.AddFriendRequest(name);
            }
        }

        private void CloseAddFriendDialog()
        {
            CloseDialog(addFriendDialog);
            addFriendDialog = null;
        }

        /// <summary>
        /// The client's own refusal of a request (INVALID_NAME for nobody or yourself,
        /// ALREADY_FRIEND), or null when it may go to the realm.
        /// </summary>
        internal static string AddFriendError(string name, string myName, bool isFriend)
        {
            if (name.Length == 0 || string.Equals(name, myName, StringComparison.OrdinalIgnoreCase))
                return "INVALID_NAME";
            return isFriend ? ALREADY_FRIEND : null;
        }

        internal static string AddFriendErrorText(string errorCode, string name)
        {
            switch (errorCode)
            {
                case "PLAYER_OFFLINE":
                    return name + " is not online. A friend request can only be sent to a player who is online.";
                case "PLAYER_NOT_FOUND":
                    return "There is no player called " + name + ".";
                case "INVALID_NAME":
                    return "You can't add \"" + name + "\" as a friend.";
                case ALREADY_FRIEND:
                    return name + " is already your friend.";
                default:
                    return "The friend request to " + name + " failed (" + errorCode + ").";
            }
        }

        private void OnAddFriendSendConfirm(string error, string friendName)
        {
            ShowMessage(error == REPLY_OK ? "Your friend request was sent to " + friendName + "."
                : AddFriendErrorText(error, friendName), FRIENDS_CAPTION);
        }

        private void OnRequestToBeAddedAsFriend(string asker)
        {
            MessageDisplayControl2Buttons question = AskQuestion(asker + " would like to add you as a friend. Do you accept?", FRIENDS_CAPTION, false, 0);
            question.Data = asker;
            question.onReply += new MessageDisplayControl2Buttons.Reply(OnFriendRequestReply);
        }

        private void OnFriendRequestReply(MessageDisplayControl2Buttons sender, bool accept)
        {
            RealmClient.FriendJoinRequestReply((string)sender.Data, accept);
            if (accept)
                AddNewFriend((string)sender.Data);
        }

        private void OnReplyToFriendInvite(string buddyName, bool accept)
        {
            if (accept)
                AddNewFriend(buddyName);
            else
                ShowMessage(buddyName + " declined your friend request.", FRIENDS_CAPTION);
        }

        /// <summary>
        /// A friendship both agreed on: kept by the service and here, shown with the friend's face,
        /// and followed by the realm.
        /// </summary>
        private void AddNewFriend(string name)
        {
            webService.SaveNewFriend(token, name);
            if (friends.ContainsKey(name))
                return;
            byte[] face = webService.GetFaceImageByCharName(name);
            friends[name] = face == null ? "" : Convert.ToBase64String(face);
            if (HubShown)
                AddFriendRow(hubControl, name);
            RealmClient.AddToFriendsStatusNotification(name);
        }

        private void RemoveFromFriends(string name)
        {
            RealmClient.RemoveFriendRequest(name);
            webService.RemoveFriend(token, name);
            friends.Remove(name);
            friendStatuses.Remove(name);
            if (HubShown)
                hubControl.RemoveFriend(name);
        }

        #endregion

        #region Player menu

        /// <summary>
        /// The menu of a friend, a chatter or a room participant; location is in owner's
        /// coordinates. Nothing is shown for the player himself.
        /// </summary>
        internal void ShowPlayerMenu(Control owner, Point location, string playerName)
        {
            List<string> entries = PlayerMenuEntries(playerName, characterName, friends.ContainsKey(playerName), ignoredPlayers.Contains(playerName));
            if (entries.Count == 0)
                return;
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (string entry in entries)
                menu.Items.Add(entry);
            menu.Tag = playerName;
            menu.ItemClicked += new ToolStripItemClickedEventHandler(OnPlayerMenuItemClicked);
            menu.Closed += new ToolStripDropDownClosedEventHandler(OnPlayerMenuClosed);
            menu.Show(owner, location);
        }

        /// <summary>
        /// The choice may remove the owner (Remove friend): it runs after the menu closed.
        /// </summary>
        private void OnPlayerMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            BeginInvoke(new PlayerMenuChoice(OnPlayerMenuChoice), e.ClickedItem.Text, (string)((ContextMenuStrip)sender).Tag);
        }

        private void OnPlayerMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            BeginInvoke(new MethodInvoker(((ContextMenuStrip)sender).Dispose));
        }

        /// <summary>
        /// Whisper; Add friend or Remove friend as the player is a friend or not; Ignore or Stop
        /// ignoring. None for yourself.
        /// </summary>
        internal static List<string> PlayerMenuEntries(string playerName, string myName, bool isFriend, bool isIgnored)
        {
            List<string> entries = new List<string>();
            if (!string.Equals(playerName, myName, StringComparison.OrdinalIgnoreCase))
            {
                entries.Add(MENU_WHISPER);
                entries.Add(isFriend ? MENU_REMOVE_FRIEND : MENU_ADD_FRIEND);
                entries.Add(isIgnored ? MENU_STOP_IGNORING : MENU_IGNORE);
            }
            return entries;
        }

        private void OnPlayerMenuChoice(string choice, string playerName)
        {
            switch (choice)
            {
                case MENU_WHISPER:
                    ChatControl chat = FindChat(currentScreen);
                    if (chat != null)
                        chat.WhisperTo = playerName;
                    break;
                case MENU_ADD_FRIEND:
                    RealmClient.AddFriendRequest(playerName);
                    break;
                case MENU_REMOVE_FRIEND:
                    RemoveFromFriends(playerName);
                    break;
                default:
                    SetIgnored(playerName, choice == MENU_IGNORE);
                    break;
            }
        }

        /// <summary>The chat pane of the shown screen (hub or room).</summary>
        private static ChatControl FindChat(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                ChatControl chat = child as ChatControl ?? FindChat(child);
                if (chat != null)
                    return chat;
            }
            return null;
        }

        #endregion

        #region Ignore list

        /// <summary>
        /// The service's ignore list goes to the realm, which then drops those players' chat.
        /// Runs once the realm has registered the player.
        /// </summary>
        internal void ApplyIgnoreList()
        {
            string xml = webService.GetIgnoreList(token);
            ignoredPlayers.Clear();
            if (string.IsNullOrEmpty(xml))
                return;
            foreach (string name in Utils.GetIgnoreList(xml))
            {
                ignoredPlayers.Add(name);
                RealmClient.IgnorePlayer(name, true);
            }
        }

        private void SetIgnored(string playerName, bool ignore)
        {
            RealmClient.IgnorePlayer(playerName, ignore);
            if (ignore)
            {
                ignoredPlayers.Add(playerName);
                webService.AddToIgnoreList(token, playerName);
            }
            else
            {
                ignoredPlayers.Remove(playerName);
                webService.UpdateIgnoreList(token, IgnoreListXml(ignoredPlayers));
            }
        }

        /// <summary>
        /// The ignored players listed in a message dialog; Stop ignoring frees the chosen one as
        /// the player menu does, OK closes.
        /// </summary>
        private void ShowIgnoreDialog()
        {
            if (this.Controls.ContainsKey(IGNORE_DIALOG))
                return;
            ListBox list = new ListBox();
            list.Bounds = new Rectangle(10, 34, 340, 90);
            foreach (string name in ignoredPlayers)
                list.Items.Add(name);
            MessageDisplayControl1Button dialog = ShowMessage("", "Ignored players");
            dialog.Name = IGNORE_DIALOG;
            dialog.Data = list;
            dialog.Controls.Add(list);
            list.BringToFront();
            DialogLayout.AddButton(dialog, "btnStopIgnoring", MENU_STOP_IGNORING, 240).Click += new EventHandler(btnStopIgnoring_Click);
        }

        private void btnStopIgnoring_Click(object sender, EventArgs e)
        {
            ListBox list = (ListBox)((MessageDisplayControl1Button)((Control)sender).Parent).Data;
            if (list.SelectedItem == null)
                return;
            SetIgnored((string)list.SelectedItem, false);
            list.Items.Remove(list.SelectedItem);
        }

        /// <summary>&lt;IgnoreList&gt;&lt;Name value=".."/&gt;..&lt;/IgnoreList&gt;, as Utils.GetIgnoreList reads it.</summary>
        internal static string IgnoreListXml(IEnumerable<string> names)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("IgnoreList");
            doc.AppendChild(root);
            foreach (string name in names)
            {
                XmlElement node = doc.CreateElement("Name");
                node.SetAttribute("value", name);
                root.AppendChild(node);
            }
            return doc.OuterXml;
        }

        #endregion
    }
}
