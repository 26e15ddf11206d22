/*
 * Loads schedule rows from the SQLite schedules table into Schedule objects, each filled with its
 * Site through Sites.getSite. checkSchedules selects the schedules for a given time value that
 * have not run since the start of the current day. getSchedules returns all schedules, and
 * getSchedule returns one by id. On any exception each method logs on a separate thread and
 * returns an empty list or a blank Schedule.
 */
using App.Models;
using App.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Db
{
    class Schedules
    {

        /// <summary>
        /// Returns schedules whose time column equals time and whose lasttime is earlier than the
        /// start of today. A schedule that ran today is therefore excluded until the date changes.
        /// A null time is matched as an empty string.
        /// </summary>
        public static List<Schedule> checkSchedules(string time)
        {
            try
            {
                List<Schedule> list = new List<Schedule>();
                sqlite db = new sqlite();
                // Today's date at 00:00:00, converted by StrHelper.timetoUnixtime into the same
                // number form that lasttime is compared in.
                string day = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                long daytime = StrHelper.timetoUnixtime(day);
                string sql = "SELECT  *  FROM schedules  where time='" + (time ?? "").Replace("'", "''") + "' and lasttime<" + daytime;
                var result = db.query(sql);
                while (result.Read())
                {
                    Schedule model = new Schedule();
                    model.id = int.Parse(result["id"].ToString());
                    // getSite runs its own query and connection while this reader is still open.
                    // If it fails, it returns a blank Site rather than throwing here.
                    model.site = Sites.getSite(int.Parse(result["site_id"].ToString()));
                    model.site_id = int.Parse(result["site_id"].ToString());
                    // A lasttime that long.Parse rejects throws, so the whole list is replaced by
                    // an empty one.
                    model.lasttime = long.Parse(result["lasttime"].ToString());
                    model.time = (result["time"].ToString());

                    list.Add(model);
                }
                result.Close();
                db.close();
                return list;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("检查计划任务出错:" + e.Message);
                }).Start();
                return new List<Schedule>();
            }


        }


        /// <summary>
        /// Same mapping as checkSchedules but with no filter.
        /// </summary>
        public static List<Schedule> getSchedules()
        {
            try
            {
                List<Schedule> list = new List<Schedule>();
                sqlite db = new sqlite();
                string sql = "SELECT  *  FROM schedules" ;
                var result = db.query(sql);
                while (result.Read())
                {
                    Schedule model = new Schedule();
                    model.id = int.Parse(result["id"].ToString());
                    model.site = Sites.getSite(int.Parse(result["site_id"].ToString()));
                    model.site_id = int.Parse(result["site_id"].ToString());
                    model.lasttime = long.Parse(result["lasttime"].ToString());
                    model.time = (result["time"].ToString());

                    list.Add(model);
                }
                result.Close();
                db.close();
                return list;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("检查计划任务列表出错:" + e.Message);
                }).Start();
                return new List<Schedule>();
            }
           
        }

        /// <summary>
        /// Returns a blank Schedule when no row matches or on error. The loop does not break, so if
        /// several rows shared an id the last one read would win.
        /// </summary>
        public static Schedule getSchedule(int id)
        {
            try
            {
                Schedule model = new Schedule();
                sqlite db = new sqlite();
                string sql = "SELECT  *  FROM schedules where id = " + id.ToString();
                var result = db.query(sql);
                while (result.Read())
                {
                    model = new Schedule();
                    model.id = int.Parse(result["id"].ToString());
                    model.site = Sites.getSite(int.Parse(result["site_id"].ToString()));
                    model.site_id = int.Parse(result["site_id"].ToString());
                    model.lasttime = long.Parse(result["lasttime"].ToString());
                    model.time = (result["time"].ToString());
                }
                result.Close();
                db.close();
                return model;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取计划任务出错:" + e.Message);
                }).Start();
                return new Schedule();
            }

        }

    }
}
