namespace WelmeTix.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ScoreDisplayControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnShowGameRoom = new System.Windows.Forms.Button();
            scoreBoardPanel = new System.Windows.Forms.FlowLayoutPanel();
            lblScore = new System.Windows.Forms.Label();
            lblKills = new System.Windows.Forms.Label();
            lblDeaths = new System.Windows.Forms.Label();
            lblCrystals = new System.Windows.Forms.Label();
            lblRedTeamScore = new System.Windows.Forms.Label();
            lblBlueTeamScore = new System.Windows.Forms.Label();
            clash3DScene = new System.Windows.Forms.Panel();
            lblNames = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // btnShowGameRoom
            // 
            btnShowGameRoom.BackColor = System.Drawing.Color.Gray;
            btnShowGameRoom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            btnShowGameRoom.Enabled = false;
            btnShowGameRoom.FlatAppearance.BorderSize = 0;
            btnShowGameRoom.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnShowGameRoom.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnShowGameRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnShowGameRoom.Location = new System.Drawing.Point(794, 511);
            btnShowGameRoom.Margin = new System.Windows.Forms.Padding(0);
            btnShowGameRoom.Name = "btnShowGameRoom";
            btnShowGameRoom.Size = new System.Drawing.Size(153, 40);
            btnShowGameRoom.TabIndex = 1;
            btnShowGameRoom.UseVisualStyleBackColor = false;
            btnShowGameRoom.MouseLeave += btnShowGameRoom_MouseLeave;
            btnShowGameRoom.Click += btnShowGameRoom_Click;
            btnShowGameRoom.MouseDown += btnShowGameRoom_MouseDown;
            btnShowGameRoom.MouseEnter += btnShowGameRoom_MouseEnter;
            btnShowGameRoom.MouseUp += btnShowGameRoom_MouseUp;
            // 
            // scoreBoardPanel
            // 
            scoreBoardPanel.BackColor = System.Drawing.Color.Transparent;
            scoreBoardPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            scoreBoardPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            scoreBoardPanel.Location = new System.Drawing.Point(38, 87);
            scoreBoardPanel.Margin = new System.Windows.Forms.Padding(0);
            scoreBoardPanel.Name = "scoreBoardPanel";
            scoreBoardPanel.Size = new System.Drawing.Size(405, 386);
            scoreBoardPanel.TabIndex = 2;
            // 
            // lblScore
            // 
            lblScore.AutoSize = true;
            lblScore.Font = new System.Drawing.Font("Arial", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            lblScore.ForeColor = System.Drawing.Color.RoyalBlue;
            lblScore.Location = new System.Drawing.Point(117, 47);
            lblScore.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblScore.Name = "lblScore";
            lblScore.Size = new System.Drawing.Size(61, 21);
            lblScore.TabIndex = 3;
            lblScore.Text = "Score";
            lblScore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKills
            // 
            lblKills.AutoSize = true;
            lblKills.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            lblKills.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            lblKills.Location = new System.Drawing.Point(197, 51);
            lblKills.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblKills.Name = "lblKills";
            lblKills.Size = new System.Drawing.Size(72, 16);
            lblKills.TabIndex = 4;
            lblKills.Text = "Fazeouts";
            lblKills.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDeaths
            // 
            lblDeaths.AutoSize = true;
            lblDeaths.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            lblDeaths.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            lblDeaths.Location = new System.Drawing.Point(275, 51);
            lblDeaths.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblDeaths.Name = "lblDeaths";
            lblDeaths.Size = new System.Drawing.Size(95, 16);
            lblDeaths.TabIndex = 5;
            lblDeaths.Text = "Times Fazed";
            lblDeaths.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCrystals
            // 
            lblCrystals.AutoSize = true;
            lblCrystals.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            lblCrystals.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            lblCrystals.Location = new System.Drawing.Point(378, 51);
            lblCrystals.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblCrystals.Name = "lblCrystals";
            lblCrystals.Size = new System.Drawing.Size(64, 16);
            lblCrystals.TabIndex = 6;
            lblCrystals.Text = "Crystals";
            lblCrystals.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRedTeamScore
            // 
            lblRedTeamScore.AutoSize = true;
            lblRedTeamScore.Font = new System.Drawing.Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            lblRedTeamScore.Location = new System.Drawing.Point(626, 289);
            lblRedTeamScore.Name = "lblRedTeamScore";
            lblRedTeamScore.Size = new System.Drawing.Size(143, 32);
            lblRedTeamScore.TabIndex = 9;
            lblRedTeamScore.Text = "RedScore";
            lblRedTeamScore.Visible = false;
            // 
            // lblBlueTeamScore
            // 
            lblBlueTeamScore.AutoSize = true;
            lblBlueTeamScore.Font = new System.Drawing.Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            lblBlueTeamScore.Location = new System.Drawing.Point(736, 289);
            lblBlueTeamScore.Name = "lblBlueTeamScore";
            lblBlueTeamScore.Size = new System.Drawing.Size(151, 32);
            lblBlueTeamScore.TabIndex = 8;
            lblBlueTeamScore.Text = "BlueScore";
            lblBlueTeamScore.Visible = false;
            // 
            // clash3DScene
            // 
            clash3DScene.Location = new System.Drawing.Point(446, 40);
            clash3DScene.Name = "clash3DScene";
            clash3DScene.Size = new System.Drawing.Size(490, 457);
            clash3DScene.TabIndex = 7;
            // 
            // lblNames
            // 
            lblNames.AutoSize = true;
            lblNames.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            lblNames.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            lblNames.Location = new System.Drawing.Point(32, 51);
            lblNames.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            lblNames.Name = "lblNames";
            lblNames.Size = new System.Drawing.Size(47, 16);
            lblNames.TabIndex = 10;
            lblNames.Text = "Name";
            lblNames.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ScoreDisplayControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.Transparent;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            Controls.Add(lblNames);
            Controls.Add(lblBlueTeamScore);
            Controls.Add(lblRedTeamScore);
            Controls.Add(lblCrystals);
            Controls.Add(lblDeaths);
            Controls.Add(lblKills);
            Controls.Add(lblScore);
            Controls.Add(clash3DScene);
            Controls.Add(scoreBoardPanel);
            Controls.Add(btnShowGameRoom);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ScoreDisplayControl";
            Size = new System.Drawing.Size(979, 594);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        internal Button btnShowGameRoom;
        internal FlowLayoutPanel scoreBoardPanel;
        private Label lblScore;
        private Label lblKills;
        private Label lblDeaths;
        private Label lblCrystals;
        private Label lblRedTeamScore;
        private Label lblBlueTeamScore;
        internal Panel clash3DScene;
        private Label lblNames;
    }
}
