using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WelmeTix.Forms;
using WelmeTix.WelmeTixWS;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("WelmeTix.Tests.ClientLast", "WelmeTix.Tests")]

namespace WelmeTix.Tests
{
    /// <summary>
    /// The signed-in client's tests (collection Client) run last: its MessageParser subscriptions
    /// and usage log would reach the other tests' messages and counts.
    /// </summary>
    public class ClientLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == "Client");
        }
    }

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
        private static ClientMain client;
        private static bool signedIn;

        internal static void Init()
        {
            if (!ready)
            {
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                // A usage log left by an earlier run would be read as this one's.
                File.Delete("../Data/SliderParty.uer");
                ready = true;
            }
        }

        /// <summary>
        /// The client signed in as Bob (UserData) through EnterRealm, its hub shown once the realm
        /// stand-in registered him. Its web service is the tests' own (Answer), whose realm list puts
        /// a realm that is down before the realm stand-in. One client for all tests: the realm
        /// connection and MessageParser's subscribers are static.
        /// </summary>
        internal static ClientMain Client
        {
            get
            {
                if (client == null)
                {
                    Init();
                    Dictionary<string, string> answers = new Dictionary<string, string>();
                    answers["GetUserData"] = answers["GetUserDataByCharacterName"] = UserData;
                    answers["GetRealmsList"] = new GameWebService().GetRealmsList()
                        .Replace("<Realms>", "<Realms><Realm ip=\"127.0.0.1\" port=\"1\" text=\"Down\" isUp=\"false\"/>");
                    answers["BuyItems"] = "0";
                    answers["EndGameUpdate"] = "100";
                    answers["UpdateCharLook"] = answers["SaveNewFriend"] = "true";
                    HttpListener service = new HttpListener();
                    service.Prefixes.Add("http://127.0.0.1:8091/");
                    service.Start();
                    Thread thread = new Thread(delegate() { Answer(service, answers); });
                    thread.IsBackground = true;
                    thread.Start();

                    client = new ClientMain(new string[] { "bob", "pw" });
                    ((GameWebService)typeof(ClientMain).GetField("webService", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(client)).Url = "http://127.0.0.1:8091/";
                    client.Show();
                    client.EnterRealm();
                    signedIn = Pump(delegate { return client.hubControl != null; });
                }
                Assert.True(signedIn, "The realm did not register the player.");
                return client;
            }
        }

        /// <summary>
        /// Stands in for the game's web service of a signed-in player: each SOAP call gets its
        /// operation's value in answers, or no value (void, null) for the others.
        /// </summary>
        private static void Answer(HttpListener service, Dictionary<string, string> answers)
        {
            while (true)
            {
                HttpListenerContext call = service.GetContext();
                string operation = call.Request.Headers["SOAPAction"].Trim('"').Substring("http://tempuri.org/".Length);
                string answer;
                answers.TryGetValue(operation, out answer);
                byte[] body = Encoding.UTF8.GetBytes("<Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body><" + operation +
                    "Response xmlns=\"http://tempuri.org/\">" + (answer == null ? "" : "<" + operation + "Result>" + SecurityElement.Escape(answer) +
                    "</" + operation + "Result>") + "</" + operation + "Response></Body></Envelope>");
                call.Response.ContentType = "text/xml; charset=utf-8";
                call.Response.OutputStream.Write(body, 0, body.Length);
                call.Response.Close();
            }
        }

        /// <summary>The signed-in client showing a new hub and no dialog.</summary>
        internal static ClientMain Lobby()
        {
            Client.ShowHub();
            for (int i = client.Controls.Count - 1; i >= 0; i--)
            {
                if (client.Controls[i] != client.hubControl)
                    client.Controls[i].Dispose();
            }
            return client;
        }

        /// <summary>Raises the realm's replies, as the client's timer does, until done or ten seconds passed.</summary>
        internal static bool Pump(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Thread.Sleep(20);
                RealmClient.DoUpdate();
                Application.DoEvents();
            }
            return done();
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

        /// <summary>Clicks the control of that name inside parent (a designer keeps many private).</summary>
        internal static void Click(Control parent, string name)
        {
            Click(parent.Controls.Find(name, true)[0]);
        }
    }
}
