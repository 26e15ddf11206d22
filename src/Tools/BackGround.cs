/*
 * Runs four endless polling loops that move jobs through their stages. updateJobinfo copies remote
 * progress into each job and marks it WaitForDownload. getArticle stores the finished articles
 * locally and marks the job WaitForPublish. postArticle hands each stored article to its site's
 * plug-in through DllHelper.post and marks the job OK once every article has been attempted.
 * Startrunschedules starts site tasks whose schedule matches the clock, and stores its thread so
 * Stoprunschedules can abort it. The job loops pass work to each other only through the counters
 * and statuses they persist with job.update and read back through Jobs.getJobs.
 */
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;
using Krypton.Toolkit;
using App.Models;
using App.Db;

namespace App.Tools
{
    public class BackGround
    {
        /// <summary>
        /// Null until Startrunschedules runs; each call to Startrunschedules overwrites it with the
        /// newest loop thread, and Stoprunschedules aborts only that one.
        /// </summary>
        private static Thread runschedulesTh;
        /// <summary>
        /// The loop runs on a thread created without IsBackground, so it is a foreground thread. It
        /// passes the grid on to Jobs.updatejobtable so each changed job's row is redrawn.
        /// </summary>
        public static void updateJobinfo(KryptonDataGridView kdgv)
        {
            //监控任务进度
            var updatethread = new Thread(new ThreadStart(() =>
            {

                {
                    // Each log call runs on its own short-lived thread so the polling loop never
                    // waits on the logger; as a result, log lines from different threads may
                    // appear out of order.
                    new Thread(new ThreadStart(() =>
                    {
                        Nlogger.Default.Info("任务发送监控已经开启");

                    })).Start();

                    while (true)
                    {
                        // The condition is passed as SQL text. It selects only jobs whose
                        // completed count is still below the requested count, so a job whose
                        // comp_count reaches count drops out of later passes.
                        var jobs = Jobs.getJobs(" comp_count < jobs.count");
                        foreach (var job in jobs)
                        {
                            // If the call fails or returns a nonzero code, Info gives no data, and
                            // the job is left unchanged and retried on the next pass.
                            var info = Api.Task.Info(job.task_id.ToString());
                            if (info.data != null)
                            {
                                job.comp_count = info.data.finish_num;
                                // comp_count is always copied, but status becomes WaitForDownload
                                // only when finish_num equals num exactly.
                                if (info.data.finish_num == info.data.num)
                                {
                                    job.status = (int)Job.STATUS.WaitForDownload;
                                }
                                // The list names the columns job.update writes, so status is
                                // written on every successful poll even when it did not change.
                                job.update(new List<string>() { "status", "comp_count" });
                                // 更新任务数据
                                Jobs.updatejobtable(kdgv, job, new List<string>() { "status_name", "comp_count" });
                            }
                        }
                        // A pass makes one Info request per unfinished job and then waits 3
                        // seconds, so the displayed progress lags the remote side by at least one
                        // pass.
                        Thread.Sleep(3000);
                    }
                }
            }));
            updatethread.Start();
        }

