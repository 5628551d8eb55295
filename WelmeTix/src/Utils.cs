/*
 * Static helpers for the game's lobby screens. They hold the player's user-data XML document,
 * which LoadDataUserXML loads, and read or edit it: equipped parts, inventory, friends,
 * achievements and the character image. Items.xml and Characters.xml are loaded lazily from the
 * ini folder to describe store items and characters, and the item lookups turn the slot ids of the
 * user document into types and file paths. Other helpers translate realm room codes, game types
 * and room and friend statuses into enums and text, build WinForms buttons, labels and message
 * controls, play sounds through ChatClient, and walk the image folder. All state is static and
 * shared, so methods that read user data need LoadDataUserXML to have run first.
 */
#pragma warning disable 618,612
using System;
using System.Linq;
using System.Collections;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using ChatBridge;
using WelmeTix.Controls;
using System.Windows.Forms;
using System.Drawing;
using WelmeTix.EventArguments;

namespace WelmeTix
{
    internal static class Utils
    {
        /// <summary>
        /// The cached CharInfo node of the current user document. LoadDataUserXML clears it and
        /// CharacterInfoXmlNode refills it on demand.
        /// </summary>
        private static XmlNode charInfoNode = null;
        internal static int displayHeight = 0;
        internal static int displayLeft = 0;
        internal static int displayTop = 0;
        internal static int displayWidth = 0;
        /// <summary>
        /// The items catalog, loaded on first use by StorItemsXML and then kept. Null means it has
        /// not been loaded yet or the last load failed.
        /// </summary>
        private static XmlDocument storItemsXML = null;
        /// <summary>
        /// The player's user-data document, null until LoadDataUserXML runs. The methods that read
        /// or change CharInfo, inventory, friends, achievements or the image use it without a null
        /// check.
        /// </summary>
        private static XmlDocument userDataXml = null;
        private static string exePath;
        /// <summary>
        /// The characters catalog, with the same lazy loading and null meaning as the items
        /// catalog.
        /// </summary>
        private static XmlDocument characterTypesXML = null;

        /// <summary>
        /// The handle ChatClient.PlayMusic returned for the lobby track; -1 means no track is
        /// recorded as playing.
        /// </summary>
        static int backgroundSoundHandle = -1;

        #region Public Methods
        /// <summary>
        /// Applies bought item ids to the loaded user document in memory: each id is equipped in
        /// its slot and added to the inventory if it is new.
        /// </summary>
        internal static void UpdateUserData(List<int> buyItemsArray)
        {
            foreach (Int32 currentItem in buyItemsArray)
            {
                // GetItemById throws if the id is not in Items.xml, and the ids earlier in the
                // list stay applied.
                StoreItemsMeta metaData = Utils.GetItemById(currentItem);
                // Equips the item: the CharInfo attribute named by the lowercased item type takes
                // the id. For example, an item 42 of type Hair sets hair="42" and replaces the
                // earlier choice for that slot.
                userDataXml.SelectSingleNode("//UserData/CharInfo").Attributes[metaData.ItemType.ToLower()].Value = currentItem.ToString();
                // Only ids not already in the inventory get a new Item element, so buying an owned
                // item again just equips it again.
                if (userDataXml.SelectSingleNode("//UserData/Inventory/Item[@id='" + currentItem + "']") == null)
                {
                    XmlElement itemElement = userDataXml.CreateElement("Item");
                    XmlAttribute idAttribute = userDataXml.CreateAttribute("id");
                    idAttribute.Value = currentItem.ToString();
                    itemElement.Attributes.Append(idAttribute);
                    userDataXml.SelectSingleNode("//UserData/Inventory").AppendChild(itemElement);
                }
            }
        }

        /// <summary>
        /// Turns a ReadPlayerData dictionary into item type → file path, looking each slot's id up
        /// in Items.xml.
        /// </summary>
        internal static Dictionary<String, String> GetCurrentParts(Dictionary<string, Int32> charData)
        {
            Dictionary<String, String> currentParts = new Dictionary<string, string>();
            foreach (KeyValuePair<string, int> tempPair in charData)
            {
                // The Character entry holds a character type id, not a store item id, so it is
                // skipped.
                if (tempPair.Key != Const.CHAR_PARAMS.Character.ToString())
                {
                    StoreItemsMeta metaData = Utils.GetItemById(tempPair.Value);
                    // Add throws on a duplicate key, so two slot ids whose items share a type make
                    // the whole call fail.
                    currentParts.Add(metaData.ItemType, metaData.FilePath);
                }
            }
            return currentParts;
        }

