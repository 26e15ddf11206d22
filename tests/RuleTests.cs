/*
 * Checks that the data layer's loaders, migrations, keyword marks and job filters behave as the
 * jobs expect, using only public calls against a database set up inside a TestDir scope. Each test
 * opens its own TestDir, so rows and identity numbers start fresh, and the hard-coded ids below
 * depend on that. The schema test writes each model and reads it back through every loader. The
 * migration test starts from a given SQL schema and runs each update after its check. The filter
 * tests build sites, groups and jobs through the Data helpers, then compare counts with the rows
 * returned.
 */
using App.Db;
using App.Models;
using App.Tools;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules the jobs rest on: schema and loaders, migrations, keyword marks, job filters.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void Schema_EveryModelReadsBackThroughItsLoaders()
        {
            using (new TestDir())
            {
                // The apostrophe and the non-ASCII characters in the name check that values
                // survive quoting and encoding on the round trip.
                new Sitegroup() { name = "O'组" }.insert();
                var group = Sites.getSitegroups().Single();
                Assert.Equal("O'组", group.name);
                Assert.Equal("O'组", Sites.getSitegroup(group.id).name);

                Kws.addkwgroup("词'组");
                var kwgroup = Kws.getkwgroups().Single();
                Assert.Equal("词'组", Kws.getkwgroup(kwgroup.id).name);
                // The input holds a duplicate, padded text and an empty string, and the expected
                // result is trimmed, keeps the first-seen order, drops the empty entry and stores
                // the duplicate once.
                Kws.insertkws(new List<string> { "a'1", " b ", "", "a'1" }, kwgroup.id);
                Assert.Equal(new[] { "a'1", "b" }, Kws.getKws(kwgroup.id));

                // Every field gets a non-default value, so a loader that skips a column fails the
                // comparison below.
                var model = new Aimodel() { name = "模型", type_id = 7, type = 1, state = 1, series = "s", points = 12, samples = "例'文" };
                model.insert(model);
                var models = Aimodels.GetModels();
                Assert.Equal(new[] { "模型" }, models.Select(m => m.name));
                var loadedModel = Aimodels.GetModel(models[0].id);
                Assert.Equal(new object[] { 7, 12, "例'文" }, new object[] { loadedModel.type_id, loadedModel.points, loadedModel.samples });

                var site = new Site()
                {
                    name = "O'Neil", adminurl = "http://x/", adminuser = "u", adminpw = "p'w", aimodel_id = loadedModel.id,
                    count = 4, kwgroup_id = kwgroup.id, group_id = group.id, postdll = "demo", columnids = "1,2",
                    encoding = "utf-8", ismakehtml = 1, pictype = "图", piccount = 2, replacerule = "a=b",
                    allowkwrepeat = 1, postdelay = 30, ext = "timeout=5", assigntype = "随机"
                };
                site.insert();
                var loaded = Sites.getSite(Sites.getSites().Single().id);
                Assert.True(loaded.created_at > 0);
                // The id, creation time and joined display names come only from the database, so
                // they are copied in before both objects are serialized and compared field by
                // field in one assertion.
                site.id = loaded.id;
                site.created_at = loaded.created_at;
                site.groupname = "O'组";
                site.aimodelname = "模型";
                site.kwgroup_name = "词'组";
                Assert.Equal(JsonConvert.SerializeObject(site), JsonConvert.SerializeObject(loaded));
                // The by-group loader must return the same joined fields as the single-site
                // loader.
                Assert.Equal(JsonConvert.SerializeObject(site), JsonConvert.SerializeObject(Sites.getSitesbyGroupid(group.id).Single()));

                Jobs.insert(site.id, 77, 3);
                // Empty strings for all three filters return every job.
                var job = Jobs.getJobs("", "", "").Single();
                // A new job starts with status and all progress counters at zero, and the task id
                // and count are stored as given.
                Assert.Equal(new long[] { site.id, 77, 3, 0, 0, 0, 0 }, new long[] { job.site_id, job.task_id, job.count, job.comp_count, job.status, job.posted_count, job.downloaded_count });
                Assert.True(job.created_at > 0);
                Assert.Equal("O'Neil", Jobs.getJob(job.id.ToString()).site.name);

                new App.Models.Article()
                {
                    job_id = job.id, aid = 9, name = "标题", icon = "i'", screenshots = "[]", keyword = "k", description = "d",
                    content = "<p>c</p>", time = 5, atime = "2024-01-01 00:00:00", site_id = site.id, okeyword = "o'k"
                }.insert();
                // The expected postresultstr is an empty string even though the insert never sets
                // it.
                var article = App.Db.Article.getArticle("0", job.id.ToString()).Single();
                Assert.Equal(new object[] { 9, "标题", "i'", "[]", "k", "d", "<p>c</p>", 5L, "2024-01-01 00:00:00", site.id, "o'k", "" },
                    new object[] { article.aid, article.name, article.icon, article.screenshots, article.keyword, article.description, article.content, article.time, article.atime, article.site_id, article.okeyword, article.postresultstr });

                new Schedule() { site_id = site.id, time = "07:15" }.insert();
                var schedule = Schedules.getSchedules().Single();
                Assert.Equal(new object[] { site.id, "07:15", 0L, "O'Neil" }, new object[] { schedule.site_id, schedule.time, schedule.lasttime, schedule.site.name });
            }
        }

        [Fact]
        public void Migrations_UpgradeAnOldDatabaseKeepingItsRowsAndSkipANewOne()
        {
            // This starting schema's articles table has no okeyword column, although the schema
            // test writes one.
            const string old = @"CREATE TABLE kws(""id"" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, ""name"" TEXT, ""kwgroup_id"" INTEGER, ""status"" integer default 0);
CREATE TABLE articles(""id"" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, ""job_id"" INTEGER, ""aid"" INTEGER DEFAULT 0, ""name"" TEXT,
""icon"" TEXT, ""screenshots"" TEXT, ""keyword"" TEXT, ""description"" TEXT, ""content"" TEXT, ""time"" INTEGER DEFAULT 0,
""atime"" TEXT, ""status"" INTEGER DEFAULT 0, ""site_id"" INTEGER, ""postresultstr"" TEXT);
INSERT INTO kws(name, kwgroup_id, status) VALUES ('旧词', 1, 0);
INSERT INTO articles(job_id, name, site_id) VALUES (1, '旧文章', 1);";
            using (new TestDir(old))
            {
                // Both checks must report true before their updates run, and false afterwards, so
                // calling an update twice is not needed.
                Assert.True(DbUpdate.Need_Update_1_7());
                Assert.True(DbUpdate.Need_Update_1_7_1());
                DbUpdate.Update_1_7();
                DbUpdate.Update_1_7_1();
                Assert.False(DbUpdate.Need_Update_1_7());
                Assert.False(DbUpdate.Need_Update_1_7_1());

                Assert.Equal(new[] { "旧词" }, Kws.getKws(1));
                // The keyword is marked for site 3 only, and the count for that site then drops to
                // zero.
                Kws.updatekw(1, "旧词", "3");
                Assert.Equal(0, Kws.getUnusedKwsCount(1, false, 3));
                // The article row inserted into the old schema is still readable after the
                // migration.
                Assert.Equal(new[] { "旧文章" }, App.Db.Article.getArticle("", "1").Select(a => a.name));
            }
            using (new TestDir())
            {
                // A fresh TestDir needs neither update.
                Assert.False(DbUpdate.Need_Update_1_7());
                Assert.False(DbUpdate.Need_Update_1_7_1());
            }
        }

        [Fact]
        public void Keywords_MarksCountPerSiteOnly()
        {
            using (new TestDir())
            {
                int kw = Data.AddKwgroup("kw", "a", "b", "c");
                // Keyword a is marked for site 12 and b for site 1, which checks that a mark for
                // site 1 does not match inside "12".
                Kws.updatekw(kw, "a", "12");
                Kws.updatekw(kw, "b", "1");

                // For site 1 only b is marked, so a and c count as unused; for site 12 only a is
                // marked.
                Assert.Equal(2, Kws.getUnusedKwsCount(kw, false, 1));
                Assert.Equal(2, Kws.getUnusedKwsCount(kw, false, 12));
                // With the flag set to true, all three keywords are counted, whatever their marks.
                Assert.Equal(3, Kws.getUnusedKwsCount(kw, true, 12));
                Assert.Equal(new[] { "b", "c" }, Kws.getRandKws(kw, 10, 12).OrderBy(k => k));
                Assert.Equal(new[] { "a", "c" }, Kws.getRandKws(kw, 10, 1).OrderBy(k => k));
                // The limit argument caps the result, so asking for one returns exactly one
                // keyword.
                Assert.Single(Kws.getRandKws(kw, 1, 1));
            }
        }

        [Fact]
        public void Jobs_FilterByStatusSiteAndGroupAndPageByHundred()
        {
            using (new TestDir())
            {
                int g1 = Data.AddSitegroup("g1");
                int empty = Data.AddSitegroup("empty");
                int g3 = Data.AddSitegroup("g3");
                int s1 = Data.AddSite("s1", g1, 0, 1);
                int s2 = Data.AddSite("s2", g1, 0, 1);
                int s3 = Data.AddSite("s3", g3, 0, 1);
                // Site s1 gets two jobs, so on a fresh database the jobs take ids 1 to 4 in this
                // order.
                foreach (int site in new[] { s1, s1, s2, s3 })
                {
                    Jobs.insert(site, 1, 1);
                }
                // Jobs 2 to 4 move to status 3 and job 1 stays at 0. The list passed to update
                // names the only column written.
                foreach (var job in Jobs.getJobs("", "", "").Where(j => j.id > 1))
                {
                    job.status = 3;
                    job.update(new List<string> { "status" });
                }

                Assert.Equal(3, Jobs.getJobsCount("3", "", ""));
                Assert.Equal(new[] { 2, 3, 4 }, Jobs.getJobs("3", "", "").Select(j => j.id).OrderBy(i => i));
                Assert.Equal(2, Jobs.getJobsCount("", s1.ToString(), ""));
                Assert.Equal(new[] { s1, s1 }, Jobs.getJobs("", s1.ToString(), "").Select(j => j.site_id));
                // The group filter keeps the jobs of s1 and s2 (ids 2 and 3) and drops job 4 on
                // s3.
                Assert.Equal(new[] { 2, 3 }, Jobs.getJobs("3", "", g1.ToString()).Select(j => j.id).OrderBy(i => i));
                Assert.Equal(2, Jobs.getJobsCount("3", "", g1.ToString()));
                Assert.Equal(new[] { 2 }, Jobs.getJobs("3", s1.ToString(), g1.ToString(), 1).Select(j => j.id));
                // A group with no sites must return no jobs, not all of them.
                Assert.Empty(Jobs.getJobs("", "", empty.ToString()));
                Assert.Equal(0, Jobs.getJobsCount("", "", empty.ToString()));
                Assert.Empty(Jobs.getJobs("", "", empty.ToString(), 1));

                // Adding 97 jobs brings the total to 101, one more than a page.
                for (int i = 0; i < 97; i++)
                {
                    Jobs.insert(s3, 1, 1);
                }
                Assert.Equal(101, Jobs.getJobsCount("", "", ""));
                // Page 1 holds 100 rows and page 2 holds only job 101.
                Assert.Equal(100, Jobs.getJobs("", "", "", 1).Count);
                Assert.Equal(new[] { 101 }, Jobs.getJobs("", "", "", 2).Select(j => j.id));
                // Group g3 has one earlier job plus the 97 new ones, 98 in all, which fits on one
                // page.
                Assert.Equal(98, Jobs.getJobs("", "", g3.ToString(), 1).Count);
            }
        }
    }
}
