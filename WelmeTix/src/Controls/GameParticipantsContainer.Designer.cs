namespace WelmeTix.Controls
{
    partial class GameParticipantsContainer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                System.Drawing.ImageAnimator.StopAnimate(Utils.GetImage("SessionRoom", "start_btn_animation.gif"), new System.EventHandler(this.Animate));
                System.Drawing.ImageAnimator.StopAnimate(Utils.GetImage("SessionRoom", "ready_btn_animation.gif"), new System.EventHandler(this.Animate));
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lowerTeamContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.upperTeamContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSwitchTeam = new System.Windows.Forms.Button();
            this.btnGameStart = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lowerTeamContainer
            // 
            this.lowerTeamContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lowerTeamContainer.BackColor = System.Drawing.Color.Transparent;
            this.lowerTeamContainer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lowerTeamContainer.Location = new System.Drawing.Point(22, 347);
            this.lowerTeamContainer.Name = "lowerTeamContainer";
            this.lowerTeamContainer.Size = new System.Drawing.Size(633, 270);
            this.lowerTeamContainer.TabIndex = 8;
            this.lowerTeamContainer.WrapContents = false;
            // 
            // upperTeamContainer
            // 
            this.upperTeamContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.upperTeamContainer.BackColor = System.Drawing.Color.Transparent;
            this.upperTeamContainer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.upperTeamContainer.Location = new System.Drawing.Point(22, 46);
            this.upperTeamContainer.Name = "upperTeamContainer";
            this.upperTeamContainer.Size = new System.Drawing.Size(633, 270);
            this.upperTeamContainer.TabIndex = 7;
            this.upperTeamContainer.WrapContents = false;
            // 
            // btnSwitchTeam
            // 
            this.btnSwitchTeam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnSwitchTeam.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSwitchTeam.FlatAppearance.BorderSize = 0;
            this.btnSwitchTeam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwitchTeam.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.btnSwitchTeam.Location = new System.Drawing.Point(392, 627);
            this.btnSwitchTeam.Margin = new System.Windows.Forms.Padding(0);
            this.btnSwitchTeam.Name = "btnSwitchTeam";
            this.btnSwitchTeam.Size = new System.Drawing.Size(140, 31);
            this.btnSwitchTeam.TabIndex = 6;
            this.btnSwitchTeam.UseVisualStyleBackColor = false;
            this.btnSwitchTeam.Visible = false;
            this.btnSwitchTeam.MouseLeave += new System.EventHandler(this.btnSwitchTeam_MouseLeave);
            this.btnSwitchTeam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSwitchTeam_MouseDown);
            this.btnSwitchTeam.MouseEnter += new System.EventHandler(this.btnSwitchTeam_MouseEnter);
            this.btnSwitchTeam.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSwitchTeam_MouseUp);
            // 
            // btnGameStart
            // 
            this.btnGameStart.BackColor = System.Drawing.Color.Red;
            this.btnGameStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnGameStart.FlatAppearance.BorderSize = 0;
            this.btnGameStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGameStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.btnGameStart.Location = new System.Drawing.Point(544, 627);
            this.btnGameStart.Margin = new System.Windows.Forms.Padding(0);
            this.btnGameStart.Name = "btnGameStart";
            this.btnGameStart.Size = new System.Drawing.Size(100, 31);
            this.btnGameStart.TabIndex = 5;
            this.btnGameStart.UseVisualStyleBackColor = false;
            this.btnGameStart.MouseLeave += new System.EventHandler(this.btnGameStart_MouseLeave);
            this.btnGameStart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnGameStart_MouseDown);
            this.btnGameStart.MouseEnter += new System.EventHandler(this.btnGameStart_MouseEnter);
            this.btnGameStart.Paint += new System.Windows.Forms.PaintEventHandler(this.btnGameStart_Paint);
            this.btnGameStart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnGameStart_MouseUp);
            // 
            // GameParticipantsContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.btnSwitchTeam);
            this.Controls.Add(this.lowerTeamContainer);
            this.Controls.Add(this.upperTeamContainer);
            this.Controls.Add(this.btnGameStart);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "GameParticipantsContainer";
            this.Size = new System.Drawing.Size(676, 692);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.FlowLayoutPanel lowerTeamContainer;
        internal System.Windows.Forms.FlowLayoutPanel upperTeamContainer;
        internal System.Windows.Forms.Button btnSwitchTeam;
        internal System.Windows.Forms.Button btnGameStart;
    }
}