        internal static List<CharacterMetaData> GetCharacters()
        {
            List<CharacterMetaData> charactersList = new List<CharacterMetaData>();

            // Reads every Character under the root; a missing id, gender or filePath attribute, or
            // a non-numeric id, throws.
            XmlNodeList nodes = CharacterTypesXML.SelectNodes("/Characters/Character");
            CharacterMetaData tempCharacter;
            foreach (XmlNode tempNode in nodes)
            {
                tempCharacter = new CharacterMetaData();
                tempCharacter.ID = Convert.ToInt32(tempNode.Attributes["id"].Value);
                tempCharacter.Gender = tempNode.Attributes["gender"].Value;
                tempCharacter.FilePath = tempNode.Attributes["filePath"].Value;

                charactersList.Add(tempCharacter);
            }

            return charactersList;
        }

        internal static List<StoreItemsMeta> GetCharCreationItems(Const.CHAR_PARAMS paramToChangeEnum, string gender)
        {
            List<StoreItemsMeta> charCreationItems = new List<StoreItemsMeta>();
            // Keeps items with isForCreation='True' whose type equals the enum's name and whose
            // gender matches or is 'both'. XPath compares these strings case-sensitively, so
            // 'true' or 'Both' would not match.
            XmlNodeList storeItemNodes = StorItemsXML.SelectNodes("/Items/Item[@isForCreation='True'][@type='" + paramToChangeEnum + "'][@gender='" + gender + "' or @gender='both']");
            foreach (XmlNode nodeItem in storeItemNodes)
            {
                StoreItemsMeta storeItem = new StoreItemsMeta();
                storeItem.ItemId = Convert.ToInt32(nodeItem.Attributes["id"].Value);
                storeItem.ItemName = nodeItem.Attributes["name"].Value;
                storeItem.ItemType = nodeItem.Attributes["type"].Value;
                storeItem.Crystals = Convert.ToInt32(nodeItem.Attributes["crystals"].Value);
                storeItem.Rank = nodeItem.Attributes["rank"].Value;
                storeItem.FilePath = nodeItem.Attributes["filePath"].Value;
                storeItem.MinorFilePath = nodeItem.Attributes["minorFilePath"].Value;
                charCreationItems.Add(storeItem);
            }
            return charCreationItems;
        }

        internal static List<StoreItemsMeta> GeDefaultItems(string gender)
        {
            List<StoreItemsMeta> defaultItems = new List<StoreItemsMeta>();

            // The same mapping as the creation items, filtered by isDefault='True' instead;
            // Achievements are not read here.
            XmlNodeList storeItemNodes = StorItemsXML.SelectNodes("/Items/Item[@isDefault='True'][@gender='" + gender + "' or @gender='both']");

            foreach (XmlNode nodeItem in storeItemNodes)
            {
                StoreItemsMeta storeItem = new StoreItemsMeta();
                storeItem.ItemId = Convert.ToInt32(nodeItem.Attributes["id"].Value);
                storeItem.ItemName = nodeItem.Attributes["name"].Value;
                storeItem.ItemType = nodeItem.Attributes["type"].Value;
                storeItem.Crystals = Convert.ToInt32(nodeItem.Attributes["crystals"].Value);
                storeItem.Rank = nodeItem.Attributes["rank"].Value;
                storeItem.FilePath = nodeItem.Attributes["filePath"].Value;
                storeItem.MinorFilePath = nodeItem.Attributes["minorFilePath"].Value;

                defaultItems.Add(storeItem);
            }

            return defaultItems;
        }

        internal static StoreItemsMeta GetItemById(Int32 itemId)
        {
            StoreItemsMeta storeItem = new StoreItemsMeta();
            // A missing id leaves nodeItem null, so the first attribute read throws instead of
            // returning an empty item; Achievements are not read here.
            XmlNode nodeItem = StorItemsXML.SelectSingleNode("/Items/Item[@id='" + itemId + "']");

            storeItem.ItemId = Convert.ToInt32(nodeItem.Attributes["id"].Value);
            storeItem.ItemName = nodeItem.Attributes["name"].Value;
            storeItem.ItemType = nodeItem.Attributes["type"].Value;
            storeItem.Crystals = Convert.ToInt32(nodeItem.Attributes["crystals"].Value);
            storeItem.Rank = nodeItem.Attributes["rank"].Value;
            storeItem.FilePath = nodeItem.Attributes["filePath"].Value;
            storeItem.MinorFilePath = nodeItem.Attributes["minorFilePath"].Value;

            return storeItem;
        }

