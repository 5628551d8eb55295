/*
 * Shows two switchable lists that share one pair of up and down arrows: a friends panel of
 * BuddyControl rows and an all-players panel of name labels, stacked at the same spot with one
 * visible at a time, chosen by tabViewed. The friends list scrolls one row per click by hiding
 * rows above a five-row window whose end is friendsInListPointer. The all-players list pages
 * thirteen labels at a time, tracked by allPlayersInListPointer and currentDisplayedPlayersNum.
 * Each list or tab change ends in SetPrevNextArrowsStatus, which enables each arrow and picks its
 * image from those counters.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TalsaTo;
using WelmeTix.Interfaces;

namespace WelmeTix.Controls
{
    public class FriendsContainer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Friends window height in rows: the top row of the window is friendsInListPointer minus
        /// this, and rows above it are hidden.
        /// </summary>
        const int NUMBER_OF_DISPLAYED_FRIENDS_IN_LIST = 5;
        /// <summary>
        /// All-players page size; paging forward from the start gives pages that begin at 0, 13, 26
        /// and so on.
        /// </summary>
        const int NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST = 13;
        
        private System.ComponentModel.IContainer components;

        #region Form Designer variables

        internal FlowLayoutPanel friendsflowLayoutPanel;
        internal Button btnAddFriend;
        internal Button btnIgnoreFriends;
        internal Button btnPrevFriend;
        internal Button btnNextFriend;
        LinkLabel btnAllPlayersView;
        LinkLabel btnFriendsView;
        /// <summary>
        /// Sits at the same location as friendsflowLayoutPanel and starts hidden; the tab clicks
        /// swap which of the two panels is visible.
        /// </summary>
        internal FlowLayoutPanel AllPlayersFayoutPanel;

        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.friendsflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddFriend = new System.Windows.Forms.Button();
            this.btnIgnoreFriends = Utils.NewFlatButton("btnIgnoreFriends", "Ignored", 178, 372, 54, 31);
            this.btnPrevFriend = new System.Windows.Forms.Button();
            this.btnNextFriend = new System.Windows.Forms.Button();
            this.btnAllPlayersView = new System.Windows.Forms.LinkLabel();
            this.btnFriendsView = new System.Windows.Forms.LinkLabel();
            this.AllPlayersFayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();

            this.friendsflowLayoutPanel.BackColor = System.Drawing.Color.FromArgb(231, 242, 255);
            this.friendsflowLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.friendsflowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.friendsflowLayoutPanel.Location = new System.Drawing.Point(16, 45);
            this.friendsflowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.friendsflowLayoutPanel.Name = "friendsflowLayoutPanel";
            this.friendsflowLayoutPanel.Size = new System.Drawing.Size(175, 310);
            this.friendsflowLayoutPanel.TabIndex = 22;
            this.friendsflowLayoutPanel.WrapContents = false;

            this.btnAddFriend.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnAddFriend.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAddFriend.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAddFriend.FlatAppearance.BorderSize = 0;
            this.btnAddFriend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddFriend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddFriend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddFriend.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnAddFriend.Location = new System.Drawing.Point(58, 372);
            this.btnAddFriend.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddFriend.Name = "btnAddFriend";
            this.btnAddFriend.Size = new System.Drawing.Size(118, 31);
            this.btnAddFriend.TabIndex = 23;
            this.btnAddFriend.UseVisualStyleBackColor = false;
            this.btnAddFriend.MouseLeave += new System.EventHandler(this.btnAddFriend_MouseLeave);
            this.btnAddFriend.Click += new System.EventHandler(this.btnAddFriend_Click);
            this.btnAddFriend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAddFriend_MouseDown);
            this.btnAddFriend.MouseEnter += new System.EventHandler(this.btnAddFriend_MouseEnter);
            this.btnAddFriend.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAddFriend_MouseUp);

            this.btnIgnoreFriends.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnIgnoreFriends.Margin = new System.Windows.Forms.Padding(0);
            this.btnIgnoreFriends.TabIndex = 59;

            this.btnPrevFriend.BackColor = System.Drawing.Color.FromArgb(231, 242, 255);
            this.btnPrevFriend.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPrevFriend.Enabled = false;
            this.btnPrevFriend.FlatAppearance.BorderSize = 0;
            this.btnPrevFriend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPrevFriend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPrevFriend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevFriend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnPrevFriend.Location = new System.Drawing.Point(191, 45);
            this.btnPrevFriend.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrevFriend.Name = "btnPrevFriend";
            this.btnPrevFriend.Size = new System.Drawing.Size(16, 24);
            this.btnPrevFriend.TabIndex = 55;
            this.btnPrevFriend.UseVisualStyleBackColor = false;
            this.btnPrevFriend.MouseLeave += new System.EventHandler(this.btnPrevFriend_MouseLeave);
            this.btnPrevFriend.Click += new System.EventHandler(this.btnPrevFriend_Click);
            this.btnPrevFriend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPrevFriend_MouseDown);
            this.btnPrevFriend.MouseEnter += new System.EventHandler(this.btnPrevFriend_MouseEnter);

            this.btnNextFriend.BackColor = System.Drawing.Color.FromArgb(231, 242, 255);
            this.btnNextFriend.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNextFriend.Enabled = false;
            this.btnNextFriend.FlatAppearance.BorderSize = 0;
            this.btnNextFriend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNextFriend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNextFriend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextFriend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnNextFriend.Location = new System.Drawing.Point(191, 332);
            this.btnNextFriend.Margin = new System.Windows.Forms.Padding(0);
            this.btnNextFriend.Name = "btnNextFriend";
            this.btnNextFriend.Size = new System.Drawing.Size(16, 24);
            this.btnNextFriend.TabIndex = 54;
            this.btnNextFriend.UseVisualStyleBackColor = false;
            this.btnNextFriend.MouseLeave += new System.EventHandler(this.btnNextFriend_MouseLeave);
            this.btnNextFriend.Click += new System.EventHandler(this.btnNextFriend_Click);
            this.btnNextFriend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNextFriend_MouseDown);
            this.btnNextFriend.MouseEnter += new System.EventHandler(this.btnNextFriend_MouseEnter);

            this.btnAllPlayersView.BackColor = System.Drawing.Color.LightGray;
            this.btnAllPlayersView.Location = new System.Drawing.Point(94, -2);
            this.btnAllPlayersView.Margin = new System.Windows.Forms.Padding(0);
            this.btnAllPlayersView.Name = "btnAllPlayersView";
            this.btnAllPlayersView.Size = new System.Drawing.Size(46, 34);
            this.btnAllPlayersView.TabIndex = 56;
            this.btnAllPlayersView.MouseLeave += new System.EventHandler(this.btnAllPlayersView_MouseLeave);
            this.btnAllPlayersView.Click += new System.EventHandler(this.btnAllPlayersView_Click);
            this.btnAllPlayersView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAllPlayersView_MouseDown);
            this.btnAllPlayersView.MouseEnter += new System.EventHandler(this.btnAllPlayersView_MouseEnter);
            this.btnAllPlayersView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAllPlayersView_MouseUp);

            this.btnFriendsView.BackColor = System.Drawing.Color.DarkGray;
            this.btnFriendsView.Location = new System.Drawing.Point(19, -2);
            this.btnFriendsView.Margin = new System.Windows.Forms.Padding(0);
            this.btnFriendsView.Name = "btnFriendsView";
            this.btnFriendsView.Size = new System.Drawing.Size(74, 34);
            this.btnFriendsView.TabIndex = 57;
            this.btnFriendsView.MouseLeave += new System.EventHandler(this.btnFriendsView_MouseLeave);
            this.btnFriendsView.Click += new System.EventHandler(this.btnFriendsView_Click);
            this.btnFriendsView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFriendsView_MouseDown);
            this.btnFriendsView.MouseEnter += new System.EventHandler(this.btnFriendsView_MouseEnter);
            this.btnFriendsView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFriendsView_MouseUp);

            /// 
            /// AllPlayersFayoutPanel
            /// 
            this.AllPlayersFayoutPanel.BackColor = System.Drawing.Color.FromArgb(231, 242, 255);
            this.AllPlayersFayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.AllPlayersFayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.AllPlayersFayoutPanel.Font = new System.Drawing.Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.AllPlayersFayoutPanel.Location = new System.Drawing.Point(16, 45);
            this.AllPlayersFayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.AllPlayersFayoutPanel.Name = "AllPlayersFayoutPanel";
            this.AllPlayersFayoutPanel.Size = new System.Drawing.Size(175, 301);
            this.AllPlayersFayoutPanel.TabIndex = 58;
            this.AllPlayersFayoutPanel.Visible = false;
            this.AllPlayersFayoutPanel.WrapContents = false;
            /// 
            /// FriendsContainer
            /// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.AllPlayersFayoutPanel);
            this.Controls.Add(this.btnFriendsView);
            this.Controls.Add(this.btnAllPlayersView);

            this.Controls.Add(this.btnPrevFriend);
            this.Controls.Add(this.btnNextFriend);
            this.Controls.Add(this.friendsflowLayoutPanel);
            this.Controls.Add(this.btnAddFriend);
            this.Controls.Add(this.btnIgnoreFriends);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FriendsContainer";
            this.Size = new System.Drawing.Size(235, 451);
            this.ResumeLayout(false);

        }
        
        #endregion

        #region Events

        private enum tabs
        {
            ViewAll,
            ViewFriends
        }
        /// <summary>
        /// Starts on ViewFriends to match the designer state, where only the friends panel is
        /// visible and SetDefaultImages draws the friends tab as pressed.
        /// </summary>
        tabs tabViewed = tabs.ViewFriends;

        #region ViewAll Tab

        /// <summary>
        /// Switches panels only when coming from the friends tab, so a click on the tab already
        /// shown does nothing; the arrows are then recomputed from the all-players counters.
        /// </summary>
        private void btnAllPlayersView_Click(object sender, EventArgs e)
        {
            if (tabViewed == tabs.ViewFriends)
            {
                tabViewed = tabs.ViewAll;
                btnFriendsView.BackgroundImage = Utils.GetImage("HUB", "friends_tab_up.png");
                btnAllPlayersView.BackgroundImage = Utils.GetImage("HUB", "all_selected.png");
                AllPlayersFayoutPanel.Visible = true;
                friendsflowLayoutPanel.Visible = false;
                SetPrevNextArrowsStatus();
            }
        }

        /// <summary>
        /// The hover and press images apply only while this tab is not the active one, so the
        /// selected image of an active tab is left alone.
        /// </summary>
        private void btnAllPlayersView_MouseDown(object sender, MouseEventArgs e)
        {
            if (tabViewed == tabs.ViewFriends)
                btnAllPlayersView.BackgroundImage = Utils.GetImage("HUB", "all_pressed.png");
        }

        private void btnAllPlayersView_MouseEnter(object sender, EventArgs e)
        {
            if (tabViewed == tabs.ViewFriends)
                btnAllPlayersView.BackgroundImage = Utils.GetImage("HUB", "all_mouseover.png");
        }

        private void btnAllPlayersView_MouseUp(object sender, MouseEventArgs e)
        {
            if (tabViewed == tabs.ViewFriends)
                btnAllPlayersView.BackgroundImage = Utils.GetImage("HUB", "all_mouseover.png");
        }

        /// <summary>
        /// Puts back whichever resting image matches the tab's state, undoing any hover or press
        /// image.
        /// </summary>
        private void btnAllPlayersView_MouseLeave(object sender, EventArgs e)
        {
            if (tabViewed == tabs.ViewFriends)
                btnAllPlayersView.BackgroundImage = Utils.GetImage("HUB", "all_notselected.png");
            else
                btnAllPlayersView.BackgroundImage = Utils.GetImage("HUB", "all_selected.png");
        }

        #endregion

        #region ViewFriends Tab

        /// <summary>
        /// Mirror of btnAllPlayersView_Click: acts only when leaving the all-players tab, then
        /// recomputes the arrows from the friends counters.
        /// </summary>
        private void btnFriendsView_Click(object sender, EventArgs e)
        {
            if (tabViewed == tabs.ViewAll)
            {
                tabViewed = tabs.ViewFriends;
                btnFriendsView.BackgroundImage = Utils.GetImage("HUB", "friends_tab_pressed.png");
                btnAllPlayersView.BackgroundImage = Utils.GetImage("HUB", "all_notselected.png");
                AllPlayersFayoutPanel.Visible = false;
                friendsflowLayoutPanel.Visible = true;
                SetPrevNextArrowsStatus();
            }
        }

        private void btnFriendsView_MouseDown(object sender, MouseEventArgs e)
        {
            if (tabViewed == tabs.ViewAll)
                btnFriendsView.BackgroundImage = Utils.GetImage("HUB", "friends_tab_down.png");
        }

        private void btnFriendsView_MouseEnter(object sender, EventArgs e)
        {
            if (tabViewed == tabs.ViewAll)
                btnFriendsView.BackgroundImage = Utils.GetImage("HUB", "friends_tab_over.png");
        }

        private void btnFriendsView_MouseLeave(object sender, EventArgs e)
        {
            if (tabViewed == tabs.ViewAll)
                btnFriendsView.BackgroundImage = Utils.GetImage("HUB", "friends_tab_up.png");
        }

        /// <summary>
        /// Unlike the other friends-tab mouse handlers, this one also acts while the tab is active,
        /// restoring the pressed image that marks it as selected.
        /// </summary>
        private void btnFriendsView_MouseUp(object sender, MouseEventArgs e)
        {
            if (tabViewed == tabs.ViewAll)
                btnFriendsView.BackgroundImage = Utils.GetImage("HUB", "friends_tab_over.png");
            else
                btnFriendsView.BackgroundImage = Utils.GetImage("HUB", "friends_tab_pressed.png");
        }

        #endregion

        #region Add Friend BTN
        private void btnAddFriend_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnAddFriend.BackgroundImage = Utils.GetImage("HUB", "add_friend_btn_down.png");
        }

        private void btnAddFriend_MouseEnter(object sender, EventArgs e)
        {
            this.btnAddFriend.BackgroundImage = Utils.GetImage("HUB", "add_friend_btn_over.png");
        }

        private void btnAddFriend_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnAddFriend.BackgroundImage = Utils.GetImage("HUB", "add_friend_btn_up.png");
        }

        private void btnAddFriend_MouseLeave(object sender, EventArgs e)
        {
            this.btnAddFriend.BackgroundImage = Utils.GetImage("HUB", "add_friend_btn_up.png");
        }


        /// <summary>
        /// The click only plays the button sound; nothing in this handler adds a friend.
        /// </summary>
        private void btnAddFriend_Click(object sender, EventArgs e)
        {
            Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);
        }
        #endregion

        #region Prev and Next BTN
        /// <summary>
        /// SuspendLayout and ResumeLayout wrap the visibility changes so the panel lays out once
        /// after all of them.
        /// </summary>
        private void btnPrevFriend_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            if (tabViewed == tabs.ViewFriends)
            {
                // After the decrement, the pointer minus 5 is the top row of the new window, which
                // is shown again. The arrow is enabled only while the pointer is above 5, so this
                // index is zero or more.
                friendsInListPointer--;
                friendsflowLayoutPanel.Controls[friendsInListPointer - NUMBER_OF_DISPLAYED_FRIENDS_IN_LIST].Visible = true;
            }
            else if (tabViewed == tabs.ViewAll)
            {
                // The page in view runs from shownPageStart to the pointer; it is hidden, then the
                // page ending at its start is shown. Example with 30 players showing 26..29: the
                // pointer becomes 26, 26 > 13 gives 13 rows, so 13..25 appear.
                int shownPageStart = allPlayersInListPointer - currentDisplayedPlayersNum;
                for (int i = shownPageStart; i < allPlayersInListPointer; i++)
                {
                    AllPlayersFayoutPanel.Controls[i].Visible = false;
                }
                allPlayersInListPointer = shownPageStart;
                if (allPlayersInListPointer > NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST)
                    currentDisplayedPlayersNum = NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST;
                else
                    currentDisplayedPlayersNum = allPlayersInListPointer;
                for (int i = allPlayersInListPointer - currentDisplayedPlayersNum; i < allPlayersInListPointer; i++)
                {
                    AllPlayersFayoutPanel.Controls[i].Visible = true;
                }
            }
            SetPrevNextArrowsStatus();
            this.ResumeLayout();
        }

        /// <summary>
        /// Press and hover images are set directly; leaving the arrow goes through
        /// SetPrevNextArrowsStatus instead.
        /// </summary>
        private void btnPrevFriend_MouseDown(object sender, MouseEventArgs e)
        {
            btnPrevFriend.BackgroundImage = Utils.GetImage("General", "arrow_up_pressed.png");
        }

        private void btnPrevFriend_MouseEnter(object sender, EventArgs e)
        {
            btnPrevFriend.BackgroundImage = Utils.GetImage("General", "arrow_up_over.png");
        }

        /// <summary>
        /// Restores the image that matches whether the arrow is enabled, rather than one fixed
        /// image.
        /// </summary>
        private void btnPrevFriend_MouseLeave(object sender, EventArgs e)
        {
            SetPrevNextArrowsStatus();
        }

        private void btnNextFriend_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            if (tabViewed == tabs.ViewFriends)
            {
                // Hides the current top row before moving the window end down by one. Example with
                // 7 friends and pointer 5: row 0 hides and the pointer becomes 6; at 7 the Next
                // arrow turns off.
                friendsflowLayoutPanel.Controls[friendsInListPointer - NUMBER_OF_DISPLAYED_FRIENDS_IN_LIST].Visible = false;
                friendsInListPointer++;
            }
            else if (tabViewed == tabs.ViewAll)
            {
                // The old page bounds are saved so that page can be hidden after the counters
                // move.
                int oldNumPlayerDisplayed = currentDisplayedPlayersNum;
                int oldPlayersInListPointer = allPlayersInListPointer;
                int totalNumberOfPlayers = AllPlayersFayoutPanel.Controls.Count;
                int playersLeft = totalNumberOfPlayers - allPlayersInListPointer;

                // A full page is taken when at least 13 rows remain, otherwise the remainder. With
                // 30 players and pointer 13 the pointer goes to 26 with 13 shown; from there 4
                // remain, so the pointer becomes 30 and rows 26..29 show.
                if (playersLeft >= NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST)
                {
                    allPlayersInListPointer += NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST;
                    currentDisplayedPlayersNum = NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST;
                }
                else
                {
                    allPlayersInListPointer += playersLeft;
                    currentDisplayedPlayersNum = playersLeft;
                }

                for (int i = oldPlayersInListPointer - oldNumPlayerDisplayed; i < oldPlayersInListPointer; i++)
                {
                    AllPlayersFayoutPanel.Controls[i].Visible = false;
                }

                for (int i = allPlayersInListPointer - currentDisplayedPlayersNum; i < allPlayersInListPointer; i++)
                {
                    AllPlayersFayoutPanel.Controls[i].Visible = true;
                }
            }
            SetPrevNextArrowsStatus();
            this.ResumeLayout();
        }

        private void btnNextFriend_MouseDown(object sender, MouseEventArgs e)
        {
                btnNextFriend.BackgroundImage = Utils.GetImage("General", "arrow_down_pressed.png");
        }

        private void btnNextFriend_MouseEnter(object sender, EventArgs e)
        {
                btnNextFriend.BackgroundImage = Utils.GetImage("General", "arrow_down_over.png");
        }

        private void btnNextFriend_MouseLeave(object sender, EventArgs e)
        {
                SetPrevNextArrowsStatus();
        }
        #endregion
        #endregion

        #region Utils

        /// <summary>
        /// Turns on owner painting with buffered drawing for the control; the constructor calls it
        /// once after the designer setup.
        /// </summary>
        private void ReduceFlickering()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        
        /// <summary>
        /// The label's Name is the player's name, which is how PopulateAllUsersList and
        /// UpdateAllPlayersList find it again with Controls.Find. UpdateAllPlayersList disposes the
        /// Font created here when it removes the label.
        /// </summary>
        private System.Windows.Forms.Label CreatePlayerNameLabel(string playerName)
        {

            System.Windows.Forms.Label lblPlayerName = new System.Windows.Forms.Label();
            lblPlayerName.ForeColor = System.Drawing.Color.FromArgb(19, 124, 255);
            lblPlayerName.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            lblPlayerName.BackColor = System.Drawing.Color.FromArgb(231, 242, 255);
            lblPlayerName.Text = playerName;
            lblPlayerName.Name = playerName;
            return lblPlayerName;
        }

        // Players came or went: the page that starts at the same row is shown again, up to 13
        // rows (a page left empty gives way to the one before it), and the rows around it hide.
        private void ShowAllPlayersPage()
        {
            // Start of the page that was in view. If removals left it at the end of the list, it
            // steps back one page: with 27 players showing only row 26 and that player leaving,
            // the count of 26 equals firstRow, so firstRow becomes 13.
            int firstRow = allPlayersInListPointer - currentDisplayedPlayersNum;
            if (firstRow == AllPlayersFayoutPanel.Controls.Count && firstRow > 0)
                firstRow -= NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST;
            // Shows the rows from firstRow to the end, capped at 13, and puts the pointer just
            // after the last one. From an empty panel given 20 players: 20 is capped to 13 and the
            // pointer becomes 13. With no players every counter ends at 0.
            currentDisplayedPlayersNum = AllPlayersFayoutPanel.Controls.Count - firstRow;
            if (currentDisplayedPlayersNum > NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST)
                currentDisplayedPlayersNum = NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST;
            allPlayersInListPointer = firstRow + currentDisplayedPlayersNum;
            for (int i = 0; i < AllPlayersFayoutPanel.Controls.Count; i++)
            {
                // Every row's visibility is reset, so labels just added at the end stay hidden
                // unless they fall inside this page.
                AllPlayersFayoutPanel.Controls[i].Visible = i >= firstRow && i < allPlayersInListPointer;
            }
            SetPrevNextArrowsStatus();
        }

        /// <summary>
        /// Replaces the designer's gray tab colors with Transparent and sets the starting images,
        /// both arrows disabled and the friends tab pressed, matching tabViewed's initial value.
        /// </summary>
        private void SetDefaultImages()
        {
            this.BackgroundImage = Utils.GetImage("HUB", "friends_box.png");
            // Label default images
            btnAddFriend.BackgroundImage = Utils.GetImage("HUB", "add_friend_btn_up.png");
            btnPrevFriend.BackgroundImage = Utils.GetImage("General", "arrow_up_disabled.png");
            btnNextFriend.BackgroundImage = Utils.GetImage("General", "arrow_down_disabled.png");

            btnAllPlayersView.BackColor = Color.Transparent;
            btnFriendsView.BackColor = Color.Transparent;

            btnAllPlayersView.BackgroundImage = Utils.GetImage("HUB", "all_notselected.png");
            btnFriendsView.BackgroundImage = Utils.GetImage("HUB", "friends_tab_pressed.png");

        }

        /// <summary>
        /// Next is enabled when the visible list has more rows than one window or page and rows
        /// remain past the pointer; Prev when the pointer is past the first window or page.
        /// Example, friends tab with 7 rows and pointer 6: both are on. With 5 or fewer friends
        /// Next stays off.
        /// </summary>
        private void SetPrevNextArrowsStatus()
        {
            int rowCount;
            // Set Prev and  Next arrows for ViewFriends tab
            if (tabViewed == tabs.ViewFriends)
            {
                rowCount = friendsflowLayoutPanel.Controls.Count;
                if (rowCount > NUMBER_OF_DISPLAYED_FRIENDS_IN_LIST && friendsInListPointer < rowCount)
                {
                    btnNextFriend.Enabled = true;
                    btnNextFriend.BackgroundImage = Utils.GetImage("General", "arrow_down_up.png");
                }
                else
                {
                    btnNextFriend.BackgroundImage = Utils.GetImage("General", "arrow_down_disabled.png");
                    btnNextFriend.Enabled = false;
                }
                if (friendsInListPointer > NUMBER_OF_DISPLAYED_FRIENDS_IN_LIST)
                {
                    btnPrevFriend.Enabled = true;
                    btnPrevFriend.BackgroundImage = Utils.GetImage("General", "arrow_up_up.png");
                }
                else
                {
                    btnPrevFriend.BackgroundImage = Utils.GetImage("General", "arrow_up_disabled.png");
                    btnPrevFriend.Enabled = false;
                }
            }
            // Set Prev and Next arrows for ViewAll tab
            else
            {
                rowCount = AllPlayersFayoutPanel.Controls.Count;
                if (rowCount > NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST && allPlayersInListPointer < rowCount)
                {
                    btnNextFriend.Enabled = true;
                    btnNextFriend.BackgroundImage = Utils.GetImage("General", "arrow_down_up.png");
                }
                else
                {
                    btnNextFriend.BackgroundImage = Utils.GetImage("General", "arrow_down_disabled.png");
                    btnNextFriend.Enabled = false;
                }
                if (allPlayersInListPointer > NUMBER_OF_DISPLAYED_PLAYERS_IN_LIST)
                {
                    btnPrevFriend.Enabled = true;
                    btnPrevFriend.BackgroundImage = Utils.GetImage("General", "arrow_up_up.png");
                }
                else
                {
                    btnPrevFriend.BackgroundImage = Utils.GetImage("General", "arrow_up_disabled.png");
                    btnPrevFriend.Enabled = false;
                }
            }
        }

        #endregion

        #region Internal Methods
        // Inner variable "friendsInListPointer" which indicate the row after the last one of the window shown in friendsflowLayoutPanel.Controls
        int friendsInListPointer = 0;
        // Inner variable "allPlayersInListPointer" which indicate the row after the last one of the page shown in AllPlayersFayoutPanel.Controls
        int allPlayersInListPointer = 0;
        // Inner variable which indicate how many items we are currently viewing
        int currentDisplayedPlayersNum = 0;

        /// <summary>
        /// InitializeComponent must run first, since the two calls after it use the controls it
        /// creates.
        /// </summary>
        public FriendsContainer()
        {
            this.InitializeComponent();
            ReduceFlickering();
            SetDefaultImages();
        }

        // Add new friend row
        internal void AddFriendControl(BuddyControl newFriendControl)
        {
            friendsflowLayoutPanel.Controls.Add(newFriendControl);
            // The pointer follows the list until the window is full; after that new rows join
            // below the window and only turn on the Next arrow. Example: adding a sixth friend
            // leaves the pointer at 5.
            if (friendsInListPointer < NUMBER_OF_DISPLAYED_FRIENDS_IN_LIST)
                friendsInListPointer++;
            SetPrevNextArrowsStatus();
        }

        // Populate All players list from server
        internal void PopulateAllUsersList(WelmeTix.Interfaces.IPlayerQueryArgs args)
        {
            // Adds a label only for names not already in the panel, searching nested controls as
            // well; labels whose names are missing from args stay in the panel.
            foreach (String playerName in args.AvailablePlayers)
            {
                // Check if player already exists in panel array
                if (AllPlayersFayoutPanel.Controls.Find(playerName, true).Length == 0)
                {
                    // Create new label with player name and player status
                    AllPlayersFayoutPanel.Controls.Add(CreatePlayerNameLabel(playerName));
                }
            }
            ShowAllPlayersPage();
        }

        // Get the list of friends to send to server
        internal ArrayList GetFriendsNameList()
        {
            ArrayList friendsList = new ArrayList(friendsflowLayoutPanel.Controls.Count);
            // Each row is cast to BuddyControl, so any other kind of control in this panel throws
            // here. Each row's Name is the key that GetFriendControlByName looks up.
            foreach (BuddyControl friendControl in friendsflowLayoutPanel.Controls)
            {
                friendsList.Add(friendControl.Name);
            }
            return friendsList;
        }

        internal ArrayList GetFriendsInLobbyNameList()
        {
            ArrayList friendsList = new ArrayList(friendsflowLayoutPanel.Controls.Count);
            foreach (BuddyControl friendControl in friendsflowLayoutPanel.Controls)
            {
                // Keeps only rows whose status is STATUS_ONLINE, in panel order.
                if (friendControl.FriendStatus == Const.FRIENDS_STATUS.STATUS_ONLINE)
                    friendsList.Add(friendControl.Name);
            }
            return friendsList;
        }

        // Remove Friend from friendsflowLayoutPanel.Controls. The window keeps its top row, and moves
        // up when fewer rows than it shows are left from there; the pointer and arrows follow.
        internal void RemoveFriend(string friendToRemove)
        {
            // The row's index is read before removal so a row above the window can be accounted
            // for. firstRow is negative while fewer than 5 friends exist, e.g. -2 with 3 friends.
            int removedRow = friendsflowLayoutPanel.Controls.IndexOf(GetFriendControlByName(friendToRemove));
            int firstRow = friendsInListPointer - NUMBER_OF_DISPLAYED_FRIENDS_IN_LIST;
            friendsflowLayoutPanel.Controls.Remove(GetFriendControlByName(friendToRemove));
            // Removing a row above the window moves the window's rows up by one, so the top index
            // follows. Example: 8 friends with rows 3..7 shown, removing row 1 gives firstRow 2
            // and pointer 7.
            if (removedRow >= 0 && removedRow < firstRow)
                firstRow--;
            // Keeps a full window when enough rows remain and never goes below 0. With rows 3..7
            // of 8 shown, removing row 6 leaves 7 rows and min(3, 2) moves the top to 2; with 3
            // friends, removing one gives firstRow 0 and pointer 2.
            firstRow = Math.Max(0, Math.Min(firstRow, friendsflowLayoutPanel.Controls.Count - NUMBER_OF_DISPLAYED_FRIENDS_IN_LIST));
            friendsInListPointer = firstRow + Math.Min(friendsflowLayoutPanel.Controls.Count, NUMBER_OF_DISPLAYED_FRIENDS_IN_LIST);
            for (int i = 0; i < friendsflowLayoutPanel.Controls.Count; i++)
            {
                // Rows above the window hide and all others show, including any below the window.
                friendsflowLayoutPanel.Controls[i].Visible = i >= firstRow;
            }
            SetPrevNextArrowsStatus();
        }

        // Get friend's BuddyControl from friendsflowLayoutPanel.Controls (using friendName as unique idetification)
        internal BuddyControl GetFriendControlByName(string friendName)
        {
            // The string indexer returns the first control whose Name matches the key, or null
            // when none does.
            return (BuddyControl)(friendsflowLayoutPanel.Controls[friendName]);
        }

        // Update AllPlayersFayoutPanel list
        internal void UpdateAllPlayersList(string name, Const.FRIENDS_STATUS status)
        {
            Control[] AllPlayersControlArray;
            AllPlayersControlArray = AllPlayersFayoutPanel.Controls.Find(name, true);
            // Only two cases change the list: a listed name going offline is removed and disposed
            // together with its label's font, and an unlisted name coming online gets a new label.
            // Any other pairing of presence and status does nothing. Both changes then re-page
            // through ShowAllPlayersPage.
            if (AllPlayersControlArray.Length > 0)
            {
                if (status == Const.FRIENDS_STATUS.STATUS_OFFLINE)
                {
                    AllPlayersFayoutPanel.Controls.Remove(AllPlayersControlArray[0]);
                    AllPlayersControlArray[0].Font.Dispose();
                    AllPlayersControlArray[0].Dispose();
                    ShowAllPlayersPage();
                }
            }
            else if (status == Const.FRIENDS_STATUS.STATUS_ONLINE)
            {
                AllPlayersFayoutPanel.Controls.Add(CreatePlayerNameLabel(name));
                ShowAllPlayersPage();
            }
        }
        #endregion

    }
}
