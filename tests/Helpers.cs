using App.Db;
using App.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program's paths are relative to the working directory, which is process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh working folder per test, laid out as the program's start lays out its own folder:
    /// db.db made from db.sql (or from the given SQL) and an empty post/.
    /// </summary>
    internal sealed class TestDir : IDisposable
    {
        public readonly string Path;

        public TestDir(string sql = null)
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "apptest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            Environment.CurrentDirectory = Path;
            // As under a debugger on Windows: a control touched from a thread other than its own
            // throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            new sqlite().execute(sql ?? File.ReadAllText(Bin("db.sql")));
            Directory.CreateDirectory("post");
        }

        /// <summary>
        /// A file in the test output folder.
        /// </summary>
        public static string Bin(string name)
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        /// <summary>
        /// Puts the plug-in stand-in where the program looks for the plug-in named demo.
        /// </summary>
        public static void InstallPlugin()
        {
            Directory.CreateDirectory("post/demo");
            File.Copy(Bin("Post.dll"), "post/demo/Post.dll", true);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                Directory.Delete(Path, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// The service and site stand-in on a free 127.0.0.1 port, with the program pointed at it.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public const string User = "demo";
        public const string Pw = "demo123";
        public const int Points = 1000;
        public const string Ver = "9.9.9";
        public const string SiteUser = "admin";
        public const string SitePw = "admin123";
        public readonly Stubs.Server Server;
        private readonly string pw;

        public ServerFixture() : this(Pw)
        {
        }

        internal ServerFixture(string pw)
        {
            this.pw = pw;
            Server = new Stubs.Server(FreePort(), User, pw, Points, Ver, SiteUser, SitePw);
            Server.Start();
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public string SiteUrl
        {
            get { return "http://127.0.0.1:" + Server.Port + "/site/"; }
        }

        /// <summary>
        /// What the login window leaves behind: base URL, user and password.
        /// </summary>
        public void Login()
        {
            App.Api.Apiconfig.baseurl = Server.BaseUrl;
            LoinUser.user = User;
            LoinUser.pw = pw;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>
    /// A service on a free 127.0.0.1 port that answers every request with an empty body.
    /// </summary>
    internal sealed class EmptyReplies : IDisposable
    {
        public readonly string BaseUrl = "http://127.0.0.1:" + ServerFixture.FreePort() + "/client/";
        private readonly HttpListener listener = new HttpListener();

        public EmptyReplies()
        {
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        listener.GetContext().Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// Closes every message box the code under test opens on this thread and keeps
    /// "caption|text" of each. Under Mono a message box is a Form (MessageBoxForm) that keeps its
    /// text in msgbox_text; a Windows Forms timer ticks inside its modal loop. Every box is
    /// answered Yes, which also closes an OK box.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        private readonly HashSet<Form> closed = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public MessageBoxes()
        {
            timer.Interval = 50;
            timer.Tick += CloseBoxes;
            timer.Start();
        }

        private void CloseBoxes(object sender, EventArgs e)
        {
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null && closed.Add(form))
                {
                    Shown.Add(form.Text + "|" + text.GetValue(form));
                    form.DialogResult = DialogResult.Yes;
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    internal static class Ui
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks a button placed directly on the form.
        /// </summary>
        public static void Press(Form form, string name)
        {
            ((Button)form.Controls[name]).PerformClick();
        }
    }

    internal static class Data
    {
        public static int AddSitegroup(string name)
        {
            new Sitegroup() { name = name }.insert();
            return Sites.getSitegroups().Last().id;
        }

        public static int AddKwgroup(string name, params string[] kws)
        {
            Kws.addkwgroup(name);
            int id = Kws.getkwgroups().Single(g => g.name == name).id;
            Kws.insertkws(kws.ToList(), id);
            return id;
        }

        /// <summary>
        /// A site on the site stand-in using the demo plug-in and AI model 1.
        /// </summary>
        public static int AddSite(string name, int group_id, int kwgroup_id, int count, string url = "http://127.0.0.1:1/site/", string pw = ServerFixture.SitePw)
        {
            new Site()
            {
                name = name,
                adminurl = url,
                adminuser = ServerFixture.SiteUser,
                adminpw = pw,
                postdll = "demo",
                columnids = "1,2,3",
                ext = "timeout=10",
                aimodel_id = 1,
                count = count,
                group_id = group_id,
                kwgroup_id = kwgroup_id
            }.insert();
            return Sites.getSites().Last().id;
        }

        public static bool WaitFor(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(300);
            }
            return true;
        }
    }
}
