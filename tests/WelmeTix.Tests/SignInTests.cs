using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ChatBridge;
using WelmeTix.Controls;
using WelmeTix.EventArguments;
using WelmeTix.Interfaces;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>
    /// Jobs 3 and 4: the registration screen's refusals and the character creation screen's
    /// stepping, randomizing, CharInfo XML and name check.
    /// </summary>
    public class SignInTests
    {
        #region Registration (job 3)

        private static OnSaveNewUserArgs FilledArgs()
        {
            OnSaveNewUserArgs args = new OnSaveNewUserArgs();
            args.UserName = "newbie";
            args.Password = "secret";
            args.VerificationText = "XK4P";
            args.Gender = RegistrationControl.FEMALE;
            args.BirthYear = 1990;
            return args;
        }

        [Fact]
        public void Registration_accepts_filled_fields_and_names_each_missing_one()
        {
            Assert.Equal("", RegistrationControl.CheckFields(FilledArgs()));
            List<Action<OnSaveNewUserArgs>> blanks = new List<Action<OnSaveNewUserArgs>> {
                a => a.UserName = "", a => a.Password = "", a => a.VerificationText = "",
                a => a.Gender = -1, a => a.BirthYear = 0 };
            foreach (Action<OnSaveNewUserArgs> blank in blanks)
            {
                OnSaveNewUserArgs args = FilledArgs();
                blank(args);
                Assert.NotEqual("", RegistrationControl.CheckFields(args));
            }
        }

        [Fact]
        public void Registration_save_refuses_an_empty_field_and_sends_a_filled_form()
        {
            using (RegistrationControl screen = new RegistrationControl("newbie", "secret"))
            {
                string refused = null;
                IOnSaveNewUserArgs saved = null;
                screen.onInputRefused += delegate(string message) { refused = message; };
                screen.onSaveNewUserRequest += delegate(RegistrationControl sender, IOnSaveNewUserArgs args) { saved = args; };

                ClickSave(screen);
                Assert.NotNull(refused);
                Assert.Null(saved);

                screen.txtVerification.Text = "XK4P";
                screen.rbFemale.Checked = true;
                screen.txtBirthYear.Text = "1990";
                ClickSave(screen);
                Assert.NotNull(saved);
                Assert.Equal("newbie", saved.UserName);
                Assert.Equal("secret", saved.Password);
                Assert.Equal("XK4P", saved.VerificationText);
                Assert.Equal(RegistrationControl.FEMALE, saved.Gender);
                Assert.Equal(1990, saved.BirthYear);
            }
        }

        [Fact]
        public void Registration_new_image_clears_the_typed_text()
        {
            using (RegistrationControl screen = new RegistrationControl("newbie", "secret"))
            {
                screen.txtVerification.Text = "WRONG";
                screen.VerificationImage = new System.Drawing.Bitmap(10, 10);
                Assert.Equal("", screen.txtVerification.Text);
            }
        }

        private static void ClickSave(Control screen)
        {
            screen.GetType().GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(screen, new object[] { screen, System.EventArgs.Empty });
        }

        #endregion

        #region Character creation (job 4)

        private static CharacterCreationControl NewCreation()
        {
            CharacterCreationControl screen = new CharacterCreationControl();
            screen.InitCharacterCreation();
            return screen;
        }

        private static void AssertPartsFitGender(CharacterCreationControl screen)
        {
            foreach (Const.CHAR_PARAMS part in CharacterCreationControl.Parts)
            {
                List<int> allowed = Utils.GetCharCreationItems(part, screen.Gender).Select(i => i.ItemId).ToList();
                Assert.Contains(screen.GetItem(part).ItemId, allowed);
            }
        }

        [Fact]
        public void Creation_steps_each_part_through_its_items_and_cycles()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
                foreach (Const.CHAR_PARAMS part in CharacterCreationControl.Parts)
                {
                    List<int> items = Utils.GetCharCreationItems(part, screen.Gender).Select(i => i.ItemId).ToList();
                    Assert.NotEmpty(items);
                    List<int> seen = new List<int>();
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
        public void Creation_character_step_changes_gender_and_repicks_parts()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
                List<CharacterMetaData> characters = Utils.GetCharacters();
                Assert.Equal(characters[0].Gender, screen.Gender);
                screen.StepCharacter();
                Assert.Equal(characters[1].Gender, screen.Gender);
                Assert.NotEqual(characters[0].Gender, screen.Gender);
                AssertPartsFitGender(screen);
                for (int i = 1; i < characters.Count; i++)
                    screen.StepCharacter();
                Assert.Equal(characters[0].Gender, screen.Gender);
            }
        }

        [Fact]
        public void Creation_randomize_stays_within_the_gender_items()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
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
        public void Creation_preview_shows_the_character_and_each_chosen_part()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
                screen.StepPart(Const.CHAR_PARAMS.Hair);
                screen.Randomize();
                ChatClient bridge = (ChatClient)typeof(RealmClient).GetField("chatClient", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Dictionary<string, string> view = bridge.CharacterViews[screen.ViewId];
                Assert.Equal(Utils.GetCharacters()[0].FilePath, view["Character"]);
                foreach (Const.CHAR_PARAMS part in CharacterCreationControl.Parts)
                    Assert.Equal(screen.GetItem(part).FilePath, view[screen.GetItem(part).ItemType]);
            }
        }

        [Fact]
        public void Creation_charinfo_xml_names_the_character_and_item_ids()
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
                Assert.Equal(7, info.Attributes.Count);
                // The client reads it back the way it reads the user data.
                Assert.Equal(7, Utils.SetData(info).Count);
            }
        }

        [Fact]
        public void Creation_name_check_refuses_empty_and_malformed_names()
        {
            Assert.NotEqual("", CharacterCreationControl.CheckName(""));
            Assert.NotEqual("", CharacterCreationControl.CheckName("1abc"));
            Assert.NotEqual("", CharacterCreationControl.CheckName("a b"));
            Assert.Equal("", CharacterCreationControl.CheckName("Bob_1"));
        }

        [Fact]
        public void Creation_save_sends_only_a_valid_name_with_the_look()
        {
            using (CharacterCreationControl screen = NewCreation())
            {
                string refused = null, savedName = null, savedXml = null;
                screen.onInputRefused += delegate(string message) { refused = message; };
                screen.onSaveCharacterRequest += delegate(CharacterCreationControl sender, string name, string xml) { savedName = name; savedXml = xml; };
                screen.txtName.Text = "x";
                ClickSave(screen);
                Assert.NotNull(refused);
                Assert.Null(savedName);
                screen.txtName.Text = " Hero_1 ";
                ClickSave(screen);
                Assert.Equal("Hero_1", savedName);
                Assert.Equal(screen.CharInfoXml, savedXml);
            }
        }

        #endregion
    }
}
