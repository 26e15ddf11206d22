/*
 * Models a job row and writes it back to the jobs table through the sqlite helper's insert and
 * close, or resets or deletes the articles tied to the job. status holds one of the STATUS values,
 * and status_name turns it into display text for the job grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Db;
using App.Tools;
using Newtonsoft.Json;
namespace App.Models
{
    public class Job
    {
        public int id { set; get; }
        public int site_id { set; get; }
        public int count { set; get; }
        public int comp_count { set; get; }
        public long created_at { set; get; }
        public int status { set; get; }
        public int task_id { set; get; }
        public Site site { set; get; }
        public int posted_count { set; get; }
        public int downloaded_count { set; get; }
        /// <summary>
        /// The setter does nothing. The getter rebuilds the map on every read and throws
        /// KeyNotFoundException for a status outside the five STATUS values.
        /// </summary>
        public string status_name
        {
            set { }
            get
            {
                
                var status_names = new Dictionary<int, string>();
                status_names.Add((int)STATUS.Error, "错误" );
                status_names.Add((int)STATUS.WaitForGen , "生成中" );
                status_names.Add((int)STATUS.WaitForDownload, "等待拉取" );
                status_names.Add((int)STATUS.WaitForPublish, "等待发布" );
                status_names.Add((int)STATUS.OK, "已完成" );
                return status_names[status];
            }
        }

        public enum STATUS {  WaitForGen=0,WaitForDownload=1,WaitForPublish=2,OK=3,Error=-1};
        public int insert()
        {
            var sqlite = new Db.sqlite();
            // Only site_id, task_id, count and created_at are written; all other columns are left
            // to the table.
            string sql = string.Format("INSERT INTO \"main\".\"jobs\" (\"site_id\",\"task_id\", \"count\", \"created_at\") VALUES ({0}, {1}, {2},{3})",
                                        this.site_id, this.task_id, this.count, this.created_at);
            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;

        }
        public int update(List<string> updatekeys)
        {
            var sqlite = new Db.sqlite();
            var str = "";
            foreach (var key in updatekeys)
            {

              // Each key must name a public property of Job, because GetProperty returns null for
              // any other name and the call then throws. Values are written as quoted text with
              // single quotes doubled; for example, key "status" with value 3 gives "status"='3'.
              var value=  this.GetType().GetProperty(key).GetValue(this, null).ToString().Replace("'", "''");
              str += "\"" + key + "\"='" + value + "',";
            }

            string sql = string.Format("UPDATE \"main\".\"jobs\" SET " + str.TrimEnd(',') + " WHERE id = {0}",
                                       this.id);
            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;
        }
        public int setarticlesunposted()
        {
            var sqlite = new Db.sqlite();
            // Sets every article of this job back to status 0.
            string sql = string.Format("update \"main\".\"articles\" set \"status\"=0  WHERE job_id = {0}",this.id);
            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;
        }

        public int delarticles()
        {
            var sqlite = new Db.sqlite();
            string sql = string.Format("delete from  \"main\".\"articles\"  WHERE job_id = {0}", this.id);
            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;
        }
    }
}
