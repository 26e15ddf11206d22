/*
 * Holds one generated article row and writes it to the SQLite articles table with SQL built as
 * text. insert adds the row once per name and job, update later stores the publishing status and
 * result, and status_name labels that status.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Models
{
    class Article
    {
        public int id;
        public int job_id;
        public int aid;//站点aid
        public string name;
        public string icon;
        public string screenshots;
        public string keyword;
        public string description;
        public string content;
        public long time;
        public string atime;
        public int status;
        public int site_id;
        public string postresultstr;
        public string okeyword;

        public int insert()
        {
            App.Db.sqlite db = new Db.sqlite();
            // REPLACE with SELECT and WHERE NOT EXISTS writes nothing when a row with the same
            // name already exists for this job_id. Single quotes in name, keyword, description and
            // content become double quotes, while the other text fields have them doubled by
            // sqlEscape.
            string sql = string.Format("REPLACE  INTO articles(\"job_id\", \"aid\", \"name\", \"icon\", \"screenshots\", \"keyword\", \"description\", \"content\", \"time\", \"atime\",\"site_id\",\"okeyword\") select {0}, {1}, '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', {8}, '{9}',{10},'{11}'\n" +
                "where not exists (select * from articles where name='{2}' and job_id={0})", job_id, aid, name.Replace("'", "\""), App.Tools.StrHelper.sqlEscape(icon), App.Tools.StrHelper.sqlEscape(screenshots), keyword.Replace("'", "\""), description.Replace("'", "\""), content.Replace("'", "\""), time, App.Tools.StrHelper.sqlEscape(atime), site_id, App.Tools.StrHelper.sqlEscape(okeyword));
            int lastid = db.insert(sql);
            db.close();
            return lastid;
        }
        public int update()
        {
            App.Db.sqlite db = new Db.sqlite();
            // Changes only status and postresultstr of the row with this id, so id must already be
            // set.
            string sql = string.Format("UPDATE \"main\".\"articles\" SET \"status\" = {2},\"postresultstr\"='{1}' WHERE id = {0}", id, App.Tools.StrHelper.sqlEscape(postresultstr), status);
            int lastid = db.insert(sql);
            db.close();
            return lastid;
        }
        public string status_name
        {

            get
            {
                // Only 0, 1 and -1 have labels; any other status makes the lookup throw
                // KeyNotFoundException.
                Dictionary<int, string> status_names = new Dictionary<int, string>();
                status_names.Add(0, "未发布");
                status_names.Add(1, "发布成功");
                status_names.Add(-1, "发布失败");
                return status_names[this.status];
            }
        }
    }
}
