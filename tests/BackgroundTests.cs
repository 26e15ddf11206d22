/*
 * Runs the program's background download and post loops end to end against the test server, then
 * checks the jobs and articles they leave in the database. The test publishes two sites that
 * differ only in their password, starts the loops in a second AppDomain through a Loops proxy, and
 * waits on each phase by polling the database with Data.WaitFor. The phases go in a fixed order:
 * Fetch, wait for both downloads, Post, wait for both posts, then a refetch from the JobManager
 * window, then a last unknown task. Unloading the domain in finally ends every loop, even after a
 * failed assertion.
 */
using App;
using App.Db;
using App.Models;
using App.Tools;
using Krypton.Toolkit;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the main window's background loops inside the AppDomain that creates it. The loops
    /// have no stop, so the test unloads the domain, which aborts their threads.
    /// </summary>
    public class Loops : MarshalByRefObject
    {
        /// <summary>
        /// Created in the loops' domain and only handed to the loops, never shown.
        /// </summary>
        private readonly KryptonDataGridView grid = new KryptonDataGridView();

        /// <summary>
        /// Statics live per AppDomain, so the base URL and the login from the outer test do not
        /// reach here and must be set again before any loop starts.
        /// </summary>
        public void Fetch(string baseurl, string user, string pw)
        {
            App.Api.Apiconfig.baseurl = baseurl;
            LoinUser.user = user;
            LoinUser.pw = pw;
            BackGround.updateJobinfo(grid);
            BackGround.getArticle(grid);
        }

        /// <summary>
        /// Called only after Fetch's downloads are confirmed done.
        /// </summary>
        public void Post()
        {
            BackGround.postArticle(grid);
        }
    }

    public class BackgroundTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public BackgroundTests(ServerFixture server)
        {
            this.server = server;
            // xUnit builds a new instance per test, so this login runs before every test in the
            // class.
            server.Login();
        }

        /// <summary>
        /// Serializes the counters and statuses of every job and article, so a timed-out wait
        /// reports what it last saw.
        /// </summary>
        private static string State()
        {
            return JsonConvert.SerializeObject(Jobs.getJobs("", "", "").Select(j => new { j.id, j.status, j.count, j.comp_count, j.downloaded_count, j.posted_count }))
                + JsonConvert.SerializeObject(App.Db.Article.getArticle("", "").Select(a => new { a.id, a.job_id, a.status, a.postresultstr }));
        }

        private static bool Downloaded(int job)
        {
            var j = Jobs.getJob(job.ToString());
            // Example: count 2, downloaded_count 2 and status 2 give true; status 2 with one
            // download gives false.
            return j.status == 2 && j.downloaded_count == j.count;
        }

        private static bool Reposted(int job, int oldest)
        {
            var articles = App.Db.Article.getArticle("", job.ToString());
            // Ids above oldest prove both articles are new rows written after the refetch, not the
            // old ones left in place.
            return Jobs.getJob(job.ToString()).posted_count == 2 && articles.Count == 2 && articles.All(a => a.id > oldest && a.status == 1);
        }

        [Fact]
        public void Background_DownloadsAndPostsPublishedJobsAndRefetchesOnRequest()
        {
            using (new TestDir())
            {
                App.Api.Aimodel.refresh();
                TestDir.InstallPlugin();
                int kw = Data.AddKwgroup("kw", "k1", "k2", "k3", "k4");
                int good = Data.AddSite("good", 0, kw, 2, server.SiteUrl);
                // Its articles end with status -1 below, while its job still reaches status 3.
                int bad = Data.AddSite("bad", 0, kw, 2, server.SiteUrl, "wrong");
                // Creates one job per site; the jobs are told apart by site_id.
                App.Api.Task.publishonesite(new[] { good, bad }.ToList());
                var jobs = Jobs.getJobs("", "", "");
                int goodJob = jobs.Single(j => j.site_id == good).id;
                int badJob = jobs.Single(j => j.site_id == bad).id;
                // A job whose task the service does not know: asking for its progress fails, and
                // the loops go on with the others.
                Jobs.insert(good, 999001, 1);

                // Reusing the current setup gives the new domain the same base directory and
                // assemblies.
                var domain = AppDomain.CreateDomain("loops", null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    var loops = (Loops)domain.CreateInstanceAndUnwrap(typeof(Loops).Assembly.FullName, typeof(Loops).FullName);
                    loops.Fetch(server.Server.BaseUrl, ServerFixture.User, ServerFixture.Pw);
                    Assert.True(Data.WaitFor(() => Downloaded(goodJob) && Downloaded(badJob), 60), "jobs not downloaded: " + State());
                    var job = Jobs.getJob(goodJob.ToString());
                    // Order is comp_count, downloaded_count, status, posted_count: nothing is
                    // posted before Post.
                    Assert.Equal(new[] { 2, 2, 2, 0 }, new[] { job.comp_count, job.downloaded_count, job.status, job.posted_count });

                    // Posting starts once the downloads are done: started together, the download
                    // loop can write status 2 after the post loop has already written 3.
                    loops.Post();
                    Assert.True(Data.WaitFor(() => Jobs.getJob(goodJob.ToString()).status == 3 && Jobs.getJob(badJob.ToString()).status == 3, 60), "jobs not posted: " + State());
                    Assert.Equal(2, Jobs.getJob(goodJob.ToString()).posted_count);
                    // The refused job also counts 2, so posted_count counts attempts rather than
                    // successes.
                    Assert.Equal(2, Jobs.getJob(badJob.ToString()).posted_count);
                    var posted = App.Db.Article.getArticle("", goodJob.ToString());
                    Assert.Equal(2, posted.Count);
                    Assert.All(posted, a => Assert.Equal(1, a.status));
                    Assert.All(posted, a => Assert.Contains("成功", a.postresultstr));
                    Assert.All(posted, a => Assert.Equal(good, a.site_id));
                    var refused = App.Db.Article.getArticle("", badJob.ToString());
                    Assert.Equal(new[] { -1, -1 }, refused.Select(a => a.status));

                    // The second argument "1" returns the same list as "0" without its first
                    // article, as checked two lines below.
                    var all = App.Api.Task.GetArticles(job.task_id.ToString(), "0").data;
                    var rest = App.Api.Task.GetArticles(job.task_id.ToString(), "1").data;
                    // The local aid values match the service's ids, in the same order.
                    Assert.Equal(posted.Select(a => a.aid), all.Select(a => a.id));
                    Assert.Equal(all.Skip(1).Select(a => a.id), rest.Select(a => a.id));

                    // boxes.Shown records each message shown while it is open, so the menu click
                    // is not held up by a box.
                    using (var boxes = new MessageBoxes())
                    using (var manager = new JobManager())
                    {
                        manager.Show();
                        var grid = Ui.Find<DataGridView>(manager, "dataGridView2");
                        grid.ClearSelection();
                        grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[0].Value == goodJob).Selected = true;
                        // The menu item is private and read by its field name; renaming the field
                        // breaks this line.
                        var refetch = (ToolStripMenuItem)typeof(JobManager).GetField("重新拉取选中任务文章ToolStripMenuItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(manager);
                        refetch.PerformClick();
                        Assert.Equal(new[] { "成功|操作成功" }, boxes.Shown);
                    }

                    // The highest old id; Reposted passes only once both articles are newer rows.
                    int oldest = posted.Max(a => a.id);
                    Assert.True(Data.WaitFor(() => Reposted(goodJob, oldest), 60), "job not fetched again: " + State());
                    var again = App.Db.Article.getArticle("", goodJob.ToString());
                    // The refetch brings back the same article names in the same order, and the
                    // download count stays at 2.
                    Assert.Equal(posted.Select(a => a.name), again.Select(a => a.name));
                    Assert.Equal(2, Jobs.getJob(goodJob.ToString()).downloaded_count);

                    // Another unknown task, with nothing left to download: its articles and its
                    // final progress both fail, and the download loop still marks it.
                    Jobs.insert(good, 999002, 0);
                    // task_id 999002 picks out the job just inserted.
                    var gone = Jobs.getJobs("", "", "").Single(j => j.task_id == 999002);
                    gone.comp_count = 1;
                    // Only the listed column is written, so the job has one article completed and
                    // none left to download.
                    gone.update(new List<string> { "comp_count" });
                    Assert.True(Data.WaitFor(() => Jobs.getJob(gone.id.ToString()).status == 2, 30), "unknown task not marked: " + State());
                }
                finally
                {
                    // Aborts the loop threads, which have no other way to end.
                    AppDomain.Unload(domain);
                }
            }
        }
    }
}
