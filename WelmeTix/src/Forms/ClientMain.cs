using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalsaTo;
using WelmeTix.Controls;
using WelmeTix.WelmeTixWS;

namespace WelmeTix.Forms
{
    /// <summary>
    /// The client's main window. It signs the player in, shows one screen control at a time and
    /// joins every screen to RealmClient, MessageParser and the web service. Dialogs are child
    /// controls placed in the middle of the window.
    /// </summary>
    internal partial class ClientMain : Form
    {
        #region Fields

        private static ClientMain instance;

        private readonly string userName;
        private readonly string password;
        private readonly GameWebService webService = new GameWebService();
        private readonly Timer updateTimer = new Timer();

        private string token = "";
        private string characterName;
        private int crystals;
        private Control currentScreen;
        private bool render3D;
        private bool exiting;

        #endregion

        #region C'tor

        /// <summary>
        /// args are the user name and password typed into the launcher.
        /// </summary>
        public ClientMain(string[] args)
        {
            instance = this;
            userName = args[0];
            password = args.Length > 1 ? args[1] : "";

            this.Text = "WelmeTix";
            this.ClientSize = new Size(1024, 768);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = Color.Black;
            this.FormClosing += new FormClosingEventHandler(ClientMain_FormClosing);
            this.ControlRemoved += new ControlEventHandler(ClientMain_ControlRemoved);

            // The realm's replies and pushes are raised from DoUpdate, on this thread.
            updateTimer.Interval = 30;
            updateTimer.Tick += new EventHandler(updateTimer_Tick);

            if (Type.GetType("Mono.Runtime") != null)
            {
                TileBackgrounds(this);
            }
        }

        /// <summary>
        /// Mono draws neither a background image laid out as None nor the transparent labels
        /// above it; laid out as Tile from the same corner, art as large as its control looks the
        /// same. Follows every control added below, now and later.
        /// </summary>
        private static void TileBackgrounds(Control control)
        {
            if (control.BackgroundImageLayout == ImageLayout.None)
                control.BackgroundImageLayout = ImageLayout.Tile;
            control.ControlAdded += new ControlEventHandler(control_ControlAdded);
            foreach (Control child in control.Controls)
                TileBackgrounds(child);
        }

        private static void control_ControlAdded(object sender, ControlEventArgs e)
        {
            TileBackgrounds(e.Control);
        }

        #endregion

        #region Start

        /// <summary>
        /// Version check and sign-in, then the screen the user's state asks for; runs the window.
        /// </summary>
        internal void Start()
        {
            UserExperienceLogger.SetStartTime(DateTime.Now);
            updateTimer.Start();
            RealmClient.InitCharacterView(this.Handle);

            if (!webService.VersionAuthentication(typeof(ClientMain).Assembly.GetName().Version.ToString()))
            {
                ShowFatalMessage("This version of the game is no longer supported. Please run the launcher to update it.", "Version");
            }
            else
            {
                int state = webService.ValidateUser(userName, password);

                if (state == -1)
                {
                    ShowFatalMessage("Wrong user name or password.", "Sign in");
                }
                else if (state == (int)SharedConst.USER_STATE.NEW_USER)
                {
                    ShowRegistration();
                }
                else
                {
                    token = webService.Login(userName, password);
                    SendLeftUserExperience();
                    ReportHardware();

                    if (state == (int)SharedConst.USER_STATE.NEW_CHARACTER)
                        ShowCharacterCreation();
                    else
                        EnterRealm();
                }
            }

            Application.Run(this);
        }

        /// <summary>
        /// A usage log left by a session that crashed is sent now.
        /// </summary>
        private void SendLeftUserExperience()
        {
            if (UserExperienceLogger.CrashRecover)
            {
                webService.UpdateUserExperience(token, UserExperienceLogger.GetUserExpData());
            }
        }

        /// <summary>
        /// The adapter's name goes to the web service here, and to the realm once connected.
        /// </summary>
        private void ReportHardware()
        {
            webService.ReportHardware(token, D3DCaps.Caps.GetAdapterName());
        }

        #endregion

        #region Screens and dialogs

        /// <summary>
        /// Replaces the current screen and the dialogs opened over it; with3D keeps DoRender
        /// running for the screen's 3D views.
        /// </summary>
        internal void ShowScreen(Control screen, bool with3D)
        {
            this.SuspendLayout();
            currentScreen = null;
            while (this.Controls.Count > 0)
                CloseDialog(this.Controls[0]);
            currentScreen = screen;
            render3D = with3D;
            screen.Location = new Point(0, 0);
            this.Controls.Add(screen);
            this.ResumeLayout();
        }

        internal void ShowDialog(Control dialog)
        {
            dialog.Location = Utils.GetDialogsCenterLocation(this.ClientSize.Width, this.ClientSize.Height, dialog.Width, dialog.Height);
            this.Controls.Add(dialog);
            dialog.BringToFront();
        }

        internal void CloseDialog(Control dialog)
        {
            this.Controls.Remove(dialog);
            dialog.Dispose();
        }

        /// <summary>
        /// A dialog closed (here or by its own button) hands the focus back to the screen, so the
        /// arena keeps its keys (Escape).
        /// </summary>
        private void ClientMain_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (currentScreen != null)
                currentScreen.Focus();
        }

        internal MessageDisplayControl1Button ShowMessage(string message, string caption)
        {
            MessageDisplayControl1Button dialog = Utils.DisplayMessageDialog(message, caption);
            ShowDialog(dialog);
            return dialog;
        }

        internal MessageDisplayControl2Buttons AskQuestion(string message, string caption, bool useTimer, int timeoutMs)
        {
            MessageDisplayControl2Buttons dialog = Utils.DisplayMessageDialog(message, caption, useTimer, timeoutMs);
            ShowDialog(dialog);
            return dialog;
        }

        private void ShowFatalMessage(string message, string caption)
        {
            ShowMessage(message, caption).onOkClick += new MessageDisplayControl1Button.OkClick(fatalMessage_onOkClick);
        }

        private void fatalMessage_onOkClick(MessageDisplayControl1Button sender)
        {
            CloseApplication();
        }

        #endregion

        #region Exit

        /// <summary>
        /// Ends the program after a fatal error of the engine, showing where its dump was written.
        /// </summary>
        internal static void ExitApplication(bool fatalError, string dumpFile)
        {
            if (fatalError)
            {
                MessageBox.Show("The game stopped because of an error.\nDetails were saved to: " + dumpFile, "WelmeTix");
            }
            if (instance != null)
            {
                instance.CloseApplication();
            }
            Environment.Exit(fatalError ? 1 : 0);
        }

        /// <summary>
        /// Leaves the realm, reports the status and the usage log, and closes the window.
        /// </summary>
        internal void CloseApplication()
        {
            if (exiting)
                return;
            exiting = true;
            updateTimer.Stop();
            RealmClient.Terminate();
            RealmClient.TerminateCharacterView();
            Utils.StopBackgroundSound();
            if (token != "")
            {
                webService.UpdateOnlineStatus(token, false);
                UserExperienceLogger.SetEndTime(DateTime.Now);
                webService.UpdateUserExperience(token, UserExperienceLogger.GetUserExpData());
            }
            this.Close();
        }

        private void ClientMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!exiting)
            {
                e.Cancel = true;
                CloseApplication();
            }
        }

        #endregion

        private void updateTimer_Tick(object sender, System.EventArgs e)
        {
            RealmClient.DoUpdate();
            if (render3D)
            {
                RealmClient.DoRender();
            }
        }
    }
}
