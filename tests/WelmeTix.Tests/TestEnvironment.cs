using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelmeTix.Tests
{
    /// <summary>
    /// The client reads ../Data and Images from the current directory, as when it runs from its Bin:
    /// the tests run from their own Bin, beside a Data copy made by the build.
    /// </summary>
    internal static class TestEnvironment
    {
        internal const string UserData =
            "<UserData charName=\"Bob\" crystals=\"100\" rank=\"1\">" +
            "<CharInfo type=\"0\" hair=\"1\" face=\"9\" torso=\"17\" legs=\"25\" glider=\"33\" background=\"41\"/>" +
            "<Inventory><Item id=\"1\"/><Item id=\"9\"/></Inventory>" +
            "<Friends><Friend name=\"Ann\" image=\"\"/><Friend name=\"Cid\" image=\"\"/></Friends>" +
            "<Achievements><Achievement id=\"noData\"/></Achievements><CharImage></CharImage></UserData>";

        private static bool ready;

        internal static void Init()
        {
            if (!ready)
            {
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                ready = true;
            }
        }

        /// <summary>Shows the control in a form, so that its children report their visibility.</summary>
        internal static Form Host(Control control)
        {
            Init();
            Form form = new Form();
            form.ClientSize = new System.Drawing.Size(1024, 768);
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        /// <summary>Raises a control's Click as a click of the player would.</summary>
        internal static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { System.EventArgs.Empty });
        }

        /// <summary>Calls a control's private handler, for the buttons its designer keeps private.</summary>
        internal static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }
    }
}
