/*
 * Represents a schedule row for a site and writes it to the schedules table. Single quotes in time
 * are doubled, and a null time is stored as an empty string.
 */
using System;
using System.Linq;

namespace App.Models
{
   public class Schedule
    {
        public int id;
        public int site_id;
        public string time;
        public long lasttime;
        public Site site;

        public int update()
        {
            var sqlite = new Db.sqlite();
            // Rewrites only lasttime and time; site_id keeps its stored value.
            string sql = string.Format("UPDATE \"main\".\"schedules\" SET  \"lasttime\" = {0},\"time\"='{1}' WHERE id = {2}", this.lasttime, (this.time ?? "").Replace("'", "''"), this.id);
            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;
        }
        public int insert()
        {
            var sqlite = new Db.sqlite();
            // New rows always start with lasttime 0, whatever the field holds.
            string sql = string.Format("INSERT INTO \"main\".\"schedules\" (\"site_id\", \"time\", \"lasttime\") VALUES ({0}, '{1}', 0)",
                                        this.site_id, (this.time ?? "").Replace("'", "''"));
            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;
        }
        public int delete()
        {
            var sqlite = new Db.sqlite();
            string sql = string.Format("delete from\"main\".\"schedules\"  where id = {0}", this.id);
            // All three writes go through the helper's insert call and return its result.
            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;
        }

    }
}
