using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeTix.Controls
{
    /// <summary>
    /// Character creation screen: CreateCharacterSettings' buttons step the character and each of
    /// its parts through the creation items of the character's gender, Character3DDisplay shows
    /// the result, and Save raises onSaveCharacterRequest with a valid name and the CharInfo XML.
    /// </summary>
    internal class CharacterCreationControl : UserControl
    {
        #region Definitions

        internal delegate void SaveCharacterRequest(CharacterCreationControl sender, string name, string charInfoXml);
        internal event SaveCharacterRequest onSaveCharacterRequest;

        internal delegate void InputRefused(string message);
        internal event InputRefused onInputRefused;

        /// <summary>The parts a character wears, in CharInfo's attribute order.</summary>
        internal static readonly Const.CHAR_PARAMS[] Parts = { Const.CHAR_PARAMS.Hair, Const.CHAR_PARAMS.Face,
            Const.CHAR_PARAMS.Torso, Const.CHAR_PARAMS.Legs, Const.CHAR_PARAMS.Glider, Const.CHAR_PARAMS.Background };

        private CreateCharacterSettings createCharacterSettings;
        private Character3DDisplay character3DDisplay;
        private Panel namePanel;
        private Label lblName;
        internal TextBox txtName;
        internal Button btnSave;

        private readonly Random random = new Random();
        private readonly Dictionary<Const.CHAR_PARAMS, List<StoreItemsMeta>> choices = new Dictionary<Const.CHAR_PARAMS, List<StoreItemsMeta>>();
        private readonly Dictionary<Const.CHAR_PARAMS, int> chosen = new Dictionary<Const.CHAR_PARAMS, int>();
        private List<CharacterMetaData> characters;
        private int characterIndex;

        #endregion

        #region C'tor

        internal CharacterCreationControl()
        {
            InitializeComponent();
            this.BackgroundImage = Utils.GetImage("General", "gui_bg.jpg");
            createCharacterSettings.btnCharValUp.Click += new EventHandler(btnCharValUp_Click);
            createCharacterSettings.btnRandomize.Click += new EventHandler(btnRandomize_Click);
            // The part buttons in Parts order; each carries its part in Tag.
            Control[] partButtons = { createCharacterSettings.btnHairValUp, createCharacterSettings.btnFaceValUp, createCharacterSettings.btnSuiteValUp,
                createCharacterSettings.btnPantsValUp, createCharacterSettings.btnGliderValUp, createCharacterSettings.btnBackgroundValUp };
            for (int i = 0; i < Parts.Length; i++)
            {
                partButtons[i].Tag = Parts[i];
                partButtons[i].Click += new EventHandler(btnPartValUp_Click);
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Starts with the first character and the first creation item of each part, and opens its
        /// 3D view; call once the screen is shown.
        /// </summary>
        internal void InitCharacterCreation()
        {
            characters = Utils.GetCharacters();
            characterIndex = 0;
            ShowCharacter();
        }

        /// <summary>The 3D view of the character (-1 before InitCharacterCreation).</summary>
        internal int ViewId
        {
            get { return character3DDisplay.CharacterViewID; }
        }

        internal string Gender
        {
            get { return characters[characterIndex].Gender; }
        }

        internal StoreItemsMeta GetItem(Const.CHAR_PARAMS part)
        {
            return choices[part][chosen[part]];
        }

        /// <summary>
        /// The next character (cycling); parts are picked again for its gender.
        /// </summary>
        internal void StepCharacter()
        {
            characterIndex = (characterIndex + 1) % characters.Count;
            RealmClient.RemoveCharacterView(ViewId);
            ShowCharacter();
        }

        /// <summary>
        /// The part's next creation item (cycling), put on the 3D view.
        /// </summary>
        internal void StepPart(Const.CHAR_PARAMS part)
        {
            chosen[part] = (chosen[part] + 1) % choices[part].Count;
            ShowPart(part);
        }

        internal void Randomize()
        {
            foreach (Const.CHAR_PARAMS part in Parts)
            {
                chosen[part] = random.Next(choices[part].Count);
                ShowPart(part);
            }
        }

        /// <summary>
        /// &lt;CharInfo type="character id" hair face torso legs glider background/&gt; with item ids.
        /// </summary>
        internal string CharInfoXml
        {
            get
            {
                string xml = "<CharInfo type=\"" + characters[characterIndex].ID + "\"";
                foreach (Const.CHAR_PARAMS part in Parts)
                {
                    xml += " " + part.ToString().ToLower() + "=\"" + GetItem(part).ItemId + "\"";
                }
                return xml + " />";
            }
        }

        /// <summary>
        /// "" when the realm accepts the name's form, else the message to show.
        /// </summary>
        internal static string CheckName(string name)
        {
            if (name == "")
                return "Please enter a name for your character.";
            if (!RealmClient.IsNameValid(name))
                return "The name \"" + name + "\" is not valid. Please choose another name.";
            return "";
        }

        private void ShowCharacter()
        {
            Dictionary<string, string> files = new Dictionary<string, string>();
            foreach (Const.CHAR_PARAMS part in Parts)
            {
                choices[part] = Utils.GetCharCreationItems(part, Gender);
                chosen[part] = 0;
                files[GetItem(part).ItemType] = GetItem(part).FilePath;
            }
            character3DDisplay.CharacterViewID = RealmClient.CreateCharacterView(
                character3DDisplay.displayCharacterPanel.Handle, characters[characterIndex].FilePath, files);
        }

        private void ShowPart(Const.CHAR_PARAMS part)
        {
            RealmClient.ReplaceBodyPart(ViewId, GetItem(part).ItemType, GetItem(part).FilePath);
        }

        #endregion

        #region Events

        private void btnSave_Click(object sender, EventArgs e)
        {
            Utils.PlaySound(TalsaTo.SharedConst.SOUNDS.BTN_CLICK);
            string name = txtName.Text.Trim();
            string refused = CheckName(name);
            if (refused != "")
            {
                if (onInputRefused != null)
                    onInputRefused(refused);
            }
            else if (onSaveCharacterRequest != null)
            {
                onSaveCharacterRequest(this, name, CharInfoXml);
            }
        }

        private void btnCharValUp_Click(object sender, EventArgs e)
        {
            StepCharacter();
        }

        private void btnPartValUp_Click(object sender, EventArgs e)
        {
            StepPart((Const.CHAR_PARAMS)((Control)sender).Tag);
        }

        private void btnRandomize_Click(object sender, EventArgs e)
        {
            Randomize();
        }

        #endregion

        #region Layout

        private void InitializeComponent()
        {
            createCharacterSettings = new CreateCharacterSettings();
            character3DDisplay = new Character3DDisplay();
            namePanel = new Panel();
            lblName = new Label();
            txtName = new TextBox();
            btnSave = new Button();
            this.SuspendLayout();

            createCharacterSettings.Location = new Point(120, 90);
            character3DDisplay.Location = new Point(400, 90);

            namePanel.BackColor = Color.FromArgb(222, 236, 255);
            namePanel.Location = new Point(400, 590);
            namePanel.Size = new Size(381, 56);
            lblName.AutoSize = true;
            lblName.Font = new Font("Arial", 9.75f, FontStyle.Bold);
            lblName.Location = new Point(8, 19);
            lblName.Text = "Name";
            txtName.Name = "txtName";
            txtName.Location = new Point(60, 16);
            txtName.Size = new Size(200, 20);
            txtName.MaxLength = 16;
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.Font = new Font("Arial", 9.75f, FontStyle.Bold);
            btnSave.Location = new Point(280, 8);
            btnSave.Size = new Size(90, 40);
            btnSave.Click += new EventHandler(btnSave_Click);
            namePanel.Controls.Add(lblName);
            namePanel.Controls.Add(txtName);
            namePanel.Controls.Add(btnSave);

            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(createCharacterSettings);
            this.Controls.Add(character3DDisplay);
            this.Controls.Add(namePanel);
            this.Margin = new Padding(0);
            this.Name = "CharacterCreationControl";
            this.Size = new Size(1024, 768);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
