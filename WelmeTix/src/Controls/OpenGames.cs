/*
 * Implements the open-games panel of a Windows Forms hub: a top-down list area for game rooms,
 * four game-mode tabs, up/down arrows for moving between batches of games, and New Game and Quick
 * Join buttons. Every button swaps its background image on mouse enter, down, up and leave to show
 * hover, pressed and resting looks. The field activeButton is the one piece of shared state: a
 * tab's Click handler stores the tab's index, then the MouseUp and MouseLeave handlers repaint all
 * four tabs from it. The arrows and tabs are enabled or disabled by other code through the
 * internal properties at the end, which keep each arrow's image in step with its Enabled flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalsaTo;

namespace WelmeTix.Controls
{
    public class OpenGames : UserControl
    {     
        private IContainer components = null;
        /// <summary>
        /// The two arrow buttons are enabled and disabled through PrevGameBatchBtnState and
        /// NextGameBatchBtnState, so their images stay in step with their state.
        /// </summary>
        internal Button btnPrevGameBatch;
        internal Button btnNextGameBatch;
        internal Button btnQuickJoin;
        internal Button btnNewGame;
        internal Button btnFlagRun;
        internal Button btnTeamClash;
        internal Button btnAllGames;
        internal Button btnClash;
        /// <summary>
        /// Laid out TopDown with WrapContents false, so entries added here stack in a single
        /// column.
        /// </summary>
        internal FlowLayoutPanel openGameRoomsContainer;
        /// <summary>
        /// Index of the selected tab: 0 ALL, 1 CLASH, 2 TEAM_CLASH, 3 FLAG_RUN, as set by the tab
        /// Click handlers. It starts at 0, which matches the ALL tab's initial pressed image.
        /// </summary>
        private int activeButton;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPrevGameBatch = new System.Windows.Forms.Button();
            this.btnNextGameBatch = new System.Windows.Forms.Button();
            this.btnQuickJoin = new System.Windows.Forms.Button();
            this.btnNewGame = new System.Windows.Forms.Button();
            this.btnFlagRun = new System.Windows.Forms.Button();
            this.btnTeamClash = new System.Windows.Forms.Button();
            this.btnAllGames = new System.Windows.Forms.Button();
            this.btnClash = new System.Windows.Forms.Button();
            this.openGameRoomsContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // btnPrevGameBatch
            // 
            this.btnPrevGameBatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(242)))), ((int)(((byte)(254)))));
            this.btnPrevGameBatch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPrevGameBatch.Enabled = false;
            this.btnPrevGameBatch.FlatAppearance.BorderSize = 0;
            this.btnPrevGameBatch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPrevGameBatch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPrevGameBatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevGameBatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnPrevGameBatch.Location = new System.Drawing.Point(360, 44);
            this.btnPrevGameBatch.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrevGameBatch.Name = "btnPrevGameBatch";
            this.btnPrevGameBatch.Size = new System.Drawing.Size(16, 24);
            this.btnPrevGameBatch.TabIndex = 53;
            this.btnPrevGameBatch.UseVisualStyleBackColor = false;
            this.btnPrevGameBatch.Click += new System.EventHandler(this.btnPrevGameBatch_Click);
            this.btnPrevGameBatch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPrevGameBatch_MouseDown);
            this.btnPrevGameBatch.MouseEnter += new System.EventHandler(this.btnPrevGameBatch_MouseEnter);
            this.btnPrevGameBatch.MouseLeave += new System.EventHandler(this.btnPrevGameBatch_MouseLeave);
            // 
            // btnNextGameBatch
            // 
            this.btnNextGameBatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(242)))), ((int)(((byte)(254)))));
            this.btnNextGameBatch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNextGameBatch.FlatAppearance.BorderSize = 0;
            this.btnNextGameBatch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNextGameBatch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNextGameBatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextGameBatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnNextGameBatch.Location = new System.Drawing.Point(360, 473);
            this.btnNextGameBatch.Margin = new System.Windows.Forms.Padding(0);
            this.btnNextGameBatch.Name = "btnNextGameBatch";
            this.btnNextGameBatch.Size = new System.Drawing.Size(16, 24);
            this.btnNextGameBatch.TabIndex = 52;
            this.btnNextGameBatch.UseVisualStyleBackColor = false;
            this.btnNextGameBatch.Click += new System.EventHandler(this.btnNextGameBatch_Click);
            this.btnNextGameBatch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNextGameBatch_MouseDown);
            this.btnNextGameBatch.MouseEnter += new System.EventHandler(this.btnNextGameBatch_MouseEnter);
            this.btnNextGameBatch.MouseLeave += new System.EventHandler(this.btnNextGameBatch_MouseLeave);
            // 
            // btnQuickJoin
            // 
            this.btnQuickJoin.BackColor = System.Drawing.Color.Red;
            this.btnQuickJoin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnQuickJoin.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnQuickJoin.FlatAppearance.BorderSize = 0;
            this.btnQuickJoin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuickJoin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnQuickJoin.Location = new System.Drawing.Point(199, 511);
            this.btnQuickJoin.Margin = new System.Windows.Forms.Padding(0);
            this.btnQuickJoin.Name = "btnQuickJoin";
            this.btnQuickJoin.Size = new System.Drawing.Size(177, 40);
            this.btnQuickJoin.TabIndex = 50;
            this.btnQuickJoin.UseVisualStyleBackColor = false;
            this.btnQuickJoin.Click += new System.EventHandler(this.btnQuickJoin_Click);
            this.btnQuickJoin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnQuickJoin_MouseDown);
            this.btnQuickJoin.MouseEnter += new System.EventHandler(this.btnQuickJoin_MouseEnter);
            this.btnQuickJoin.MouseLeave += new System.EventHandler(this.btnQuickJoin_MouseLeave);
            // 
            // btnNewGame
            // 
            this.btnNewGame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnNewGame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnNewGame.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNewGame.FlatAppearance.BorderSize = 0;
            this.btnNewGame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewGame.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnNewGame.Location = new System.Drawing.Point(17, 511);
            this.btnNewGame.Margin = new System.Windows.Forms.Padding(0);
            this.btnNewGame.Name = "btnNewGame";
            this.btnNewGame.Size = new System.Drawing.Size(177, 40);
            this.btnNewGame.TabIndex = 49;
            this.btnNewGame.UseVisualStyleBackColor = false;
            this.btnNewGame.Click += new System.EventHandler(this.btnNewGame_Click);
            this.btnNewGame.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNewGame_MouseDown);
            this.btnNewGame.MouseEnter += new System.EventHandler(this.btnNewGame_MouseEnter);
            this.btnNewGame.MouseLeave += new System.EventHandler(this.btnNewGame_MouseLeave);
            // 
            // btnFlagRun
            // 
            this.btnFlagRun.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.btnFlagRun.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFlagRun.FlatAppearance.BorderSize = 0;
            this.btnFlagRun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlagRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnFlagRun.Location = new System.Drawing.Point(253, -3);
            this.btnFlagRun.Margin = new System.Windows.Forms.Padding(0);
            this.btnFlagRun.Name = "btnFlagRun";
            this.btnFlagRun.Size = new System.Drawing.Size(119, 34);
            this.btnFlagRun.TabIndex = 61;
            this.btnFlagRun.Tag = "FLAG_RUN";
            this.btnFlagRun.UseVisualStyleBackColor = false;
            this.btnFlagRun.Click += new System.EventHandler(this.btnFlagRun_Click);
            this.btnFlagRun.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFlagRun_MouseDown);
            this.btnFlagRun.MouseEnter += new System.EventHandler(this.btnFlagRun_MouseEnter);
            this.btnFlagRun.MouseLeave += new System.EventHandler(this.btnFlagRun_MouseLeave);
            this.btnFlagRun.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFlagRun_MouseUp);
            // 
            // btnTeamClash
            // 
            this.btnTeamClash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.btnTeamClash.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnTeamClash.FlatAppearance.BorderSize = 0;
            this.btnTeamClash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTeamClash.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnTeamClash.Location = new System.Drawing.Point(140, -3);
            this.btnTeamClash.Margin = new System.Windows.Forms.Padding(0);
            this.btnTeamClash.Name = "btnTeamClash";
            this.btnTeamClash.Size = new System.Drawing.Size(111, 34);
            this.btnTeamClash.TabIndex = 60;
            this.btnTeamClash.Tag = "TEAM_CLASH";
            this.btnTeamClash.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTeamClash.UseVisualStyleBackColor = false;
            this.btnTeamClash.Click += new System.EventHandler(this.btnTeamClash_Click);
            this.btnTeamClash.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTeamClash_MouseDown);
            this.btnTeamClash.MouseEnter += new System.EventHandler(this.btnTeamClash_MouseEnter);
            this.btnTeamClash.MouseLeave += new System.EventHandler(this.btnTeamClash_MouseLeave);
            this.btnTeamClash.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTeamClash_MouseUp);
            // 
            // btnAllGames
            // 
            this.btnAllGames.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.btnAllGames.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAllGames.FlatAppearance.BorderSize = 0;
            this.btnAllGames.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAllGames.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnAllGames.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnAllGames.Location = new System.Drawing.Point(21, -3);
            this.btnAllGames.Margin = new System.Windows.Forms.Padding(0);
            this.btnAllGames.Name = "btnAllGames";
            this.btnAllGames.Size = new System.Drawing.Size(46, 34);
            this.btnAllGames.TabIndex = 58;
            this.btnAllGames.Tag = "ALL";
            this.btnAllGames.UseVisualStyleBackColor = false;
            this.btnAllGames.Click += new System.EventHandler(this.btnAllGames_Click);
            this.btnAllGames.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAllGames_MouseDown);
            this.btnAllGames.MouseEnter += new System.EventHandler(this.btnAllGames_MouseEnter);
            this.btnAllGames.MouseLeave += new System.EventHandler(this.btnAllGames_MouseLeave);
            this.btnAllGames.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAllGames_MouseUp);
            // 
            // btnClash
            // 
            this.btnClash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.btnClash.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClash.FlatAppearance.BorderSize = 0;
            this.btnClash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClash.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnClash.Location = new System.Drawing.Point(69, -3);
            this.btnClash.Margin = new System.Windows.Forms.Padding(0);
            this.btnClash.Name = "btnClash";
            this.btnClash.Size = new System.Drawing.Size(69, 34);
            this.btnClash.TabIndex = 59;
            this.btnClash.Tag = "CLASH";
            this.btnClash.UseVisualStyleBackColor = false;
            this.btnClash.Click += new System.EventHandler(this.btnClash_Click);
            this.btnClash.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnClash_MouseDown);
            this.btnClash.MouseEnter += new System.EventHandler(this.btnClash_MouseEnter);
            this.btnClash.MouseLeave += new System.EventHandler(this.btnClash_MouseLeave);
            this.btnClash.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClash_MouseUp);
            // 
            // openGameRoomsContainer
            // 
            this.openGameRoomsContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(242)))), ((int)(((byte)(254)))));
            this.openGameRoomsContainer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.openGameRoomsContainer.Location = new System.Drawing.Point(19, 44);
            this.openGameRoomsContainer.Name = "openGameRoomsContainer";
            this.openGameRoomsContainer.Size = new System.Drawing.Size(334, 453);
            this.openGameRoomsContainer.TabIndex = 62;
            this.openGameRoomsContainer.WrapContents = false;
            // 
            // OpenGames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.openGameRoomsContainer);
            this.Controls.Add(this.btnFlagRun);
            this.Controls.Add(this.btnTeamClash);
            this.Controls.Add(this.btnAllGames);
            this.Controls.Add(this.btnClash);
            this.Controls.Add(this.btnPrevGameBatch);
            this.Controls.Add(this.btnNextGameBatch);
            this.Controls.Add(this.btnQuickJoin);
            this.Controls.Add(this.btnNewGame);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OpenGames";
            this.Size = new System.Drawing.Size(402, 595);
            this.ResumeLayout(false);

        }

        #endregion

        public OpenGames()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the paint styles apply to the fully built control;
            // the image assignments are then batched between SuspendLayout and ResumeLayout.
            ReduceFlickering();
            this.SuspendLayout();
            SetDefaultImages();
            this.ResumeLayout();
        }

        private void ReduceFlickering() {
            // With all painting done in WM_PAINT into an off-screen buffer, the frequent
            // background-image swaps redraw without a visible erase step.
            this.SetStyle(
                  ControlStyles.UserPaint |
                  ControlStyles.AllPaintingInWmPaint |
                  ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void SetDefaultImages()
        {
            this.BackgroundImage = Utils.GetImage("HUB", "games_box.png");
            // buttons
            this.btnNewGame.BackgroundImage = Utils.GetImage("HUB", "new_game_btn_up.png");
            this.btnQuickJoin.BackgroundImage = Utils.GetImage("HUB", "quick_join_btn_up.png");
            // Only ALL starts pressed, matching the default activeButton of 0; the other tabs
            // start in their up look.
            this.btnAllGames.BackgroundImage = Utils.GetImage("HUB", "all_tab_pressed.png");
            this.btnClash.BackgroundImage = Utils.GetImage("HUB", "clash_tab_up.png");
            this.btnTeamClash.BackgroundImage = Utils.GetImage("HUB", "team_clash_tab_up.png");
            this.btnFlagRun.BackgroundImage = Utils.GetImage("HUB", "flag_tab_up.png");
            // Arrows
            this.btnPrevGameBatch.BackgroundImage = Utils.GetImage("General", "arrow_up_disabled.png");
            this.btnNextGameBatch.BackgroundImage = Utils.GetImage("General", "arrow_down_disabled.png");
        }

        /// <summary>
        /// Only the tab whose index equals activeButton gets its pressed image; a value outside 0
        /// to 3 changes nothing.
        /// </summary>
        private void ShowActiveTabPressed() {
            if (activeButton == 0) { this.btnAllGames.BackgroundImage = Utils.GetImage("HUB", "all_tab_pressed.png"); }
            if (activeButton == 1) { this.btnClash.BackgroundImage = Utils.GetImage("HUB", "clash_tab_pressed.png"); }
            if (activeButton == 2) { this.btnTeamClash.BackgroundImage = Utils.GetImage("HUB", "team_clash_tab_pressed.png"); }
            if (activeButton == 3) { this.btnFlagRun.BackgroundImage = Utils.GetImage("HUB", "flag_tab_pressed.png"); }
        }

        /// <summary>
        /// Gives every tab except the active one its up image. Together with ShowActiveTabPressed
        /// each tab gets exactly one image, and since the two methods touch different buttons,
        /// their call order does not matter. Example: activeButton 2 sets ALL, CLASH and FLAG_RUN
        /// up and TEAM_CLASH pressed.
        /// </summary>
        private void ShowInactiveTabsUp() {
            if (activeButton != 0) { this.btnAllGames.BackgroundImage = Utils.GetImage("HUB", "all_tab_up.png"); }
            if (activeButton != 1) { this.btnClash.BackgroundImage = Utils.GetImage("HUB", "clash_tab_up.png"); }
            if (activeButton != 2) { this.btnTeamClash.BackgroundImage = Utils.GetImage("HUB", "team_clash_tab_up.png"); }
            if (activeButton != 3) { this.btnFlagRun.BackgroundImage = Utils.GetImage("HUB", "flag_tab_up.png"); }
        }

        /// <summary>
        /// Only plays the click sound; the handler changes no state in this control.
        /// </summary>
        private void btnNewGame_Click(object sender, System.EventArgs e)
        {
            Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);
        }

        /// <summary>
        /// No MouseUp handler is attached here, so the down image stays until MouseLeave or
        /// MouseEnter replaces it.
        /// </summary>
        private void btnNewGame_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnNewGame.BackgroundImage = Utils.GetImage("HUB", "new_game_btn_down.png");
        }

        private void btnNewGame_MouseLeave(object sender, System.EventArgs e)
        {
            this.btnNewGame.BackgroundImage = Utils.GetImage("HUB", "new_game_btn_up.png");
        }

        private void btnNewGame_MouseEnter(object sender, System.EventArgs e)
        {
            this.btnNewGame.BackgroundImage = Utils.GetImage("HUB", "new_game_btn_over.png");
        }
        
        private void btnQuickJoin_Click(object sender, System.EventArgs e)
        {
            Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);
        }

        private void btnQuickJoin_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnQuickJoin.BackgroundImage = Utils.GetImage("HUB", "quick_join_btn_down.png");
        }

        private void btnQuickJoin_MouseEnter(object sender, System.EventArgs e)
        {
            this.btnQuickJoin.BackgroundImage = Utils.GetImage("HUB", "quick_join_btn_over.png");
        }
        private void btnQuickJoin_MouseLeave(object sender, System.EventArgs e)
        {
            this.btnQuickJoin.BackgroundImage = Utils.GetImage("HUB", "quick_join_btn_up.png");
        }

        /// <summary>
        /// Shows the down image even when ALL is already the active tab; the MouseUp repaint then
        /// restores pressed.
        /// </summary>
        private void btnAllGames_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnAllGames.BackgroundImage = Utils.GetImage("HUB", "all_tab_down.png");
        }

        /// <summary>
        /// Skips the hover image for the active tab so it keeps showing pressed while the pointer
        /// is over it.
        /// </summary>
        private void btnAllGames_MouseEnter(object sender, System.EventArgs e)
        {
            if (activeButton != 0) { this.btnAllGames.BackgroundImage = Utils.GetImage("HUB", "all_tab_over.png"); }
        }

        /// <summary>
        /// Windows Forms raises Click before MouseUp, so activeButton already holds the new index
        /// here. Example: with CLASH active, clicking ALL sets 0 in Click, then this repaint shows
        /// CLASH up and ALL pressed.
        /// </summary>
        private void btnAllGames_MouseUp(object sender, MouseEventArgs e)
        {
            ShowInactiveTabsUp();
            this.ShowActiveTabPressed();

        }

        /// <summary>
        /// Clears a hover or down image left on this tab. Example: hovering ALL while CLASH is
        /// active shows the over image, and leaving sets ALL back to up.
        /// </summary>
        private void btnAllGames_MouseLeave(object sender, System.EventArgs e)
        {     
            ShowInactiveTabsUp();
            this.ShowActiveTabPressed();
        }

        /// <summary>
        /// Tab clicks use the GAME_MODE_CHANGE sound rather than BTN_CLICK; setting the index
        /// repaints nothing, and the image update is left to MouseUp and MouseLeave.
        /// </summary>
        private void btnAllGames_Click(object sender, System.EventArgs e)
        {
            // Play tab click sound then mark ALL tab as active
            Utils.PlaySound(SharedConst.SOUNDS.GAME_MODE_CHANGE);
            this.activeButton = 0;
        }

        private void btnClash_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnClash.BackgroundImage = Utils.GetImage("HUB", "clash_tab_down.png");
        }

        private void btnClash_MouseEnter(object sender, System.EventArgs e)
        {
            if (activeButton != 1) { this.btnClash.BackgroundImage = Utils.GetImage("HUB", "clash_tab_over.png"); }
        }
        /// <summary>
        /// The calls run in the opposite order to the ALL tab's handler; the result is the same
        /// because the two methods change different tabs.
        /// </summary>
        private void btnClash_MouseUp(object sender, MouseEventArgs e)
        {
            ShowActiveTabPressed();
            ShowInactiveTabsUp();
        }

        private void btnClash_MouseLeave(object sender, System.EventArgs e)
        {
            ShowInactiveTabsUp();
            ShowActiveTabPressed();
        }
        private void btnClash_Click(object sender, System.EventArgs e)
        {
            // Play tab click sound then mark Clash tab as active
            Utils.PlaySound(SharedConst.SOUNDS.GAME_MODE_CHANGE);
            // Index 1 is the value that ShowActiveTabPressed maps to the Clash tab.
            this.activeButton = 1;
        }

        private void btnTeamClash_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnTeamClash.BackgroundImage = Utils.GetImage("HUB", "team_clash_tab_down.png");
        }

        private void btnTeamClash_MouseEnter(object sender, System.EventArgs e)
        {
            // Same hover rule as the other tabs: no over image while this tab is the active one.
            if (activeButton != 2) { this.btnTeamClash.BackgroundImage = Utils.GetImage("HUB", "team_clash_tab_over.png"); }
        }

        private void btnTeamClash_MouseUp(object sender, MouseEventArgs e)
        {
            ShowActiveTabPressed();
            ShowInactiveTabsUp();
        }

        private void btnTeamClash_MouseLeave(object sender, System.EventArgs e)
        {
            ShowInactiveTabsUp();
            ShowActiveTabPressed();
        }
        private void btnTeamClash_Click(object sender, System.EventArgs e)
        {
            // Play tab click sound then mark Team Clash tab as active
            Utils.PlaySound(SharedConst.SOUNDS.GAME_MODE_CHANGE);
            // Index 2 is the value that ShowActiveTabPressed maps to the Team Clash tab.
            this.activeButton = 2;
        }

        private void btnFlagRun_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnFlagRun.BackgroundImage = Utils.GetImage("HUB", "flag_tab_down.png");
        }

        private void btnFlagRun_MouseEnter(object sender, System.EventArgs e)
        {
            if (activeButton != 3) { this.btnFlagRun.BackgroundImage = Utils.GetImage("HUB", "flag_tab_over.png"); }
        }

        private void btnFlagRun_MouseUp(object sender, MouseEventArgs e)
        {
            ShowActiveTabPressed();
            ShowInactiveTabsUp();
        }
        private void btnFlagRun_MouseLeave(object sender, System.EventArgs e)
        {
            ShowInactiveTabsUp();
            ShowActiveTabPressed();
        }
        private void btnFlagRun_Click(object sender, System.EventArgs e)
        {
            // Play tab click sound then mark Flag run tab as active
            Utils.PlaySound(SharedConst.SOUNDS.GAME_MODE_CHANGE);
            // Index 3 is the value that ShowActiveTabPressed maps to the Flag Run tab.
            this.activeButton = 3;
        }

        private void btnPrevGameBatch_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnPrevGameBatch.BackgroundImage = Utils.GetImage("General", "arrow_up_pressed.png");
        }

        private void btnPrevGameBatch_MouseEnter(object sender, System.EventArgs e)
        {
            this.btnPrevGameBatch.BackgroundImage = Utils.GetImage("General", "arrow_up_over.png");
        }

        /// <summary>
        /// Picks the resting image from the current Enabled flag, so leaving the arrow restores the
        /// look that the state property last chose.
        /// </summary>
        private void btnPrevGameBatch_MouseLeave(object sender, System.EventArgs e)
        {
            if (this.btnPrevGameBatch.Enabled)
            {
                this.btnPrevGameBatch.BackgroundImage = Utils.GetImage("General", "arrow_up_up.png");
            }
            else
                this.btnPrevGameBatch.BackgroundImage = Utils.GetImage("General", "arrow_up_disabled.png");
        }
        /// <summary>
        /// Only plays the click sound; this handler does not change which batch is shown.
        /// </summary>
        private void btnPrevGameBatch_Click(object sender, System.EventArgs e)
        {
            // Play click sound
            Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);
        }


        private void btnNextGameBatch_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnNextGameBatch.BackgroundImage = Utils.GetImage("General", "arrow_down_pressed.png");
        }

        private void btnNextGameBatch_MouseEnter(object sender, System.EventArgs e)
        {
            this.btnNextGameBatch.BackgroundImage = Utils.GetImage("General", "arrow_down_over.png");
        }
        /// <summary>
        /// Same rule as the up arrow: the resting image follows Enabled, with the disabled image
        /// when the arrow is off.
        /// </summary>
        private void btnNextGameBatch_MouseLeave(object sender, System.EventArgs e)
        {
            if (this.btnNextGameBatch.Enabled)
            {
                this.btnNextGameBatch.BackgroundImage = Utils.GetImage("General", "arrow_down_up.png");
            }
            else
                this.btnNextGameBatch.BackgroundImage = Utils.GetImage("General", "arrow_down_disabled.png");
        }
        private void btnNextGameBatch_Click(object sender, System.EventArgs e)
        {
            // Play click sound
            Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);
        }


        // Set button State for controls outside this user control to manage
        internal bool PrevGameBatchBtnState
        {
            // Reports the button's Enabled flag directly; no separate field is kept.
            get
            {
                return btnPrevGameBatch.Enabled;
            }
            set
            {
                // The image is chosen before Enabled is set. Example: false gives
                // arrow_up_disabled and a disabled button, and true gives arrow_up_up.
                btnPrevGameBatch.BackgroundImage = value ? Utils.GetImage("General", "arrow_up_up.png"): Utils.GetImage("General", "arrow_up_disabled.png");
                btnPrevGameBatch.Enabled = value;
            }
        }

        // Set button State for controls outside this user control to manage
        internal bool NextGameBatchBtnState {
            get { return btnNextGameBatch.Enabled; }
            set {
                // Here Enabled is set before the image; the order does not matter because the two
                // assignments are independent.
                btnNextGameBatch.Enabled = value;
                btnNextGameBatch.BackgroundImage = value ? Utils.GetImage("General", "arrow_down_up.png") : Utils.GetImage("General", "arrow_down_disabled.png");
            }
        }

        // Set button State for controls outside this user control to manage
        internal bool EnableRoomViewTabs
        {
            // Write-only: switches all four tabs on or off together without touching activeButton,
            // the tab images, the arrows or the action buttons.
            set
            {
                this.btnAllGames.Enabled = value;
                this.btnClash.Enabled = value;
                this.btnTeamClash.Enabled = value;
                this.btnFlagRun.Enabled = value;
            }
        }
    }
}
