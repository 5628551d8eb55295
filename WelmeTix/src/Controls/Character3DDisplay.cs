/*
 * Turns mouse input into rotation commands for a character view, sending each command to
 * RealmClient along with m_characterView. Holding either corner button starts a continuous
 * rotation, and releasing it stops that rotation. A left-button drag across the panel rotates in
 * steps that scale with the horizontal distance moved. MouseDown has to come before MouseMove,
 * because it records the starting X that the first step is measured from.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeTix.Controls {
    public class Character3DDisplay : UserControl {
        #region 'Constructors'

        public Character3DDisplay() {
            InitializeComponent();

            ReduceFlickering();

            SetDefaultImages();

            // Stays -1 until CharacterViewID is set, and every RealmClient call passes whatever
            // value this field holds.
            m_characterView = -1;
        }

        private void ReduceFlickering() {
            SetStyle(ControlStyles.UserPaint |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void SetDefaultImages() {
            // The clockwise button uses the left-arrow images and the counterclockwise button uses
            // the right-arrow images.
            rotateCharacterCW.BackgroundImage = Utils.GetImage("CharacterCreation", "arrow_left_up.png");
            rotateCharacterCCW.BackgroundImage = Utils.GetImage("CharacterCreation", "arrow_right_up.png");
        }
        #endregion

        #region 'Properties'

        public int CharacterViewID {
            get {
                return m_characterView;
            }
            set {
                m_characterView = value;
            }
        }

        #endregion

        #region 'Events... Are just that... events... Nothing more, nothing less.'

        /// <summary>
        /// Starts continuous rotation with the flag false and a step of 0.1. The matching MouseUp
        /// stops it.
        /// </summary>
        private void rotateCharacterCCW_MouseDown(object sender, MouseEventArgs e) {
            rotateCharacterCCW.BackgroundImage = Utils.GetImage("CharacterCreation", "arrow_right_down.png");
            RealmClient.StartRotate(m_characterView, false, 0.1f);
        }

        private void rotateCharacterCCW_MouseEnter(object sender, EventArgs e) {
            rotateCharacterCCW.BackgroundImage = Utils.GetImage("CharacterCreation", "arrow_right_over.png");
        }

        private void rotateCharacterCCW_MouseLeave(object sender, EventArgs e) {
            rotateCharacterCCW.BackgroundImage = Utils.GetImage("CharacterCreation", "arrow_right_up.png");
        }

        private void rotateCharacterCCW_MouseUp(object sender, MouseEventArgs e) {
            rotateCharacterCCW.BackgroundImage = Utils.GetImage("CharacterCreation", "arrow_right_up.png");
            stopRotateCharacter(sender, e);
        }

        /// <summary>
        /// Same as the counterclockwise button, but with the flag true.
        /// </summary>
        private void rotateCharacterCW_MouseDown(object sender, MouseEventArgs e) {
            rotateCharacterCW.BackgroundImage = Utils.GetImage("CharacterCreation", "arrow_left_down.png");
            RealmClient.StartRotate(m_characterView, true, 0.1f);
        }

        private void rotateCharacterCW_MouseEnter(object sender, EventArgs e) {
            rotateCharacterCW.BackgroundImage = Utils.GetImage("CharacterCreation", "arrow_left_over.png");
        }

        private void rotateCharacterCW_MouseLeave(object sender, EventArgs e) {
            rotateCharacterCW.BackgroundImage = Utils.GetImage("CharacterCreation", "arrow_left_up.png");
        }

        private void rotateCharacterCW_MouseUp(object sender, MouseEventArgs e) {
            rotateCharacterCW.BackgroundImage = Utils.GetImage("CharacterCreation", "arrow_left_up.png");
            stopRotateCharacter(sender, e);
        }

        /// <summary>
        /// Attached to the panel's MouseDown so the first drag step is measured from the press
        /// point.
        /// </summary>
        private void resetRotateCharacter(object sender, MouseEventArgs e) {
            LastXLocation = e.X;
        }

        /// <summary>
        /// The angle is the pixels moved divided by the panel width, times 2π, so dragging across
        /// the full width makes one turn. For example, 95 px on the designer's 381 px panel gives
        /// 95 / 381 × 2π ≈ 1.57. The flag is true for leftward moves, the same flag the clockwise
        /// button sends. Moves made without the left button held are ignored and leave
        /// LastXLocation unchanged.
        /// </summary>
        private void rotateCharacter_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                RealmClient.Rotate(m_characterView, (e.X < LastXLocation), ((float)Math.Abs(e.X - LastXLocation) / displayCharacterPanel.Width) * 2 * (float)Math.PI);
                LastXLocation = e.X;
            }
        }

        /// <summary>
        /// Handles MouseUp for the panel and for both buttons.
        /// </summary>
        private void stopRotateCharacter(object sender, MouseEventArgs e) {
            RealmClient.StopRotate(m_characterView);
        }
        #endregion

        #region 'Fields'

        private int m_characterView;
        #endregion

        #region 'Private Fields'

        /// <summary>
        /// Last pointer X on the panel during a left-button drag.
        /// </summary>
        private int LastXLocation;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Panel displayCharacterPanel;
        internal System.Windows.Forms.Button rotateCharacterCW;
        internal System.Windows.Forms.Button rotateCharacterCCW;
        #endregion

        #region 'Cleanup'

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel fills the control, and the buttons are anchored to the bottom corners so they
        /// stay in the corners when the control is resized.
        /// </summary>
        private void InitializeComponent() {
            displayCharacterPanel = new System.Windows.Forms.Panel();
            rotateCharacterCW = new System.Windows.Forms.Button();
            rotateCharacterCCW = new System.Windows.Forms.Button();
            displayCharacterPanel.SuspendLayout();
            SuspendLayout();

            displayCharacterPanel.AutoSize = true;
            displayCharacterPanel.Controls.Add(rotateCharacterCW);
            displayCharacterPanel.Controls.Add(rotateCharacterCCW);
            displayCharacterPanel.Dock = DockStyle.Fill;
            displayCharacterPanel.Location = new Point(0, 0);
            displayCharacterPanel.Margin = new Padding(0);
            displayCharacterPanel.Name = "displayCharacterPanel";
            displayCharacterPanel.Size = new Size(381, 485);
            displayCharacterPanel.TabIndex = 56;
            displayCharacterPanel.MouseDown += resetRotateCharacter;
            displayCharacterPanel.MouseMove += rotateCharacter_MouseMove;
            displayCharacterPanel.MouseUp += stopRotateCharacter;

            rotateCharacterCW.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            rotateCharacterCW.BackColor = System.Drawing.Color.Transparent;
            rotateCharacterCW.BackgroundImageLayout = ImageLayout.None;
            rotateCharacterCW.FlatAppearance.BorderSize = 0;
            rotateCharacterCW.FlatStyle = FlatStyle.Flat;
            rotateCharacterCW.Location = new Point(0, 429);
            rotateCharacterCW.Margin = new Padding(0);
            rotateCharacterCW.Name = "rotateCharacterCW";
            rotateCharacterCW.Size = new Size(61, 56);
            rotateCharacterCW.TabIndex = 58;
            rotateCharacterCW.UseVisualStyleBackColor = false;
            rotateCharacterCW.MouseLeave += rotateCharacterCW_MouseLeave;
            rotateCharacterCW.MouseDown += rotateCharacterCW_MouseDown;
            rotateCharacterCW.MouseEnter += rotateCharacterCW_MouseEnter;
            rotateCharacterCW.MouseUp += rotateCharacterCW_MouseUp;

            rotateCharacterCCW.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            rotateCharacterCCW.BackColor = System.Drawing.Color.Transparent;
            rotateCharacterCCW.BackgroundImageLayout = ImageLayout.None;
            rotateCharacterCCW.FlatAppearance.BorderSize = 0;
            rotateCharacterCCW.FlatStyle = FlatStyle.Flat;
            rotateCharacterCCW.Location = new Point(320, 429);
            rotateCharacterCCW.Margin = new Padding(0);
            rotateCharacterCCW.Name = "rotateCharacterCCW";
            rotateCharacterCCW.Size = new Size(61, 56);
            rotateCharacterCCW.TabIndex = 57;
            rotateCharacterCCW.UseVisualStyleBackColor = false;
            rotateCharacterCCW.MouseLeave += rotateCharacterCCW_MouseLeave;
            rotateCharacterCCW.MouseDown += rotateCharacterCCW_MouseDown;
            rotateCharacterCCW.MouseEnter += rotateCharacterCCW_MouseEnter;
            rotateCharacterCCW.MouseUp += rotateCharacterCCW_MouseUp;

            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.Transparent;
            BackgroundImageLayout = ImageLayout.None;
            Controls.Add(displayCharacterPanel);
            DoubleBuffered = true;
            Margin = new Padding(0);
            Name = "Character3DDisplay";
            Size = new Size(381, 485);

            displayCharacterPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