        internal static List<StoreItemsMeta> GetStoreItems(string gender)
        {
            List<StoreItemsMeta> storeItems = new List<StoreItemsMeta>();
            // Unlike the other item readers, this ignores isForCreation and isDefault and returns
            // the whole catalog for the gender, in document order.
            XmlNodeList storeItemNodes = StorItemsXML.SelectNodes("/Items/Item[@gender='" + gender + "' or @gender='both']");
            foreach (XmlNode nodeItem in storeItemNodes)
            {
                StoreItemsMeta storeItem = new StoreItemsMeta();
                storeItem.ItemId = Convert.ToInt32(nodeItem.Attributes["id"].Value);
                storeItem.ItemName = nodeItem.Attributes["name"].Value;
                storeItem.ItemType = nodeItem.Attributes["type"].Value;
                storeItem.Crystals = Convert.ToInt32(nodeItem.Attributes["crystals"].Value);
                storeItem.Rank = nodeItem.Attributes["rank"].Value;
                storeItem.FilePath = nodeItem.Attributes["filePath"].Value;
                storeItem.MinorFilePath = nodeItem.Attributes["minorFilePath"].Value;

                XmlNodeList achievementsNodes = nodeItem.SelectNodes("Achievements/Achievement");
                // Achievements is set only when the item lists at least one; otherwise the
                // property keeps whatever StoreItemsMeta gives it by default.
                if (achievementsNodes.Count > 0)
                {
                    Dictionary<Int32, String> storeItemAchievemtns = new Dictionary<Int32, String>(achievementsNodes.Count);
                    foreach (XmlNode tempAchievement in achievementsNodes)
                    {
                        // A repeated achievement id within one item makes Add throw.
                        storeItemAchievemtns.Add(Convert.ToInt32(tempAchievement.Attributes["id"].Value), tempAchievement.Attributes["name"].Value);
                    }
                    storeItem.Achievements = storeItemAchievemtns;
                }

                storeItems.Add(storeItem);
            }

            return storeItems;
        }

        /// <summary>
        /// Replaces the user document; charInfoNode is found again in the new one on its next read.
        /// </summary>
        internal static void LoadDataUserXML(string userData)
        {
            userDataXml = new XmlDocument();
            userDataXml.LoadXml(userData);
            charInfoNode = null;
        }

