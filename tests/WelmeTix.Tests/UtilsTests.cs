/*
 * Checks the static Utils readers against the data files beside the test binaries and against
 * TestEnvironment.UserData. The constructor loads that user data again before each test, so a test
 * changing it does not affect the next. The assertions pin exact ids, counts and orders from those
 * files, and the fallbacks of the converters for unknown input.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>The readers of the user data, Items.xml, Characters.xml and the ignore list, and the conversions.</summary>
    public class UtilsTests
    {
        public UtilsTests()
        {
            // Init sets the current directory to the test binaries, from which the data files are
            // read by relative path.
            TestEnvironment.Init();
            Utils.LoadDataUserXML(TestEnvironment.UserData);
        }

        [Fact]
        public void CreationItemsAreThoseOfTheTypeAndGenderMarkedForCreation()
        {
            List<StoreItemsMeta> hair = Utils.GetCharCreationItems(Const.CHAR_PARAMS.Hair, "female");

            // Only the hair items for creation and for the female gender come back, in file order:
            // 5 and 6.
            Assert.Equal(new[] { 5, 6 }, hair.Select(i => i.ItemId));
            Assert.All(hair, i => Assert.Equal("Hair", i.ItemType));
        }

        [Fact]
        public void DefaultItemsGiveOnePartOfEachType()
        {
            List<StoreItemsMeta> defaults = Utils.GeDefaultItems("male");

            Assert.Equal(new[] { "Hair", "Face", "Torso", "Legs", "Glider", "Background" }, defaults.Select(i => i.ItemType));
        }

        [Fact]
        public void StoreItemsCarryTheirPrerequisiteAchievements()
        {
            List<StoreItemsMeta> items = Utils.GetStoreItems("male");
            StoreItemsMeta comet = items.Single(i => i.ItemId == 36);

            Assert.Equal(24, items.Count);
            Assert.Equal("First Win", comet.Achievements[1]);
            // An item without prerequisites gets null rather than an empty collection.
            Assert.Null(items.Single(i => i.ItemId == 35).Achievements);
            Assert.Equal(50, Utils.GetItemById(3).Crystals);
        }

        [Fact]
        public void CharactersAreListedByTheirIndex()
        {
            List<CharacterMetaData> characters = Utils.GetCharacters();

            Assert.Equal("male", characters[0].Gender);
            Assert.Equal("female", characters[1].Gender);
            Assert.Equal(1, characters[1].ID);
        }

        [Fact]
        public void UserDataGivesFriendsInventoryAndNoAchievements()
        {
            Assert.Equal(new[] { "Ann", "Cid" }, Utils.GetCharFriends().Keys);
            Assert.Equal(new[] { 1, 9 }, Utils.GetInventoryItems());
            // The only achievement in UserData has the id noData, which is not a number and yields
            // an empty list.
            Assert.Empty(Utils.GetCharAchievements());
            Assert.Equal("1", Utils.GetCharInfo("hair"));

            // The user data loaded again (another sign-in) is read, look included.
            Utils.LoadDataUserXML(TestEnvironment.UserData.Replace("<Achievement id=\"noData\"/>", "<Achievement id=\"1\"/><Achievement id=\"4\"/>").Replace("hair=\"1\"", "hair=\"2\""));
            Assert.Equal(new[] { 1, 4 }, Utils.GetCharAchievements());
            Assert.Equal("2", Utils.GetCharInfo("hair"));
        }

        [Fact]
        public void BoughtItemsAreWornAndAddedToTheInventoryOnce()
        {
            // Item 3 is a hair, so buying it twice replaces hair 1 in CharInfo and appends 3 to
            // the inventory a single time.
            Utils.UpdateUserData(new List<int> { 3, 3 });

            Assert.Equal("3", Utils.GetCharInfoNode().Attributes["hair"].Value);
            Assert.Equal(new[] { 1, 9, 3 }, Utils.GetInventoryItems());
        }

        [Fact]
        public void CurrentPartsLeaveOutTheCharacter()
        {
            Dictionary<string, int> data = Utils.GetplayerDataDictionary(TestEnvironment.UserData);
            Dictionary<string, string> parts = Utils.GetCurrentParts(data);

            // The seven entries are the type and six parts; GetCurrentParts drops the character
            // and maps each part to its file, for example hair 1 to hair_male_1.mesh.
            Assert.Equal(7, data.Count);
            Assert.Equal(6, parts.Count);
            Assert.Equal("hair_male_1.mesh", parts["Hair"]);
            Assert.False(parts.ContainsKey("Character"));
        }

        [Fact]
        public void IgnoreListNamesAreRead()
        {
            Assert.Equal(new[] { "Ann", "Dan" }, Utils.GetIgnoreList("<IgnoreList><Name value=\"Ann\"/><Name value=\"Dan\"/></IgnoreList>"));
            // An empty IgnoreList element yields an empty list rather than null.
            Assert.Empty(Utils.GetIgnoreList("<IgnoreList/>"));
        }

        [Fact]
        public void GameTypesConvertBothWays()
        {
            Assert.Equal(2, Utils.ConvertToRealmGameType((int)Const.GAME_TYPES.CLASH));
            Assert.Equal(3, Utils.ConvertToRealmGameType((int)Const.GAME_TYPES.TEAM_CLASH));
            Assert.Equal(4, Utils.ConvertToRealmGameType((int)Const.GAME_TYPES.FLAG_RUN));
            Assert.Equal(Const.GAME_TYPES.FLAG_RUN, Utils.ConvertRoomTypeIntToGameDisplayMode(4));
            // Room type 9 is not one of the known values and falls back to CLASH.
            Assert.Equal(Const.GAME_TYPES.CLASH, Utils.ConvertRoomTypeIntToGameDisplayMode(9));
            Assert.Equal("Team Clash", Utils.TranslateRoomType(3));
        }

        [Fact]
        public void UnknownStatusesFallBackToOfflineAndFree()
        {
            Assert.Equal(Const.FRIENDS_STATUS.STATUS_IN_ROOM, Utils.ConvertToFriendStatus("STATUS_IN_ROOM"));
            // An unknown status string falls back to offline, and an unknown room status number,
            // 7, falls back to free.
            Assert.Equal(Const.FRIENDS_STATUS.STATUS_OFFLINE, Utils.ConvertToFriendStatus("AWAY"));
            Assert.Equal(Const.ROOM_STATUS.ROOM_STATUS_GAME_STARTED, Utils.ConvertToRoomStatus(2));
            Assert.Equal(Const.ROOM_STATUS.ROOM_STATUS_FREE, Utils.ConvertToRoomStatus(7));
        }
    }
}