        /// <summary>
        /// Starts an endless loop that downloads articles for one job at a time and stores each one
        /// as a local Article row.
        /// </summary>
        public static void getArticle(KryptonDataGridView kdgv)
        {
            //监控文章下载
            var getthread = new Thread(new ThreadStart(() =>
            {

                {
                    new Thread(new ThreadStart(() =>
                    {
                        Nlogger.Default.Info("文章拉取监控已经开启");

                    })).Start();

                    while (true)
                    {//从数据库里获取待拉取文章的任务
                        // Selects jobs that have articles finished remotely but not yet stored.
                        // With no such job, the loop idles one second and queries again.
                        var jobs = Jobs.getJobs("downloaded_count < comp_count");
                        if (jobs.Count <= 0)
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                        //取第一个进行拉取
                        var job = jobs[0];
                        {
                            new Thread(new ThreadStart(() =>
                            {
                                Nlogger.Default.Info("任务ID:" + job.id + " 开始拉取文章 起始数" + job.downloaded_count);

                            })).Start();
                            new Thread(new ThreadStart(() =>
                            {
                                Nlogger.Job.Info("任务ID:" + job.id + " 开始拉取文章  起始数" + job.downloaded_count);

                            })).Start();


                            // Only the first matching job is served in each pass. Its
                            // downloaded_count goes to GetArticles and is logged as the starting
                            // number. For example, a job with downloaded_count 4 and comp_count 10
                            // asks to continue from 4, so articles already stored are not
                            // requested again.
                            var info = Api.Task.GetArticles(job.task_id.ToString(), job.downloaded_count.ToString());
                            if (info.data != null)
                            {
                                {
                                    new Thread(new ThreadStart(() =>
                                    {
                                        Nlogger.Default.Info("任务ID:" + job.id + " 获取到文章" + info.data.Count.ToString());

                                    })).Start();
                                    new Thread(new ThreadStart(() =>
                                    {
                                        Nlogger.Job.Info("任务ID:" + job.id + " 获取到文章" + info.data.Count.ToString());

                                    })).Start();


                                    // The counter is increased and persisted after each insert
                                    // rather than once per batch, so the stored downloaded_count
                                    // keeps pace with the rows already inserted.
                                    foreach (var data in info.data)
                                    {

                                        {
                                            new Thread(new ThreadStart(() =>
                                            {
                                                Nlogger.Default.Info("任务ID:" + job.id + " 入库文章" + data.name);

                                            })).Start();
                                            new Thread(new ThreadStart(() =>
                                            {
                                                Nlogger.Job.Info("任务ID:" + job.id + " 入库文章" + data.name);

                                            })).Start();
                                        }

                                        // Screenshots are stored as a JSON string. time records
                                        // when the article was stored locally, while atime keeps
                                        // the remote created_at value.
                                        var article = new App.Models.Article()
                                        {
                                            aid = data.id,
                                            job_id = job.id,
                                            site_id = job.site_id,
                                            name = data.name,
                                            icon = data.icon,
                                            screenshots = JsonConvert.SerializeObject(data.screenshots),
                                            keyword = data.keyword,
                                            description = data.description,
                                            content = data.content,
                                            time = StrHelper.getUnixtime(),
                                            atime = data.created_at,
                                            okeyword = data.okeyword
                                        };
                                        article.insert();
                                        job.downloaded_count += 1;
                                        job.update(new List<string>() { "downloaded_count" });

                                        // The grid row is refreshed after every article, so the
                                        // download count visibly climbs one by one.
                                        Jobs.updatejobtable(kdgv, job, new List<string>() { "status_name", "downloaded_count" });
                                    }
                                }

                            }
                            // WaitForPublish is set only on exact equality with count, not when the
                            // count is greater.
                            if (job.downloaded_count == job.count)
                            {
                                job.status = (int)Job.STATUS.WaitForPublish;
                                job.update(new List<string>() { "status" });
                                {
                                    new Thread(new ThreadStart(() =>
                                    {
                                        Nlogger.Default.Info("任务ID:" + job.id + " 文章拉取完毕");

                                    })).Start();
                                    new Thread(new ThreadStart(() =>
                                    {
                                        Nlogger.Job.Info("任务ID:" + job.id + " 文章拉取完毕");

                                    })).Start();

                                }
                                var taskinfo = Api.Task.Info(job.task_id.ToString());
                                if (taskinfo.data != null)
                                {
                                    job.comp_count = taskinfo.data.finish_num;
                                }
                            }
                            // Pauses one second between jobs whether or not anything was
                            // downloaded.
                            Thread.Sleep(1000);
                        }
                    }
                }
            }));
            getthread.Start();
        }
        /// <summary>
        /// Starts an endless loop that publishes stored articles one by one through each article's
        /// site plug-in, records the outcome on the article, and advances the owning job's
        /// posted_count.
        /// </summary>
        public static void postArticle(KryptonDataGridView kdgv)
        {
            //监控文章发布
            var postThread = new Thread(new ThreadStart(() =>
            {

                {
                    new Thread(new ThreadStart(() =>
                    {
                        Nlogger.Default.Info("文章发布监控已经开启");

                    })).Start();

                    while (true)
                    {
                        // The arguments are passed as strings. After each attempt below, the
                        // article's status is set to 1 or -1.
                        var articles = App.Db.Article.getArticle("0", "");
                        foreach (var article in articles)
                        {
                            try
                            {
                                var site_id = article.site_id;
                                // The site is looked up per article, so articles from different
                                // jobs are each posted with their own site's plug-in and settings.
                                var post_site = Sites.getSite(site_id);
                                //构造文章对象
                                var obj = new
                                {
                                    Article = article,
                                    Site = post_site
                                };
                                //发送
                                var job = Jobs.getJob(article.job_id.ToString());
                                // The plug-in receives one JSON object with Article and Site
                                // properties, the same shape DllHelper.getcolumns builds with an
                                // empty Article.
                                var postArticleJson = JsonConvert.SerializeObject(obj);
                                {
                                    new Thread(new ThreadStart(() =>
                                    {
                                        Nlogger.Default.Info("开始发布文章:" + article.id + " " + article.name + " 任务ID" + job.id);

                                    })).Start();
                                    new Thread(new ThreadStart(() =>
                                    {
                                    Nlogger.Post.Info("开始发布文章:" + article.id + " " + article.name + " 任务ID" + job.id);

                                })).Start();
                                }
                                // DllHelper.post catches plug-in exceptions and returns them as
                                // text, so such a failure reaches the status check below instead
                                // of the catch block.
                                var postResult = DllHelper.post(post_site, postArticleJson);
                                {
                                    new Thread(new ThreadStart(() =>
                                    {
                                        Nlogger.Default.Info("文章" + article.id + "发布结果: " + postResult);

                                    })).Start();
                                    new Thread(new ThreadStart(() =>
                                    {
                                    Nlogger.Post.Info("文章" + article.id + "发布结果: " + postResult);

                                })).Start();

                                }
                                // Double and single quotes are stripped from the result before it
                                // is stored in postresultstr.
                                article.postresultstr = postResult.ToString().Replace("\"", "").Replace("'", "");
                                // Success is decided only by whether the returned text contains
                                // 成功. Any other text, including the error text from DllHelper.post
                                // or an empty string, sets status -1.
                                if (postResult.ToString().Contains("成功"))
                                {
                                    article.status = 1;
                                }
                                else
                                {
                                    article.status = -1;
                                }
                                article.update();

                                // Failed posts are counted too, so a job reaches OK once
                                // every article has been attempted. The >= check still closes the
                                // job if the count overshoots.
                                job.posted_count += 1;
                                if (job.posted_count >= job.count)
                                {
                                    job.status = (int)Job.STATUS.OK;
                                }
                                // Status is written with every post, even while posted_count is
                                // still below count.
                                job.update(new List<string>() { "status", "posted_count" });
                                Jobs.updatejobtable(kdgv, job, new List<string>() { "status_name", "posted_count" });
                            }
                            catch (System.Exception ex)
                            {
                                {
                                    // Reached when a step throws before the job is saved, for
                                    // example Jobs.getJob or the site lookup. If the throw came
                                    // before article.update, the article's status is unchanged.
                                    // The loop then waits 3 seconds before moving to the next
                                    // article.
                                    new Thread(new ThreadStart(() =>
                                    {
                                        Nlogger.Default.Warn("文章" + article.id + "发布失败:" + ex.Message);

                                    })).Start();
                                    new Thread(new ThreadStart(() =>
                                    {
                                    Nlogger.Job.Info("文章" + article.id + "发布失败:" + ex.Message);

                                })).Start();
                                    Thread.Sleep(3000);

                                }
                            }

                        }
                        // A 30 ms pause between passes over the article list.
                        Thread.Sleep(30);
                    }
                }
            }));
            postThread.Start();
        }
        /// <summary>
        /// Starts the schedule loop on a new thread and keeps it in runschedulesTh. The tree and
        /// grid are touched only through Invoke, because the loop runs off the UI thread.
        /// </summary>
        public static void Startrunschedules(KryptonTreeView kryptonTreeView1,KryptonDataGridView datagridview)
        { 
            runschedulesTh = new Thread(new ThreadStart(() =>
            {
                {
                    //启动自动任务
                    {
                        new Thread(new ThreadStart(() =>
                        {
                            Nlogger.Default.Info("计划任务监控已经开启");

                        })).Start();

                        while (true)
                        {
                           
                            try
                            {
                                //检查计划任务
                                string ltime = System.DateTime.Now.ToString("HH:mm");
                                var schedules = Schedules.checkSchedules(ltime);
                                var site_ids = new List<int>();
                                // One schedule that throws is logged and skipped without stopping
                                // the others in the same pass.
                                foreach (var schedule in schedules)
                                {
                                    try
                                    {
                                        //检测通过，发送任务
                                        // The site id is added before the steps below, so it
                                        // is still published if those steps throw.
                                        site_ids.Add(schedule.site.id);
                                        Nlogger.Job.Info("启动计划任务任务" + schedule.site.name);
                                        Nlogger.Default.Info("启动计划任务任务" + schedule.site.name);



                                        //更新计划任务
                                        schedule.lasttime = StrHelper.getUnixtime();
                                        schedule.update();
                                        // Selects the first tree node on the UI thread each time a
                                        // schedule starts.
                                        kryptonTreeView1.Invoke((System.Windows.Forms.MethodInvoker)(() => kryptonTreeView1.SelectedNode = kryptonTreeView1.Nodes[0]));
                                    }
                                    catch (System.Exception ex)
                                    {
                                        Nlogger.Job.Info("启动计划任务任务失败" + schedule.id + " " + ex.Message);
                                    }
                                }
                                // This 5-second wait runs on every pass, whether or not a schedule
                                // fired, and before anything is published.
                                Thread.Sleep(5000);

                                // publishonesite is called even when the list is empty. The grid
                                // is reloaded only when at least one schedule fired.
                                Api.Task.publishonesite(site_ids);
                                if (site_ids.Count > 0)
                                {
                                    datagridview.Invoke((System.Windows.Forms.MethodInvoker)(() => Jobs.reloadjobtable(datagridview, "", "", "")));
                                }
                            }
                            catch (System.Exception e)
                            {
                                // A failed pass is logged and the loop continues. Thread.Abort
                                // still ends the thread, because the runtime raises
                                // ThreadAbortException again after the catch block.
                                Nlogger.Default.Error("计划任务失败:" + e.Message);
                            }
                        }
                    }
                }

            }));
            runschedulesTh.Start();
        }
        /// <summary>
        /// Any exception from Abort is ignored, including the one thrown when runschedulesTh is
        /// still null because no loop was started. The stop message is logged either way.
        /// </summary>
        public static void Stoprunschedules()
        {
            try
            {
                runschedulesTh.Abort();
            }
            catch (System.Exception){}
            new Thread(new ThreadStart(() =>
            {
                Nlogger.Default.Info("计划任务监控已经停止");

            })).Start();
        }
    }
}
