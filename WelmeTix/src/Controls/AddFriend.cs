/*
 * A small dialog control that collects a user name and reports the outcome only through two
 * events, so the host decides what happens next. The OK button, or Enter typed in the text box or
 * on the control, raises onAddFriend with the typed text. The Cancel button, the close link and
 * Escape raise onCloseDialog. Each button swaps its background image on mouse enter, press,
 * release and leave to show hover and pressed states. Reset empties the name so the same instance
 * can be shown again.
 */
using System;
using System.Windows.Forms;
using TalsaTo;

namespace WelmeTix.Controls
{
    public partial class AddFriend : UserControl
    {
        #region Ctors

        public AddFriend()
        {

            // InitializeComponent has to run first, because every following line touches the
            // buttons it creates.
            InitializeComponent();

            ReduceFlickering();

            // With the flat borders at zero, the background images set below are the only visible
            // face of each button.
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnCloseDialog.BorderStyle = BorderStyle.None;

            // These are the resting "up" images, the same ones that the MouseLeave and MouseUp
            // handlers put back.
            SetDefaultImages();
        }




        #endregion

        /// <summary>
        /// The host can call this before showing the control again, so that a name typed earlier is
        /// not submitted a second time.
        /// </summary>
        internal void Reset()
        {
            this.txtFriendName.Clear();
        }

        private void SetDefaultImages()
        {
            this.BackgroundImage = Utils.GetImage("General", "dialog_bg_420x250.png");
            this.btnAdd.BackgroundImage = Utils.GetImage("General", "ok_up.png");
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
        }

        private void ReduceFlickering()
        {
            // The control paints itself inside WM_PAINT with double buffering, so redrawing the
            // background image does not flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region EventDefinition
        internal delegate void CloseDialog();
        /// <summary>
        /// Raised by Cancel, the close link and Escape. If nothing is subscribed, these inputs do
        /// nothing.
        /// </summary>
        internal event CloseDialog onCloseDialog;

        internal delegate void AddFriendClicked(String friendName);
        /// <summary>
        /// Receives the text exactly as typed, at most 14 characters because of MaxLength. It is
        /// never empty, but it is not trimmed.
        /// </summary>
        internal event AddFriendClicked onAddFriend;
        #endregion

        #region user control Events handling

        /// <summary>
        /// Both txtFriendName and the control itself send KeyPress here. Enter arrives as the
        /// carriage return '\r', which is why it is compared to that character.
        /// </summary>
        private void AddFriend_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Escape closes the dialog. Enter submits the same way as the OK button.
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.RaiseCloseDialog();
            }
            else if (e.KeyChar == '\r')
            {
                this.RaiseAddFriendClicked();
            }
        }



        private void AddFriend_Load(object sender, System.EventArgs e)
        {
            // Putting focus on the text box at load lets the user type a name at once.
            txtFriendName.Focus();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {

            // The click sound plays before the event, so it is heard even if the host then hides
            // the control.
            Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);

            RaiseCloseDialog();
        }



        private void btnCancel_MouseDown(object sender, MouseEventArgs e)
        {
            btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_pressed.png");
        }

        private void btnCancel_MouseEnter(object sender, System.EventArgs e)
        {
            btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_over.png");

        }

        private void btnCancel_MouseLeave(object sender, System.EventArgs e)
        {
            btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");

        }

        /// <summary>
        /// MouseUp restores the "up" image, not the "over" one. After a click, the button shows its
        /// resting face until the mouse leaves and enters again.
        /// </summary>
        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");

        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);

            RaiseAddFriendClicked();
        }

        private void btnAdd_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdd.BackgroundImage = Utils.GetImage("General", "ok_pressed.png");

        }

        private void btnAdd_MouseEnter(object sender, System.EventArgs e)
        {
            btnAdd.BackgroundImage = Utils.GetImage("General", "ok_over.png");

        }

        private void btnAdd_MouseLeave(object sender, System.EventArgs e)
        {
            btnAdd.BackgroundImage = Utils.GetImage("General", "ok_up.png");


        }

        private void btnAdd_MouseUp(object sender, MouseEventArgs e)
        {
            btnAdd.BackgroundImage = Utils.GetImage("General", "ok_up.png");

        }

        private void btnCloseDialog_Click(object sender, System.EventArgs e)
        {
            // Unlike Cancel, the close link plays no click sound.
            RaiseCloseDialog();

        }

        private void btnCloseDialog_MouseDown(object sender, MouseEventArgs e)
        {
            btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_pressed.png");

        }

        private void btnCloseDialog_MouseUp(object sender, MouseEventArgs e)
        {
            btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
        }

        private void btnCloseDialog_MouseLeave(object sender, System.EventArgs e)
        {
            btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
        }

        private void btnCloseDialog_MouseEnter(object sender, System.EventArgs e)
        {
            btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_over.png");
        }


        #endregion


        private void RaiseCloseDialog()
        {
            // The null check is needed because raising an event with no subscriber would throw.
            if (null != this.onCloseDialog)
            {
                this.onCloseDialog();
            }
        }

        private void RaiseAddFriendClicked()
        {

            // An empty box is ignored with no event and no feedback, so pressing Enter on a blank
            // field does nothing. A name made only of spaces still passes.
            if (0 == this.txtFriendName.Text.Length)
            {
                return;
            }

            if (null != this.onAddFriend)
            {
                this.onAddFriend(this.txtFriendName.Text);
            }
        }

        private void AddFriend_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

        }






    }
}
