/*
 * Hosts the game view and offers each window message to RealmClient first; normal control handling
 * runs only when that call returns false.
 */
using System.Windows.Forms;

namespace WelmeTix.Controls
{
    public partial class GameArena : UserControl
    {
        /// <summary>
        /// Once true, messages bypass RealmClient entirely.
        /// </summary>
        public bool closingApp = false;

        public GameArena()
        {
            InitializeComponent();
        }

        #region used key and mouse functionality to realmclient
        protected override void WndProc(ref Message m)
        {
            if (!closingApp)
                {
                    if (RealmClient.ProcessMessage(m.Msg, m.WParam, m.LParam)) { return; }
                
                }
            base.WndProc(ref m);
        }

        #endregion

    }
}
