/*
 * Drives the registration and character creation screens directly, without a host form, by raising
 * button clicks through TestEnvironment.Click and listening on the screens' events. Registration
 * is checked through its refusal count and the arguments of its save event. Each character
 * creation test starts from a fresh screen. It compares what StepPart, StepCharacter and Randomize
 * chose against the Utils item and character lists, the chat bridge's preview dictionary, and the
 * CharInfo XML sent on save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ChatBridge;
using WelmeTix.Controls;
using WelmeTix.Interfaces;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>
    /// Registering a new user and creating the character: the registration screen's refusals and
    /// the character creation screen's stepping, randomizing, preview, CharInfo XML and save.
    /// </summary>
    public class SignInTests
    {
        #region Registration

        /// <summary>
        /// Save refuses the form while any field is empty (the gender unchosen, the birth year not
        /// a number) and sends the filled one.
        /// </summary>
        [Fact]
        public void RegistrationSaveRefusesEachEmptyFieldAndSendsAFilledForm()
        {
            // The constructor's user name and password fill txtUserName and txtPassword; the later
            // assertions on saved.UserName and saved.Password depend on that.
            using (RegistrationControl screen = new RegistrationControl("newbie", "secret"))
            {
                int refused = 0;
                IOnSaveNewUserArgs saved = null;
                screen.onInputRefused += delegate(string message) { refused++; };
                screen.onSaveNewUserRequest += delegate(RegistrationControl sender, IOnSaveNewUserArgs args) { saved = args; };
                screen.txtVerification.Text = "XK4P";
                screen.txtBirthYear.Text = "1990";
                // This first click comes before any gender is chosen, so it is refusal one; the
                // loop below adds four more, one per emptied field, making the expected 5.
                TestEnvironment.Click(screen.btnSave);
                screen.rbFemale.Checked = true;
                foreach (Control field in new Control[] { screen.txtUserName, screen.txtPassword, screen.txtVerification, screen.txtBirthYear })
                {
                    string text = field.Text;
                    field.Text = "";
                    TestEnvironment.Click(screen.btnSave);
                    field.Text = text;
                }
                Assert.Equal(5, refused);
                Assert.Null(saved);

                // With every field filled and the gender chosen, the save event fires with the
                // birth year parsed from the text "1990" to the number 1990.
                TestEnvironment.Click(screen.btnSave);
                Assert.Equal("newbie", saved.UserName);
                Assert.Equal("secret", saved.Password);
                Assert.Equal("XK4P", saved.VerificationText);
                Assert.Equal(RegistrationControl.FEMALE, saved.Gender);
                Assert.Equal(1990, saved.BirthYear);
            }
        }

        #endregion

        #region Character creation

        /// <summary>
        /// The tests call InitCharacterCreation before anything else and then expect the first
        /// entry of Utils.GetCharacters to be the chosen character.
        /// </summary>
        private static CharacterCreationControl NewCreation()
        {
            CharacterCreationControl screen = new CharacterCreationControl();
            screen.InitCharacterCreation();
            return screen;
        }

        /// <summary>
        /// Checks that each part's chosen item is among the creation items of the screen's current
        /// gender, so a gender change or a randomize cannot leave an item of the other gender in
        /// place.
        /// </summary>
        private static void AssertPartsFitGender(CharacterCreationControl screen)
        {
            foreach (Const.CHAR_PARAMS part in CharacterCreationControl.Parts)
            {
                List<int> allowed = Utils.GetCharCreationItems(part, screen.Gender).Select(i => i.ItemId).ToList();
                Assert.Contains(screen.GetItem(part).ItemId, allowed);
            }
        }

        [Fact]
        public void CreationStepsEachPartThroughItsItemsAndCycles()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
                foreach (Const.CHAR_PARAMS part in CharacterCreationControl.Parts)
                {
                    List<int> items = Utils.GetCharCreationItems(part, screen.Gender).Select(i => i.ItemId).ToList();
                    Assert.NotEmpty(items);
                    List<int> seen = new List<int>();
                    // Stepping a part as many times as it has items must visit them in list order
                    // and wrap; for items [a, b, c] the reads give a, b, c and the part ends on a
                    // again.
                    for (int i = 0; i < items.Count; i++)
                    {
                        seen.Add(screen.GetItem(part).ItemId);
                        screen.StepPart(part);
                    }
                    Assert.Equal(items, seen);
                    Assert.Equal(items[0], screen.GetItem(part).ItemId);
                }
            }
        }

        [Fact]
        public void CreationCharacterStepChangesGenderAndRepicksParts()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
                List<CharacterMetaData> characters = Utils.GetCharacters();
                Assert.Equal(characters[0].Gender, screen.Gender);
                screen.StepCharacter();
                Assert.Equal(characters[1].Gender, screen.Gender);
                // This holds only because the first two entries of the character list differ in
                // gender.
                Assert.NotEqual(characters[0].Gender, screen.Gender);
                AssertPartsFitGender(screen);
                // Count minus one further steps bring the character back to the first entry,
                // proving StepCharacter wraps around.
                for (int i = 1; i < characters.Count; i++)
                    screen.StepCharacter();
                Assert.Equal(characters[0].Gender, screen.Gender);
            }
        }

        [Fact]
        public void CreationRandomizeStaysWithinTheGenderItems()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
                // Round 0 randomizes the first character and round 1 the second, after
                // StepCharacter, thirty times each, to catch a random pick drawn from the wrong
                // gender's items.
                for (int round = 0; round < 2; round++)
                {
                    for (int i = 0; i < 30; i++)
                    {
                        screen.Randomize();
                        AssertPartsFitGender(screen);
                    }
                    screen.StepCharacter();
                }
            }
        }

        [Fact]
        public void CreationPreviewShowsTheCharacterAndEachChosenPart()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
                screen.StepPart(Const.CHAR_PARAMS.Hair);
                screen.Randomize();
                // The preview lives in the private static chatClient field of RealmClient, read by
                // reflection; CharacterViews maps the view id to a dictionary of slot name to file
                // path.
                ChatClient bridge = (ChatClient)typeof(RealmClient).GetField("chatClient", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Dictionary<string, string> view = bridge.CharacterViews[screen.ViewId];
                Assert.Equal(Utils.GetCharacters()[0].FilePath, view["Character"]);
                // Each part's slot is keyed by the item's ItemType, and the values must follow the
                // last Randomize rather than the earlier StepPart.
                foreach (Const.CHAR_PARAMS part in CharacterCreationControl.Parts)
                    Assert.Equal(screen.GetItem(part).FilePath, view[screen.GetItem(part).ItemType]);
            }
        }

        [Fact]
        public void CreationCharInfoXmlNamesTheCharacterAndItemIds()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
                screen.StepCharacter();
                screen.Randomize();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(screen.CharInfoXml);
                XmlElement info = doc.DocumentElement;
                Assert.Equal("CharInfo", info.Name);
                Assert.Equal(Utils.GetCharacters()[1].ID.ToString(), info.GetAttribute("type"));
                foreach (Const.CHAR_PARAMS part in CharacterCreationControl.Parts)
                    Assert.Equal(screen.GetItem(part).ItemId.ToString(), info.GetAttribute(part.ToString().ToLower()));
                // Seven is the type attribute plus one attribute per part, so no other attribute
                // may appear.
                Assert.Equal(7, info.Attributes.Count);
                // The client reads it back the way it reads the user data.
                Assert.Equal(7, Utils.ReadPlayerData(info).Count);
            }
        }

        [Fact]
        public void CreationSaveSendsOnlyAValidNameWithTheLook()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
                string refused = null, savedName = null, savedXml = null;
                screen.onInputRefused += delegate(string message) { refused = message; };
                screen.onSaveCharacterRequest += delegate(CharacterCreationControl sender, string name, string xml) { savedName = name; savedXml = xml; };
                screen.txtName.Text = "x";
                // A one-letter name is refused: the refusal message is set and no save event
                // fires.
                TestEnvironment.Click(screen.btnSave);
                Assert.NotNull(refused);
                Assert.Null(savedName);
                screen.txtName.Text = " Hero_1 ";
                TestEnvironment.Click(screen.btnSave);
                // The name is sent trimmed of its surrounding spaces, and the XML sent is the same
                // as the screen's CharInfoXml.
                Assert.Equal("Hero_1", savedName);
                Assert.Equal(screen.CharInfoXml, savedXml);
            }
        }

        #endregion
    }
}
