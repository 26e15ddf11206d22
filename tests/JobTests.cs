/*
 * Drives each user task of the program as a user would, against the test server: logging in,
 * refreshing models, managing site groups, sites, keyword groups and schedules, publishing,
 * plug-in use and logging. Most tests work inside a TestDir scope, seed rows through the Data
 * helpers, find controls with Ui.Find, click them with Ui.Press, then read the outcome back
 * through the Db classes. MessageBoxes records each shown message as one string, so a test can
 * assert the exact sequence of messages. Work that runs in the background is awaited with
 * Data.WaitFor, calling Application.DoEvents where a form has to process its events before it can
 * finish.
 */
using App;
using App.Db;
using App.Models;
using App.Tools;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One test per job, each run as the program runs it, against the stand-in service and site.
    /// </summary>
    public class JobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public JobTests(ServerFixture server)
        {
            this.server = server;
            // Runs before every test, because xUnit makes a new instance for each one.
            server.Login();
        }

        [Fact]
        public void Login_AcceptsTheUserAndRefusesAWrongPasswordWithTheServerText()
        {
            var user = App.Api.User.Login(ServerFixture.User, ServerFixture.Pw);
            Assert.Equal(ServerFixture.User, user.username);
            // Bounded above by ServerFixture.Points because the publishing tests spend points on
            // the same account.
            Assert.InRange(user.points, 1, ServerFixture.Points);

            var refused = Assert.Throws<Exception>(() => App.Api.User.Login(ServerFixture.User, "wrong"));
            // The exception message is the server's text, passed through unchanged.
            Assert.Equal("用户名或密码错误", refused.Message);
        }

        [Fact]
        public void Start_RefreshesModelsFromOneAndAnswersTheServerVersion()
        {
            using (new TestDir())
            {
                App.Api.Aimodel.refresh();
                // Refreshing twice still leaves exactly three models, so a refresh does not
                // duplicate rows.
                App.Api.Aimodel.refresh();
                var models = Aimodels.GetModels();
                Assert.Equal(new[] { 1, 2, 3 }, models.Select(m => m.id));
                Assert.Equal("通用文章模型", models[0].name);
                Assert.Equal(1, Aimodels.GetModel(1).type_id);

                // Isneedupdate returns the server's version string.
                Assert.Equal(ServerFixture.Ver, App.Api.Update.Isneedupdate(Form1.ver));
            }
            using (new TestDir())
            using (var other = new ServerFixture("p&w=1 #2+"))
            {
                other.Login();
                App.Api.Aimodel.refresh();
                Assert.Equal(3, Aimodels.GetModels().Count);
            }
        }

        [Fact]
        public void SiteGroups_AddAndRenameInTheDialogAndDeleteWithTheirSites()
        {
            using (new TestDir())
            using (var boxes = new MessageBoxes())
            {
                // A null group opens the dialog for adding; an existing group opens it for
                // renaming.
                var add = new Addsitegroup(null);
                add.Show();
                Ui.Press(add, "kryptonButton1");
                // An empty name is refused with an error message.
                Assert.Equal(new[] { "错误|请输入分组名称" }, boxes.Shown);
                Ui.Find<TextBox>(add, "kryptonTextBox1").Text = " 甲组 ";
                Ui.Press(add, "kryptonButton1");
                Assert.Equal(DialogResult.OK, add.DialogResult);

                var rename = new Addsitegroup(Sites.getSitegroups().Single());
                rename.Show();
                // The name typed with spaces around it was saved trimmed.
                Assert.Equal("甲组", Ui.Find<TextBox>(rename, "kryptonTextBox1").Text);
                Ui.Find<TextBox>(rename, "kryptonTextBox1").Text = "乙组";
                Ui.Press(rename, "kryptonButton1");
                var group = Sites.getSitegroups().Single();
                Assert.Equal("乙组", group.name);

                int kw = Data.AddKwgroup("kw", "k1");
                int other = Data.AddSitegroup("丙组");
                int[] gone = { Data.AddSite("a", group.id, kw, 1), Data.AddSite("b", group.id, kw, 1) };
                int kept = Data.AddSite("c", other, kw, 1);
                foreach (int site in gone.Concat(new[] { kept }))
                {
                    // The job id, the schedule and the article are all tied to one site, so each
                    // row shows whether the deletion reached it.
                    Jobs.insert(site, 100 + site, 1);
                    new Schedule() { site_id = site, time = "09:00" }.insert();
                    new App.Models.Article() { job_id = site, site_id = site, name = "t" + site, keyword = "", description = "", content = "" }.insert();
                }

                // Deleting a group also removes its sites and their jobs, schedules and articles,
                // but leaves another group's site untouched.
                group.delete();

                Assert.Equal(new[] { "丙组" }, Sites.getSitegroups().Select(g => g.name));
                Assert.Equal(new[] { kept }, Sites.getSites().Select(s => s.id));
                Assert.Equal(new[] { kept }, Jobs.getJobs("", "", "").Select(j => j.site_id));
                Assert.Equal(new[] { kept }, Schedules.getSchedules().Select(s => s.site_id));
                Assert.Equal(new[] { kept }, App.Db.Article.getArticle("", "").Select(a => a.site_id));
            }
        }

        [Fact]
        public void Sites_AddTwoLinesThenEditOneInTheDialog()
        {
            using (new TestDir())
            using (var boxes = new MessageBoxes())
            {
                int group = Data.AddSitegroup("g");
                int kw = Data.AddKwgroup("kw", "k1");
                App.Api.Aimodel.refresh();
                TestDir.InstallPlugin();

                var add = new Addsite(null);
                add.Show();
                // One site per line, written as address----user----password.
                Ui.Find<TextBox>(add, "txtsiteinfo_add").Lines = new[]
                {
                    server.SiteUrl + "----admin----admin123",
                    server.SiteUrl + "----editor----pw2"
                };
                Ui.Press(add, "kryptonButton1");
                Assert.Empty(boxes.Shown);
                var sites = Sites.getSites();
                Assert.Equal(new[] { "admin", "editor" }, sites.Select(s => s.adminuser));
                Assert.All(sites, s =>
                {
                    // With no name given, the site is named after the address's host, and the
                    // plug-in, the ext text, model 1 and a count of 5 come as defaults.
                    Assert.Equal("127.0.0.1", s.name);
                    Assert.Equal(server.SiteUrl, s.adminurl);
                    Assert.Equal("demo", s.postdll);
                    Assert.Equal("timeout=10", s.ext);
                    Assert.Equal(new[] { group, kw, 1, 5 }, new[] { s.group_id, s.kwgroup_id, s.aimodel_id, s.count });
                });

                // Edit mode keeps every field that was not changed, as the following asserts show.
                var edit = new Addsite(Sites.getSite(sites[1].id));
                edit.Show();
                Ui.Find<TextBox>(edit, "txtsitename").Text = "改名站";
                Ui.Press(edit, "kryptonButton1");
                Assert.Empty(boxes.Shown);
                var edited = Sites.getSite(sites[1].id);
                Assert.Equal("改名站", edited.name);
                Assert.Equal(new[] { "editor", "pw2", "demo", "g", "kw" }, new[] { edited.adminuser, edited.adminpw, edited.postdll, edited.groupname, edited.kwgroup_name });
            }
        }

        [Fact]
        public void Sites_AnIncompleteFormIsRefusedAndNothingIsSaved()
        {
            using (new TestDir())
            using (var boxes = new MessageBoxes())
            {
                var early = new Addsite(null);
                early.Show();
                Assert.Equal(new[] { "错误|请先添加站点分组" }, boxes.Shown);
                // With no site group yet, showing the dialog shows an error and disposes the form.
                Assert.True(early.IsDisposed);

                Data.AddSitegroup("g");
                Data.AddKwgroup("kw", "k1");
                App.Api.Aimodel.refresh();
                TestDir.InstallPlugin();
                var add = new Addsite(null);
                add.Show();
                Ui.Find<TextBox>(add, "txtsiteinfo_add").Text = "";
                Ui.Press(add, "kryptonButton1");
                Ui.Find<TextBox>(add, "txtsiteinfo_add").Text = server.SiteUrl + "----admin----admin123";
                Ui.Find<TextBox>(add, "txtcount").Text = "五";
                // A count that is not a number is refused with the same message as an empty site
                // list.
                Ui.Press(add, "kryptonButton1");

                Assert.Equal(new[] { "错误|请先添加站点分组", "错误|请填写完整", "错误|请填写完整" }, boxes.Shown);
                Assert.Empty(Sites.getSites());
                // A refused form stays open, so the test disposes it itself.
                Assert.False(add.IsDisposed);
                add.Dispose();
            }
        }

        [Fact]
        public void SitePlugin_ReadsTheColumnsAndTestPublishesOnlyWithTheRightPassword()
        {
            using (new TestDir())
            {
                TestDir.InstallPlugin();
                var site = new Site() { adminurl = server.SiteUrl, adminuser = ServerFixture.SiteUser, adminpw = ServerFixture.SitePw, postdll = "demo", columnids = "2", ext = "timeout=10" };

                var columns = DllHelper.getcolumns(site);
                // The id and name pairs are checked in their exact serialized form and order.
                Assert.Equal("[{\"id\":\"1\",\"name\":\"新闻\"},{\"id\":\"2\",\"name\":\"教程\"},{\"id\":\"3\",\"name\":\"评测\"}]", JsonConvert.SerializeObject(columns));
                using (var dlg = new GetSiteColumn(site))
                {
                    dlg.Show();
                    var list = Ui.Find<CheckedListBox>(dlg, "kryptonCheckedListBox1");
                    var pull = Ui.Find<Button>(dlg, "kryptonButton2");
                    pull.PerformClick();
                    // The pull runs in the background and disables its button until it finishes;
                    // items are listed as name(id).
                    Assert.True(Data.WaitFor(() => { Application.DoEvents(); return list.Items.Count == 3 && pull.Enabled; }, 30), "columns not pulled");
                    Assert.Equal(new[] { "新闻(1)", "教程(2)", "评测(3)" }, list.Items.Cast<object>().Select(i => i.ToString()));
                }

                // Posting again reuses the plug-in copy loaded for the first post.
                int loaded = AppDomain.CurrentDomain.GetAssemblies().Count(a => a.GetName().Name == "Post");
                string posted = DllHelper.post(site, JsonConvert.SerializeObject(new { Article = testArticle.getarticle(), Site = site }));
                Assert.Contains("成功", posted);

                site.adminpw = "wrong";
                // A refused post returns text that holds the server's error instead of throwing.
                string refused = DllHelper.post(site, JsonConvert.SerializeObject(new { Article = testArticle.getarticle(), Site = site }));
                Assert.DoesNotContain("成功", refused);
                Assert.Contains("用户名或密码错误", refused);
                // Allows at most one more loaded Post assembly than was counted before the first
                // post.
                Assert.InRange(AppDomain.CurrentDomain.GetAssemblies().Count(a => a.GetName().Name == "Post"), loaded, loaded + 1);
            }
        }

        [Fact]
        public void SiteDialog_TestPublishShowsWhyItStoppedAndTheButtonComesBack()
        {
            using (new TestDir())
            using (var boxes = new MessageBoxes())
            {
                Data.AddSitegroup("g");
                Data.AddKwgroup("kw", "k1");
                App.Api.Aimodel.refresh();
                TestDir.InstallPlugin();
                var add = new Addsite(null);
                add.Show();
                var control = add.Controls.OfType<UserControl1>().Single();
                // The test publish button is on navigator page 3.
                Ui.Find<Krypton.Navigator.KryptonNavigator>(control, "kryptonNavigatorToolkit").SelectedIndex = 3;
                var button = Ui.Find<Button>(control, "kryptonButton1");
                Ui.Find<TextBox>(add, "txtColumn").Text = "1";
                // One line lacks a password, one lacks a scheme, and the last is complete.
                var lines = new[] { server.SiteUrl + "----admin", "site-without-scheme----admin----admin123", server.SiteUrl + "----admin----admin123" };
                for (int i = 0; i < lines.Length; i++)
                {
                    Ui.Find<TextBox>(add, "txtsiteinfo_add").Text = lines[i];
                    button.PerformClick();
                    // Each click must add exactly one message and give the button back enabled
                    // before the next line is tried.
                    Assert.True(Data.WaitFor(() => { Application.DoEvents(); return boxes.Shown.Count == i + 1 && button.Enabled; }, 30), "test publish did not finish: " + string.Join(",", boxes.Shown));
                    Assert.Equal("测试发布", button.Text);
                }
                Assert.Equal(new[] { "错误|请先填写站点信息", "错误|请填写完整" }, boxes.Shown.Take(2));
                Assert.StartsWith("返回|发布成功", boxes.Shown[2]);
                add.Dispose();
            }
        }

        [Fact]
        public void KeywordGroups_ImportingTwiceKeepsOneGroupAndAddsOnlyNewKeywords()
        {
            using (new TestDir())
            using (var boxes = new MessageBoxes())
            {
                // The blank line in the first import is skipped; in the second, the repeated
                // keyword is skipped and the padded one is trimmed, so the counts are 2 and then
                // 1.
                foreach (var lines in new[] { new[] { "苹果", "香蕉", "" }, new[] { "香蕉", " 橙子 " } })
                {
                    var dlg = new Addkwgroup();
                    dlg.Show();
                    Ui.Find<TextBox>(dlg, "kryptonTextBox1").Text = "水果";
                    Ui.Find<TextBox>(dlg, "kryptonTextBox2").Lines = lines;
                    Ui.Press(dlg, "kryptonButton1");
                }

                Assert.Equal(new[] { "成功|导入完成 共导入2个关键词", "成功|导入完成 共导入1个关键词" }, boxes.Shown);
                var group = Kws.getkwgroups().Single();
                Assert.Equal("水果", group.name);
                // The keywords keep their import order, and the group name is not duplicated.
                Assert.Equal(new[] { "苹果", "香蕉", "橙子" }, Kws.getKws(group.id));

                using (var manager = new KwgroupManager())
                {
                    manager.Show();
                    Ui.Find<CheckedListBox>(manager, "kryptonCheckedListBox1").SetItemChecked(0, true);
                    Ui.Press(manager, "kryptonButton4");
                    // The export runs in the background while the manager is disabled.
                    Assert.True(Data.WaitFor(() => { Application.DoEvents(); return boxes.Shown.Count == 3 && manager.Enabled; }, 30), "export did not finish");
                }
                Assert.Equal("成功|导出完成 保存在[导出关键词]文件夹", boxes.Shown[2]);
                // Keywords are joined with "\n" and the file has no trailing newline.
                Assert.Equal("苹果\n香蕉\n橙子", File.ReadAllText(Directory.GetFiles("导出关键词").Single()));
            }
        }

        [Fact]
        public void Publish_RecordsAJobPerSiteMarksTheUsedKeywordsAndRefreshesTheUser()
        {
            using (new TestDir())
            {
                App.Api.Aimodel.refresh();
                int group = Data.AddSitegroup("g");
                int kw = Data.AddKwgroup("kw", "k1", "k2", "k3", "k4", "k5");
                int a = Data.AddSite("a", group, kw, 2);
                int b = Data.AddSite("b", group, kw, 2);
                int before = App.Api.User.Login(ServerFixture.User, ServerFixture.Pw).points;
                // Cleared so the assert below proves that publishing reloads the user info.
                LoinUser.userinfo = null;

                App.Api.Task.publishonesite(new[] { a, b }.ToList());

                var jobs = Jobs.getJobs("", "", "").OrderBy(j => j.site_id).ToList();
                Assert.Equal(new[] { a, b }, jobs.Select(j => j.site_id));
                Assert.All(jobs, j => Assert.Equal(2, j.count));
                Assert.All(jobs, j => Assert.True(j.task_id > 0));
                Assert.NotEqual(jobs[0].task_id, jobs[1].task_id);
                // Five keywords minus two used per site leaves 3, so use is counted per site, and
                // a request for 10 random keywords gets only those 3.
                Assert.Equal(3, Kws.getUnusedKwsCount(kw, false, a));
                Assert.Equal(3, Kws.getUnusedKwsCount(kw, false, b));
                Assert.Equal(3, Kws.getRandKws(kw, 10, a).Count);
                // Two sites, two articles each, at 10 points an article on model 1.
                Assert.Equal(before - 40, LoinUser.userinfo.points);

                using (var empty = new EmptyReplies())
                {
                    App.Api.Apiconfig.baseurl = empty.BaseUrl;
                    // When the reply is empty, updateuserinfo throws and the cached points stay as
                    // they were.
                    Assert.ThrowsAny<Exception>(() => LoinUser.updateuserinfo());
                    Assert.Equal(before - 40, LoinUser.userinfo.points);
                }
            }
        }

        [Fact]
        public void Publish_AShortageIsRefusedAndChangesNothing()
        {
            using (new TestDir())
            using (var boxes = new MessageBoxes())
            {
                App.Api.Aimodel.refresh();
                int group = Data.AddSitegroup("g");
                int kw = Data.AddKwgroup("kw", "k1", "k2", "k3");
                int a = Data.AddSite("a", group, kw, 2);
                int b = Data.AddSite("b", group, kw, 2);

                // Two sites at two articles each need 4 keywords, but the group has only 3, so
                // publishing is refused before anything is written.
                App.Api.Task.publishonesite(new[] { a, b }.ToList());

                Assert.Equal(new[] { "请注意|关键词分组 [kw] 中的关键词不足以生成此次任务，请先添加关键词。" }, boxes.Shown);
                Assert.Equal(0, Jobs.getJobsCount("", "", ""));
                Assert.Equal(3, Kws.getUnusedKwsCount(kw, false, a));
                Assert.Equal(3, Kws.getUnusedKwsCount(kw, false, b));
            }
        }

        [Fact]
        public void Schedules_TheDialogAddsRefusesABadTimeAndDeletes()
        {
            using (new TestDir())
            using (var boxes = new MessageBoxes())
            {
                int site = Data.AddSite("站点一", 0, 0, 1);
                var dlg = new ScheduleManager();
                dlg.Show();
                var time = Ui.Find<TextBox>(dlg, "kryptonTextBox1");
                // "9:5" is refused because the time must be written as HH:mm.
                time.Text = "9:5";
                Ui.Press(dlg, "kryptonButton1");
                Assert.Empty(Schedules.getSchedules());
                time.Text = "21:05";
                Ui.Press(dlg, "kryptonButton1");
                var added = Schedules.getSchedules().Single();
                // A new schedule has lasttime 0 until it first runs.
                Assert.Equal(new object[] { site, "21:05", 0L }, new object[] { added.site_id, added.time, added.lasttime });

                var grid = Ui.Find<DataGridView>(dlg, "dataGridView1");
                Assert.Equal("站点一", grid.Rows[0].Cells[1].Value);
                grid.Rows[0].Selected = true;
                Ui.Press(dlg, "kryptonButton2");

                // Deleting first asks for confirmation, and that prompt holds the schedule id.
                Assert.Equal(new[] { "错误|时间格式错误 请按 HH:mm 填写 例如 09:30", "删除|确定删除计划任务" + added.id + "?" }, boxes.Shown);
                Assert.Empty(Schedules.getSchedules());
                Assert.Equal(0, grid.Rows.Count);
                dlg.Close();
            }
        }

        [Fact]
        public void Schedules_ADueScheduleRunsOncePerDay()
        {
            using (new TestDir())
            {
                int site = Data.AddSite("站点一", 0, 0, 1);
                new Schedule() { site_id = site, time = "08:30" }.insert();

                // Only the exact HH:mm time matches; a minute later returns nothing.
                Assert.Empty(Schedules.checkSchedules("08:31"));
                var due = Schedules.checkSchedules("08:30").Single();
                Assert.Equal("站点一", due.site.name);
                due.lasttime = StrHelper.getUnixtime();
                due.update();
                // Once lasttime is set to the current time, the same time no longer matches that
                // day.
                Assert.Empty(Schedules.checkSchedules("08:30"));
            }
        }

        [Fact]
        public void Schedules_TheLoopPublishesADueScheduleAndShowsItsJobInTheGrid()
        {
            using (new TestDir())
            {
                App.Api.Aimodel.refresh();
                int site = Data.AddSite("站点一", Data.AddSitegroup("g"), Data.AddKwgroup("kw", "k1"), 1);
                if (DateTime.Now.Second > 50)
                {
                    // Near the end of a minute this waits until just after the next one starts, so
                    // the HH:mm time written below still matches when the loop checks; at second
                    // 55 it sleeps 6 s and resumes at second 1.
                    System.Threading.Thread.Sleep((61 - DateTime.Now.Second) * 1000);
                }
                new Schedule() { site_id = site, time = DateTime.Now.ToString("HH:mm") }.insert();
                var tree = new Krypton.Toolkit.KryptonTreeView();
                tree.Nodes.Add("全部");
                tree.Nodes.Add("g");
                var grid = new Krypton.Toolkit.KryptonDataGridView() { AllowUserToAddRows = false, ColumnCount = 9 };
                var main = new Form();
                main.Controls.Add(tree);
                main.Controls.Add(grid);
                main.Show();
                tree.SelectedNode = tree.Nodes[1];

                // Stoprunschedules runs in finally, so the loop never outlives the test.
                BackGround.Startrunschedules(tree, grid);
                try
                {
                    Assert.True(Data.WaitFor(() => { Application.DoEvents(); return grid.Rows.Count == 1; }, 30), "the job is not in the grid");
                }
                finally
                {
                    BackGround.Stoprunschedules();
                }
                // After publishing, the loop selects the first tree node and shows the job in the
                // grid.
                Assert.Same(tree.Nodes[0], tree.SelectedNode);
                Assert.Equal(Jobs.getJobs("", "", "").Single().id, grid.Rows[0].Cells[0].Value);
                main.Dispose();
                // The loop recorded a run time for the schedule.
                Assert.NotEqual(0L, Schedules.getSchedules().Single().lasttime);
            }
        }

        [Fact]
        public void PluginManager_DownloadingTheServersPluginMakesItNormal()
        {
            using (new TestDir())
            using (var boxes = new MessageBoxes())
            {
                var dlg = new PostDllManager();
                dlg.Show();
                var grid = Ui.Find<DataGridView>(dlg, "dataGridView1");
                // Before the download, the grid shows the server's plug-in as not downloaded.
                Assert.Equal(new object[] { "demo", "1.0.0", "未下载" }, new[] { grid.Rows[0].Cells[0].Value, grid.Rows[0].Cells[2].Value, grid.Rows[0].Cells[3].Value });

                grid.Rows[0].Selected = true;
                Ui.Press(dlg, "kryptonButton1");

                Assert.Equal(new[] { "成功|下载成功" }, boxes.Shown);
                Assert.Equal("正常", grid.Rows[0].Cells[3].Value);
                // The downloaded file is byte for byte the Post.dll built alongside the tests,
                // saved under post/demo.
                Assert.Equal(File.ReadAllBytes(TestDir.Bin("Post.dll")), File.ReadAllBytes("post/demo/Post.dll"));
                Assert.Equal("正常", App.Api.Postdlls.GetPostdlls().data.Single().status());
                dlg.Close();
            }
        }

        [Fact]
        public void Logs_EachLoggerWritesToItsOwnFile()
        {
            // A fresh mark keeps lines from earlier runs from matching.
            string mark = Guid.NewGuid().ToString("N");
            Nlogger.Default.Info("default " + mark);
            Nlogger.Job.Info("job " + mark);
            Nlogger.Post.Info("post " + mark);
            // Flushing first makes sure the lines are in the files before they are read.
            NLog.LogManager.Flush();

            string day = DateTime.Now.ToString("yyyy-MM-dd");
            foreach (var name in new[] { "default", "job", "post" })
            {
                // Each logger writes to its own file, named after the logger and the current day.
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", name + "-" + day + ".log");
                var lines = File.ReadAllLines(file).Where(l => l.Contains(mark)).ToList();
                Assert.Single(lines);
                Assert.EndsWith(" INFO " + name + " " + mark, lines[0]);
            }
        }
    }
}
