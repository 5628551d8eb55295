using System;
using System.Drawing;
using System.Windows.Forms;
using WelmeTix.EventArguments;
using WelmeTix.Interfaces;

namespace WelmeTix.Controls
{
    /// <summary>
    /// Registration screen of a user the service does not know: user name, password, the text of
    /// the verification image, gender and birth year. Save raises onSaveNewUserRequest only when
    /// every field is filled; otherwise onInputRefused with the reason.
    /// </summary>
    internal class RegistrationControl : UserControl
    {
        #region Definitions

        /// <summary>Gender values sent to the service.</summary>
        internal const int MALE = 0;
        internal const int FEMALE = 1;

        internal delegate void SaveNewUserRequest(RegistrationControl sender, IOnSaveNewUserArgs args);
        internal event SaveNewUserRequest onSaveNewUserRequest;

        internal delegate void InputRefused(string message);
        internal event InputRefused onInputRefused;

        /// <summary>The verification text belongs to a user name: a changed name asks for a new image.</summary>
        internal delegate void VerificationImageRequest(RegistrationControl sender, string userName);
        internal event VerificationImageRequest onVerificationImageRequest;

        private Panel controlsPanel;
        private Label lblCaption;
        internal TextBox txtUserName;
        internal TextBox txtPassword;
        private PictureBox picVerification;
        internal TextBox txtVerification;
        internal RadioButton rbMale;
        internal RadioButton rbFemale;
        internal TextBox txtBirthYear;
        internal Button btnSave;
        private string imageUserName;

        #endregion

        #region C'tor

        internal RegistrationControl(string userName, string password)
        {
            InitializeComponent();
            this.BackgroundImage = Utils.GetImage("General", "gui_bg.jpg");
            txtUserName.Text = imageUserName = userName;
            txtPassword.Text = password;
        }

        #endregion

        #region Members

        /// <summary>
        /// A new verification image; the text typed for the previous one is cleared.
        /// </summary>
        internal Image VerificationImage
        {
            set
            {
                picVerification.Image = value;
                txtVerification.Text = "";
            }
        }

        /// <summary>
        /// "" when every field is filled, else the message that names the first missing one.
        /// </summary>
        internal static string CheckFields(IOnSaveNewUserArgs args)
        {
            if (args.UserName == "")
                return "Please enter a user name.";
            if (args.Password == "")
                return "Please enter a password.";
            if (args.VerificationText == "")
                return "Please type the text shown in the image.";
            if (args.Gender != MALE && args.Gender != FEMALE)
                return "Please choose male or female.";
            if (args.BirthYear == 0)
                return "Please enter your birth year.";
            return "";
        }

        #endregion

        #region Events

        private void btnSave_Click(object sender, EventArgs e)
        {
            Utils.PlaySound(TalsaTo.SharedConst.SOUNDS.BTN_CLICK);
            int birthYear;
            OnSaveNewUserArgs args = new OnSaveNewUserArgs();
            args.UserName = txtUserName.Text.Trim();
            args.Password = txtPassword.Text;
            args.VerificationText = txtVerification.Text.Trim();
            args.Gender = rbMale.Checked ? MALE : (rbFemale.Checked ? FEMALE : -1);
            args.BirthYear = int.TryParse(txtBirthYear.Text.Trim(), out birthYear) ? birthYear : 0;

            string missing = CheckFields(args);
            if (missing != "")
            {
                if (onInputRefused != null)
                    onInputRefused(missing);
            }
            else if (onSaveNewUserRequest != null)
            {
                onSaveNewUserRequest(this, args);
            }
        }

        private void txtUserName_Leave(object sender, EventArgs e)
        {
            string name = txtUserName.Text.Trim();
            if (name != "" && name != imageUserName)
            {
                imageUserName = name;
                if (onVerificationImageRequest != null)
                    onVerificationImageRequest(this, name);
            }
        }

        #endregion

        #region Layout

        private Label AddLabel(string text, int top)
        {
            Label label = Utils.NewLabel("", 30, top + 3, 150, 16, 9.75f, FontStyle.Bold, SystemColors.ControlText);
            label.AutoSize = true;
            label.Text = text;
            controlsPanel.Controls.Add(label);
            return label;
        }

        private TextBox AddTextBox(string name, int top)
        {
            TextBox box = new TextBox();
            box.Name = name;
            box.Location = new Point(190, top);
            box.Size = new Size(220, 20);
            controlsPanel.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            controlsPanel = new Panel();
            controlsPanel.BackColor = Color.FromArgb(222, 236, 255);
            controlsPanel.Location = new Point(292, 154);
            controlsPanel.Size = new Size(440, 430);
            this.Controls.Add(controlsPanel);

            lblCaption = Utils.NewLabel("lblCaption", 20, 14, 150, 22, 13f, FontStyle.Bold, Color.FromArgb(25, 108, 228));
            lblCaption.AutoSize = true;
            lblCaption.Text = "NEW PLAYER";
            controlsPanel.Controls.Add(lblCaption);

            AddLabel("User name", 60);
            txtUserName = AddTextBox("txtUserName", 60);
            txtUserName.Leave += new EventHandler(txtUserName_Leave);
            AddLabel("Password", 95);
            txtPassword = AddTextBox("txtPassword", 95);
            txtPassword.PasswordChar = '*';

            picVerification = new PictureBox();
            picVerification.BorderStyle = BorderStyle.FixedSingle;
            picVerification.Location = new Point(190, 130);
            picVerification.Size = new Size(220, 80);
            picVerification.SizeMode = PictureBoxSizeMode.Zoom;
            controlsPanel.Controls.Add(picVerification);
            AddLabel("Verification image", 130);
            AddLabel("Text in the image", 225);
            txtVerification = AddTextBox("txtVerification", 225);

            AddLabel("Gender", 260);
            rbMale = new RadioButton();
            rbMale.Text = "Male";
            rbMale.Location = new Point(190, 260);
            rbMale.Size = new Size(80, 24);
            rbFemale = new RadioButton();
            rbFemale.Text = "Female";
            rbFemale.Location = new Point(280, 260);
            rbFemale.Size = new Size(90, 24);
            controlsPanel.Controls.Add(rbMale);
            controlsPanel.Controls.Add(rbFemale);

            AddLabel("Birth year", 295);
            txtBirthYear = AddTextBox("txtBirthYear", 295);
            txtBirthYear.MaxLength = 4;

            btnSave = new Button();
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.Font = new Font("Arial", 9.75f, FontStyle.Bold);
            btnSave.Location = new Point(170, 360);
            btnSave.Size = new Size(104, 40);
            btnSave.Click += new EventHandler(btnSave_Click);
            controlsPanel.Controls.Add(btnSave);

            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Margin = new Padding(0);
            this.Name = "RegistrationControl";
            this.Size = new Size(1024, 768);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