        /// <summary>
        /// Realm room codes 2 to 4 become display names; any other code gives an empty string, not
        /// an error.
        /// </summary>
        internal static string TranslateRoomType(int roomType)
        {
            switch (roomType)
            {
                case 2:
                    return "Clash";
                case 3:
                    return "Team Clash";
                case 4:
                    return "Crystal Run";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Unknown codes fall back to CLASH, so a code of 1 or 5 is shown as a plain clash.
        /// </summary>
        internal static Const.GAME_TYPES ConvertRoomTypeIntToGameDisplayMode(int roomType)
        {
            switch (roomType)
            {
                case 2:
                    return Const.GAME_TYPES.CLASH;
                case 3:
                    return Const.GAME_TYPES.TEAM_CLASH;
                case 4:
                    // Code 4, which TranslateRoomType names Crystal Run, maps to FLAG_RUN.
                    return Const.GAME_TYPES.FLAG_RUN;
                default:
                    return Const.GAME_TYPES.CLASH;
            }
        }

        /// <summary>
        /// The reverse of ConvertRoomTypeIntToGameDisplayMode: for example,
        /// (int)GAME_TYPES.TEAM_CLASH becomes 3, which that method turns back into TEAM_CLASH.
        /// </summary>
        internal static int ConvertToRealmGameType(int gameType)
        {
            switch (gameType)
            {
                case (int)Const.GAME_TYPES.CLASH:
                    gameType = 2;
                    break;
                case (int)Const.GAME_TYPES.TEAM_CLASH:
                    gameType = 3;
                    break;
                case (int)Const.GAME_TYPES.FLAG_RUN:
                    gameType = 4;
                    break;
                // A value that is none of the three game types is returned unchanged.
                default:
                    break;
            }
            return gameType;
        }

        internal static XmlNode GetCharInfoNode()
        {
            // Takes the first CharInfo anywhere in the user document, or null when there is none.
            return (userDataXml.SelectSingleNode("//CharInfo"));
        }

        
        /// <summary>
        /// Parses an XML string passed in, not the user document. The relative path selects the
        /// Name children of a root IgnoreList element, so any other root gives an empty list, and
        /// each Name must carry a value attribute.
        /// </summary>
        internal static List<string> GetIgnoreList(string ignoreListXml)
        {
            List<String> ignoreList = new List<string>();

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ignoreListXml);

            XmlNodeList ignoreListNodes = doc.SelectNodes("IgnoreList/Name");

            foreach (XmlNode tempIgnore in ignoreListNodes)
            {
                ignoreList.Add(tempIgnore.Attributes["value"].Value);
            }

            return ignoreList;
        }

        internal static Const.FRIENDS_STATUS ConvertToFriendStatus(string friendStatus)
        {
            // Matching is exact and case-sensitive; any other string, null included, counts as
            // offline.
            switch (friendStatus)
            {
                case "STATUS_ONLINE":
                    return Const.FRIENDS_STATUS.STATUS_ONLINE;
                case "STATUS_OFFLINE":
                    return Const.FRIENDS_STATUS.STATUS_OFFLINE;
                case "STATUS_BUSY":
                    return Const.FRIENDS_STATUS.STATUS_BUSY;
                case "STATUS_IN_ROOM":
                    return Const.FRIENDS_STATUS.STATUS_IN_ROOM;
                default:
                    return Const.FRIENDS_STATUS.STATUS_OFFLINE;
            }
        }

        internal static Dictionary<String, String> GetCharFriends()
        {
            // Maps friend name to image file; a name listed twice makes Add throw.
            Dictionary<String, String> friendsList = new Dictionary<String, String>();
            XmlNodeList charFriends = userDataXml.SelectNodes("//UserData/Friends/Friend");
            String friendName, fileName;

            foreach (XmlNode tempFriend in charFriends)
            {
                friendName = tempFriend.Attributes["name"].Value;
                fileName = tempFriend.Attributes["image"].Value;

                friendsList.Add(friendName, fileName);
            }
            return friendsList;
        }

        internal static Const.ROOM_STATUS ConvertToRoomStatus(byte status)
        {
            // Byte codes 0, 1 and 2 map in that order; any other byte is treated as a free room.
            switch (status)
            { 
                case 0: return Const.ROOM_STATUS.ROOM_STATUS_FREE;
                case 1: return Const.ROOM_STATUS.ROOM_STATUS_WAITING_FOR_START_GAME;
                case 2: return Const.ROOM_STATUS.ROOM_STATUS_GAME_STARTED;
                default: return Const.ROOM_STATUS.ROOM_STATUS_FREE;
            }
        }

        public static string TranslateRoomStatus(Const.ROOM_STATUS status)
        {
            // FREE and WAITING_FOR_START_GAME share one text, so only a started match reads
            // differently.
            switch (status)
            { 
                case Const.ROOM_STATUS.ROOM_STATUS_FREE: return "Waiting to start...";
                case Const.ROOM_STATUS.ROOM_STATUS_WAITING_FOR_START_GAME: return "Waiting to start...";
                case Const.ROOM_STATUS.ROOM_STATUS_GAME_STARTED: return "Match in progress";
                default: return "Waiting to start...";
            }
        }

        internal static MessageDisplayControl1Button DisplayMessageDialog(string message, string caption)
        {
            return new MessageDisplayControl1Button(message, caption);
        }

        /// <summary>
        /// useTimer and timeoutMs are handed to the two-button control unchanged, and that control
        /// decides what the timeout does.
        /// </summary>
        internal static MessageDisplayControl2Buttons DisplayMessageDialog(string message, string caption, bool useTimer, int timeoutMs)
        {
            return new MessageDisplayControl2Buttons(message, caption, useTimer, timeoutMs);
        }

        /// <summary>
        /// Each half is computed with its own integer division. For example, a parent of 800x600
        /// and a control of 301x200 give (400-150, 300-100) = (250, 200), and a control larger than
        /// its parent gets negative coordinates.
        /// </summary>
        internal static Point GetDialogsCenterLocation(int parentWidth, int ParentHeight, int ControlWidth, int ControlHeight)
        {
            int left;
            int top;
            left = parentWidth / 2 - ControlWidth / 2;
            top = ParentHeight / 2 - ControlHeight / 2;
            return new Point(left, top);
        }

        /// <summary>
        /// The blue flat button of the nav bar, the dialogs, the room screen, the rooms list, the chat and the friends box.
        /// </summary>
        internal static Button NewFlatButton(string name, string text, int x, int y, int width, int height)
        {
            // Starts from the borderless flat button, then adds the colour, the bold font and the
            // text.
            Button button = NewImageButton(name, x, y, width, height);
            button.BackColor = Color.FromArgb(56, 115, 185);
            button.Font = new Font("Arial", 9.75f, FontStyle.Bold);
            button.ForeColor = Color.White;
            button.Text = text;
            // Without this, the visual-style background would be drawn in place of BackColor.
            button.UseVisualStyleBackColor = false;
            return button;
        }

        /// <summary>
        /// A flat button without a border, drawn by the background image its control gives it.
        /// </summary>
        internal static Button NewImageButton(string name, int x, int y, int width, int height)
        {
            Button button = new Button();
            // BorderSize only takes effect with FlatStyle.Flat, which the next line sets.
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.Name = name;
            button.SetBounds(x, y, width, height);
            return button;
        }

        /// <summary>
        /// A transparent Arial label that ends in an ellipsis when its text is too long.
        /// </summary>
        internal static Label NewLabel(string name, int x, int y, int width, int height, float fontSize, FontStyle style, Color color)
        {
            Label label = new Label();
            // The ellipsis only changes what is drawn; Text keeps the full string.
            label.AutoEllipsis = true;
            label.BackColor = Color.Transparent;
            label.Font = new Font("Arial", fontSize, style);
            label.ForeColor = color;
            label.Name = name;
            label.SetBounds(x, y, width, height);
            return label;
        }

        internal static Image GetImage(string libName, string imageName)
        {
            // Hands the library and image name to the shared TalsaTo lookup and returns its result
            // as is.
            return TalsaTo.Utils.GetImage(libName, imageName);
        }

        internal static void PlayBackgroundSound()
        {
            // The handle is kept so that StopBackgroundSound can stop this track.
            backgroundSoundHandle = ChatBridge.ChatClient.PlayMusic("WelmeTix_screens_1");
        }

        internal static void StopBackgroundSound()
        {
            // -1 means there is nothing to stop; resetting to -1 afterwards makes a second call do
            // nothing.
            if (backgroundSoundHandle != -1)
            {
                ChatClient.StopMusic(backgroundSoundHandle);
            }
            backgroundSoundHandle = -1;
        }

        internal static void PlaySound(TalsaTo.SharedConst.SOUNDS sound)
        {
            // Enum values without a case below leave this empty, and then nothing is played.
            string soundFile = "";

            switch (sound)
            {
                case TalsaTo.SharedConst.SOUNDS.BTN_CLICK:
                    soundFile = "screens_button_click";
                    break;
                case TalsaTo.SharedConst.SOUNDS.GAME_MODE_CHANGE:
                    soundFile = "screens_toggle";
                    break;
                case TalsaTo.SharedConst.SOUNDS.ALERT_TYPE1:
                    soundFile = "screens_alert1";
                    break;
                case TalsaTo.SharedConst.SOUNDS.ALERT_TYPE2:
                    soundFile = "screens_alert2";
                    break;
                case TalsaTo.SharedConst.SOUNDS.ALERT_TYPE3:
                    soundFile = "screens_alert3";
                    break;
                case TalsaTo.SharedConst.SOUNDS.GAME_START:
                    soundFile = "screens_session_started";
                    break;
                // This track goes through PlayFXSound, not PlayMusic, so no handle is stored and
                // StopBackgroundSound does not stop it.
                case TalsaTo.SharedConst.SOUNDS.BACKGROUND_SOUND:
                    soundFile = "WelmeTix_screens_1";
                    break;
            }

            if (soundFile != "")
            {
                ChatClient.PlayFXSound(soundFile);
            }
        }

        internal static Dictionary<String, Int32> GetplayerDataDictionary(String userdata)
        {
            // Works on its own parsed copy of the string, so neither the loaded user document nor
            // the cached node is touched; a string without CharInfo throws.
            XmlDataDocument doc = new XmlDataDocument();
            doc.LoadXml(userdata);
            return ReadPlayerData(doc.SelectSingleNode("//CharInfo"));
        }

        internal static Dictionary<String, Int32> GetplayerDataDictionary()
        {
            // Reads from the cached CharInfo node of the loaded user document.
            return ReadPlayerData(CharacterInfoXmlNode);
        }

        /// <summary>
        /// Builds seven entries keyed by CHAR_PARAMS names. The Character key reads the 'type'
        /// attribute and the others read the lowercase slot name. A null node or a missing
        /// attribute throws NullReferenceException, and a non-numeric value throws FormatException.
        /// </summary>
        internal static Dictionary<String, Int32> ReadPlayerData(XmlNode userDataNode)
        {
            Dictionary<String, Int32> playerData = new Dictionary<string, int>();
            playerData.Add(Const.CHAR_PARAMS.Character.ToString(), Convert.ToInt32(userDataNode.Attributes["type"].Value));
            playerData.Add(Const.CHAR_PARAMS.Hair.ToString(), Convert.ToInt32(userDataNode.Attributes["hair"].Value));
            playerData.Add(Const.CHAR_PARAMS.Face.ToString(), Convert.ToInt32(userDataNode.Attributes["face"].Value));
            playerData.Add(Const.CHAR_PARAMS.Torso.ToString(), Convert.ToInt32(userDataNode.Attributes["torso"].Value));
            playerData.Add(Const.CHAR_PARAMS.Legs.ToString(), Convert.ToInt32(userDataNode.Attributes["legs"].Value));
            playerData.Add(Const.CHAR_PARAMS.Glider.ToString(), Convert.ToInt32(userDataNode.Attributes["glider"].Value));
            playerData.Add(Const.CHAR_PARAMS.Background.ToString(), Convert.ToInt32(userDataNode.Attributes["background"].Value));
            return playerData;
        }

        internal static ArrayList ConvertPlayerDataToArryList()
        {
            // The positional form of the cached CharInfo node of the loaded document.
            return ReadPlayerDataAsArray(CharacterInfoXmlNode);
        }

        internal static List<Int32> GetCharAchievements()
        {
            List<Int32> achievementsList = new List<int>();
            XmlNodeList achievemntsNodes = userDataXml.SelectNodes("//UserData/Achievements/Achievement");

            // A single Achievement whose id is 'noData' stands for none and gives an empty list;
            // any other id must be numeric.
            if (!(achievemntsNodes.Count == 1 && achievemntsNodes[0].Attributes["id"].Value == "noData"))
            {
                foreach (XmlNode tempnode in achievemntsNodes)
                {
                    achievementsList.Add(Convert.ToInt32(tempnode.Attributes["id"].Value));

                }
            }
            return achievementsList;
        }

        internal static ArrayList ConvertPlayerDataToArryList(String userdata)
        {
            // The string-input twin of the parameterless overload, like
            // GetplayerDataDictionary(string).
            XmlDataDocument doc = new XmlDataDocument();
            doc.LoadXml(userdata);
            return ReadPlayerDataAsArray(doc.SelectSingleNode("//CharInfo"));
        }

        internal static String GetCharInfo(String attributeName)
        {
            // A missing attribute throws, and the name must match the XML's case, for example
            // 'hair' and not 'Hair'.
            return CharacterInfoXmlNode.Attributes[attributeName].Value;
        }

        internal static String GetCharacterImage()
        {
            // Throws when there is no CharImage element; otherwise returns its text as stored.
            return (userDataXml.SelectSingleNode("//UserData/CharImage").InnerText);
        }

        internal static List<Int32> GetInventoryItems()
        {
            List<Int32> purchasedItems = new List<Int32>();
            XmlNode inventoryNodes = userDataXml.SelectSingleNode("//UserData/Inventory");

            // Each child of Inventory is read as an item with a numeric id attribute, in document
            // order, so purchases appended by UpdateUserData come last.
            foreach (XmlNode tempItem in inventoryNodes.ChildNodes)
            {
                purchasedItems.Add(Convert.ToInt32(tempItem.Attributes["id"].Value));
            }
            return purchasedItems;
        }

        #endregion
        #region Private Methods

        internal static bool IsFullScrren
        {
            get
            {
                // The ini file is read on every access, with nothing cached, from a path relative
                // to the current working directory.
                string res = TalsaTo.Utils.IniReadValue("Graphics", "WindowMode", "../Data/Settings.ini");
                // Only WindowMode=0 counts as full screen; any other value means windowed.
                return res == "0";
            }
        }

        internal static string ExePath
        {
            get
            {
                // Fetched from TalsaTo once and then reused.
                if (exePath == null)
                {
                    exePath = TalsaTo.Utils.ExePath;
                }

                return exePath;
            }
        }

        /// <summary>
        /// Cached after the first read of each user document that LoadDataUserXML loads.
        /// </summary>
        private static XmlNode CharacterInfoXmlNode
        {
            get
            {
                if (charInfoNode == null)
                {
                    charInfoNode = GetCharInfoNode();
                }

                return charInfoNode;
            }
        }

        /// <summary>
        /// A load failure leaves the field null, so the next access tries again, and is thrown on
        /// to the caller.
        /// </summary>
        private static XmlDocument CharacterTypesXML
        {
            get
            {
                if (characterTypesXML == null)
                {
                    try
                    {
                        // The ini path is joined by plain concatenation, so it must end with a
                        // path separator.
                        string filePath = TalsaTo.Utils.GetIniPath() + "Characters.xml";
                        characterTypesXML = new XmlDocument();
                        characterTypesXML.Load(filePath);
                    }
                    catch (Exception exp)
                    {
                        characterTypesXML = null;
                        throw;
                    }
                }

                return characterTypesXML;
            }
        }

        /// <summary>
        /// Same retry-on-failure caching as the character file; the load failure reaches the item
        /// lookup.
        /// </summary>
        private static XmlDocument StorItemsXML
        {
            get
            {
                if (storItemsXML == null)
                {
                    try
                    {
                        // Loaded from the same folder as Characters.xml.
                        string filePath = TalsaTo.Utils.GetIniPath() + "Items.xml";
                        storItemsXML = new XmlDocument();
                        storItemsXML.Load(filePath);                           
                    }
                    catch(Exception exp)
                    {
                        storItemsXML = null;
                        throw;
                    }
                }
                return storItemsXML;            
            }
        }

        private static ArrayList ReadPlayerDataAsArray(XmlNode userDataNode)
        {
            // The capacity of 7 matches the seven values. Their order (type, hair, face, torso,
            // legs, glider, background) is the only key a reader has.
            ArrayList playerData = new ArrayList(7);
            playerData.Add(Convert.ToInt32(userDataNode.Attributes["type"].Value));
            playerData.Add(Convert.ToInt32(userDataNode.Attributes["hair"].Value));
            playerData.Add(Convert.ToInt32(userDataNode.Attributes["face"].Value));
            playerData.Add(Convert.ToInt32(userDataNode.Attributes["torso"].Value));
            playerData.Add(Convert.ToInt32(userDataNode.Attributes["legs"].Value));
            playerData.Add(Convert.ToInt32(userDataNode.Attributes["glider"].Value));
            playerData.Add(Convert.ToInt32(userDataNode.Attributes["background"].Value));
            return playerData;
        }

        /// <summary>
        /// Preload all images
        /// </summary>
        public static void PreLoadImages()
        {
            // Starts the walk at the images folder under ExePath.
            ProcessDir(ExePath + "\\images");
        }

        private static void ProcessDir(string filesPath)
        {
            string[] subFolders = Directory.GetDirectories(filesPath);//get all the subfolder
            foreach (string subFolder in subFolders)
            {
                // Skips reparse points, and also any path containing '.svn' anywhere, because
                // IndexOf searches the full path string and not only the folder name.
                if ((File.GetAttributes(subFolder) & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint
                    && subFolder.IndexOf(".svn") == -1) //get ride of busy symbolic links that cause infinity loop
                {
                    ProcessDir(subFolder);//for each subfolder call the method again until no sub folder was found
                }
            }
            //now we get out of the recursive func and start with sub folder
            DirectoryInfo dirInfoSubFodler = new DirectoryInfo(filesPath);
            // Only this folder's .png files are handled here, after all of its subfolders.
            FileInfo[] png = dirInfoSubFodler.GetFiles("*.png");
            foreach (FileInfo pngFile in png)
            {
                // The library name is the folder's own name, not its path: images\a\b.png is
                // requested as ('a', 'b.png'), files directly in the root go under 'images', and
                // two folders with the same name share a library name. The returned image is not
                // kept here.
                Utils.GetImage(dirInfoSubFodler.Name, pngFile.Name);
            }
        }
        #endregion
    }
}
#pragma warning restore 618
