/*
 * Data access for the jobs table, plus two helpers that fill and refresh a KryptonDataGridView
 * with job rows. The query methods build SQL text from optional string filters, where an empty
 * string means unfiltered and a group filter is expanded into the ids of that group's sites via
 * Sites.getSitesbyGroupid. Each row becomes a Models.Job whose site is fetched separately with
 * Sites.getSite. Failures are logged on a background thread and turn into an empty Job, an empty
 * list or 0. reloadjobtable writes the job id into column 0, and updatejobtable relies on that
 * column to find the row it patches.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using App.Db;
using App.Models;
using Krypton.Toolkit;
using System.Windows.Forms;
using App.Tools;
namespace App.Db
{
    class Jobs
    {
        /// <summary>
        /// 新增任务
        /// </summary>
        public static void   insert(int site_id, int task_id, int count)
        {
            var job = new Models.Job();
            job.site_id = site_id;
            job.count = count;
            job.created_at = StrHelper.getUnixtime();
            job.task_id = task_id;
            job.insert();
        }


        /// <summary>
        /// 获取任务
        /// </summary>
        public static Job getJob(string id)
        {
            try
            {
                var item = new Models.Job();
                var sqlite = new sqlite();

                // int.Parse both checks id and keeps the SQL numeric; a non-numeric id throws into
                // the catch, which returns an empty Job.
                string queryStr = "SELECT  *  FROM jobs  where id=" + int.Parse(id);


               var reader = sqlite.query(queryStr);
                
                 // The break means only the first row is read; with no matching row the empty Job
                 // created above is returned.
                 while (reader.Read())
                 {
                     // Every job read makes one extra Sites.getSite call to fill its site.
                     item = new Models.Job
                     {
                         id = int.Parse(reader["id"].ToString()),
                         site = Sites.getSite(int.Parse(reader["site_id"].ToString())),
                         site_id = int.Parse(reader["site_id"].ToString()),
                         count = int.Parse(reader["count"].ToString()),
                         comp_count = int.Parse(reader["comp_count"].ToString()),
                         task_id = int.Parse(reader["task_id"].ToString()),
                         created_at = int.Parse(reader["created_at"].ToString()),
                         status = int.Parse(reader["status"].ToString()),
                         posted_count = int.Parse(reader["posted_count"].ToString()),
                         downloaded_count = int.Parse(reader["downloaded_count"].ToString())
                     };
                    break;
                 }
                 reader.Close();
                 sqlite.close();
                 return item;
            }
            catch (Exception ex)
            {
                new System.Threading.Thread(() => { Nlogger.Default.Error("获取任务出错:" + ex.Message); }).Start();
                 return new Models.Job();
            }
        }



        /// <summary>
        /// 获取任务数量
        /// </summary>
        public static int getJobsCount(string status, string site_id, string group_id)
        {
            try
            {
                var ret =0;
                var sqlite = new sqlite();

                string where = "";
                // Uses the same FROM and WHERE building as getJobs(status, site_id, group_id), so
                // the count covers the same rows that list draws from, before its limit of 100.
                string queryStr = "SELECT  count(*)  FROM jobs \r\nleft  JOIN sites on jobs.site_id = sites.id";
                if (status != "")
                {
                    where += "jobs.status=" + int.Parse(status);
                }
                // A later filter adds " and" only when an earlier one exists. Example: status "3"
                // and site_id "5" give "jobs.status=3 and jobs.site_id=5".
                if (site_id != "")
                {
                    where += (where != "" ? " and" : "") + " jobs.site_id=" + int.Parse(site_id);
                }
                if (group_id != "")
                {
                    // The group filter becomes an IN list of the group's site ids. Example: sites
                    // 2, 4 and 9 produce "jobs.site_id in (2,4,9)" once TrimEnd drops the trailing
                    // comma.
                    var sites = Sites.getSitesbyGroupid(int.Parse(group_id));
                    var siteids = "";
                    foreach (var s in sites)
                    {
                        siteids += s.id.ToString() + ",";
                    }
                    where += (where != "" ? " and" : "") + " jobs.site_id in (" + siteids.TrimEnd(',') + ")";
                }

                if (where != "")
                {
                    queryStr = queryStr + " where " + where ;
                }
                var reader = sqlite.query(queryStr);
                 while (reader.Read())
                 {

                     // count(*) without GROUP BY yields one row, so the first column of that row
                     // is the result.
                     ret = int.Parse(reader[0].ToString());
                     break;
                 }
                 reader.Close();
                 sqlite.close();
                 return ret;
            }
            catch (Exception ex)
            {
                new System.Threading.Thread(() => { Nlogger.Default.Error("获取任务数量出错:" + ex.Message); }).Start();
                // An error returns 0, the same value as a real empty result.
                return 0;
            }
        }
        /// <summary>
        /// 获取任务列表
        /// </summary>
        public static List<Job> getJobs(string status ,string site_id,string group_id)
        {
            try
            {
                var list = new List<Models.Job>();
                var sqlite = new sqlite();

                string where = "";
                string queryStr = "SELECT  jobs.*,sites.name as sitename  FROM jobs \r\nleft  JOIN sites on jobs.site_id = sites.id ";
                if (status != "")
                {
                    where += "jobs.status=" + int.Parse(status);
                }
                if (site_id != "")
                {
                    where += (where != "" ? " and" : "") + " jobs.site_id=" + int.Parse(site_id);

                }
                if (group_id != "")
                {
                    var sites = Sites.getSitesbyGroupid(int.Parse(group_id));
                    var siteids = "";
                    foreach (var s in sites)
                    {
                        siteids += s.id.ToString() + ",";
                    }
                    where += (where != "" ? " and" : "") + " jobs.site_id in (" + siteids.TrimEnd(',') + ")";
                }

                if (where != "")
                {
                    queryStr = queryStr + " where " + where ;
                }
                // Newest first by created_at and capped at 100 rows, so jobs beyond the 100 newest
                // do not appear in this list.
                queryStr += " order by created_at desc  limit 100";
               var reader = sqlite.query(queryStr);
                 while (reader.Read())
                 {
                     list.Add(new Models.Job
                     {
                         id = int.Parse(reader["id"].ToString()),
                         site = Sites.getSite(int.Parse(reader["site_id"].ToString())),

                         site_id = int.Parse(reader["site_id"].ToString()),
                         count = int.Parse(reader["count"].ToString()),
                         comp_count = int.Parse(reader["comp_count"].ToString()),
                         task_id = int.Parse(reader["task_id"].ToString()),
                         created_at = int.Parse(reader["created_at"].ToString()),
                         status = int.Parse(reader["status"].ToString()),
                         posted_count = int.Parse(reader["posted_count"].ToString()),
                         downloaded_count = int.Parse(reader["downloaded_count"].ToString())
                     });
                 }
                 reader.Close();
                 sqlite.close();
                 return list;
            }
            catch (Exception ex)
            {
                new System.Threading.Thread(() => { Nlogger.Default.Error("获取任务列表出错:" + ex.Message); }).Start();
                return new List<Models.Job>();
            }
        }

        /// <summary>
        /// Takes a raw SQL condition that is appended verbatim after WHERE, so the caller must
        /// supply valid SQL over the joined jobs and sites columns. An empty string returns up to
        /// 100 jobs, with no ORDER BY.
        /// </summary>
        public static List<Job> getJobs(string where)
        {
            try
            {
                var list = new List<Models.Job>();
                var sqlite = new sqlite();
              

                string queryStr = "SELECT  jobs.*,sites.name as sitename  FROM jobs \r\nleft  JOIN sites on jobs.site_id = sites.id";
                if (where != "")
                {
                    queryStr = queryStr + " where " + where;
                }
                queryStr += " limit 100";
                var reader = sqlite.query(queryStr);
                while (reader.Read())
                {
                    list.Add(new Models.Job
                    {
                        id = int.Parse(reader["id"].ToString()),
                        site = Sites.getSite(int.Parse(reader["site_id"].ToString())),

                        site_id = int.Parse(reader["site_id"].ToString()),
                        count = int.Parse(reader["count"].ToString()),
                        comp_count = int.Parse(reader["comp_count"].ToString()),
                        task_id = int.Parse(reader["task_id"].ToString()),
                        created_at = int.Parse(reader["created_at"].ToString()),
                        status = int.Parse(reader["status"].ToString()),
                        posted_count = int.Parse(reader["posted_count"].ToString()),
                        downloaded_count = int.Parse(reader["downloaded_count"].ToString())
                    });
                }
                reader.Close();
                sqlite.close();
                return list;
            }
            catch (Exception ex)
            {
                new System.Threading.Thread(() => { Nlogger.Default.Error("获取任务列表2出错:" + ex.Message); }).Start();
                return new List<Models.Job>();
            }
        }


        /// <summary>
        /// 分页获取任务列表
        /// </summary>
        public static List<Job> getJobs(string status, string site_id, string group_id, int page)
        {
            try
            {
                var list = new List<Models.Job>();
                var sqlite = new sqlite();

                string where = "";
                // Builds its filters the same way as the unpaged overload, but has no ORDER BY.
                string queryStr = "SELECT  jobs.*,sites.name as sitename  FROM jobs \r\nleft  JOIN sites on jobs.site_id = sites.id";
                if (status != "")
                {
                    where += "jobs.status=" + int.Parse(status);
                }
                if (site_id != "")
                {
                    where += (where != "" ? " and" : "") + " jobs.site_id=" + int.Parse(site_id);

                }
                if (group_id != "")
                {
                    var sites = Sites.getSitesbyGroupid(int.Parse(group_id));
                    var siteids = "";
                    foreach (var s in sites)
                    {
                        siteids += s.id.ToString() + ",";
                    }
                    where += (where != "" ? " and" : "") + " jobs.site_id in (" + siteids.TrimEnd(',') + ")";
                }

                if (where != "")
                {
                    queryStr = queryStr + " where " + where;
                }


                // Pages start at 1: page 1 gives "limit 0,100", and page 3 gives "limit 200,100",
                // which skips 200 rows and takes 100.
                queryStr = queryStr + "  limit " + ((page - 1) * 100).ToString() + ",100";
                var reader = sqlite.query(queryStr);
                 while (reader.Read())
                 {
                     list.Add(new Models.Job
                     {
                         id = int.Parse(reader["id"].ToString()),
                         site = Sites.getSite(int.Parse(reader["site_id"].ToString())),

                         site_id = int.Parse(reader["site_id"].ToString()),
                         count = int.Parse(reader["count"].ToString()),
                         comp_count = int.Parse(reader["comp_count"].ToString()),
                         task_id = int.Parse(reader["task_id"].ToString()),
                         created_at = int.Parse(reader["created_at"].ToString()),
                         status = int.Parse(reader["status"].ToString()),
                         posted_count = int.Parse(reader["posted_count"].ToString()),
                         downloaded_count = int.Parse(reader["downloaded_count"].ToString())
                     });
                 }
                 reader.Close();
                 sqlite.close();
                 return list;
            }
            catch (Exception ex)
            {
                new System.Threading.Thread(() => { Nlogger.Default.Error("获取任务列表出错:" + ex.Message); }).Start();
                return new List<Models.Job>();
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        public static void reloadjobtable(KryptonDataGridView dataGridView, string site_id, string status, string group_id)
        {
            // Clears the grid before refilling it. Filters are passed to getJobs in that method's
            // order (status, site_id, group_id), which differs from this method's own parameter
            // order.
            dataGridView.Rows.Clear();
            var list = getJobs(status, site_id, group_id);

            foreach (var item in list)
            {
                // Cell 0 holds the int id that updatejobtable matches on. The site cell shows the
                // site name followed by its group name in parentheses, and created_at is converted
                // from Unix time by StrHelper and shown as yyyy-MM-dd HH:mm:ss.
                dataGridView.Rows.Add(item.id, item.site.name + "(" + Db.Sites.getSitegroup(item.site.group_id).name + ")", item.count,item.comp_count,item.downloaded_count,item.posted_count, item.task_id, item.status_name, StrHelper.unixtimeTodatetime(item.created_at).ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        public static void updatejobtable(KryptonDataGridView dataGridView, Job job,List<string>cells)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Matches by casting cell 0 to int, as written by reloadjobtable; every matching
                // row is updated.
                if ((int)row.Cells[0].Value == job.id)
                {
                    foreach (var str in cells)
                    {
                        // Each entry in cells must be both a grid column name and a Job property
                        // name. Its value is read by reflection and written as a string; for
                        // example, "posted_count" copies job.posted_count into the posted_count
                        // column.
                        row.Cells[str].Value = job.GetType().GetProperty(str).GetValue(job, null).ToString();
                    }
                   
                }
            }
        }
    }
}
