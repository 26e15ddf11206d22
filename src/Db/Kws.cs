/*
 * Reads and writes keyword groups and their keywords in the SQLite tables kwgroups and kws, and
 * records which sites have used each keyword. Each method opens its own sqlite instance, builds
 * the SQL text by string concatenation or string.Format, and closes the reader and connection
 * before returning. Keyword usage is kept in kws.status as a run of "|siteid|" tokens: updatekw
 * appends them, while getUnusedKwsCount and getRandKws filter on them. Most read methods catch
 * every exception, log it on a separately started thread and return an empty or placeholder value.
 * The write methods do not catch exceptions.
 */
using App.Models;
using App.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Db
{
    class Kws
    {
        /// <summary>
        /// Returns every kwgroups row as a Kwgroup with only id and name filled in. If any row's id
        /// fails int.Parse or the query throws, the rows read so far are dropped and an empty list
        /// is returned.
        /// </summary>
        public static List<Kwgroup> getkwgroups()
        {
            try
            {
                List<Kwgroup> list = new List<Kwgroup>();
                sqlite db = new sqlite();
                var result = db.query("SELECT * from kwgroups");
                while (result.Read())
                {
                    list.Add(new Kwgroup()
                    {
                        id = int.Parse(result["id"].ToString()),
                        name = result["name"].ToString()
                    });
                }
                result.Close();
                db.close();
                return list;
            }
            catch (Exception e)
            {
                // The log call runs on a new thread, and the method returns its fallback without
                // waiting for that thread.
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取关键词分组出错:" + e.Message);
                }).Start();
                return new List<Kwgroup>();
            }

        }



        /// <summary>
        /// Looks up one group by id. The same placeholder (id -1) comes back when no row matches
        /// and when the query fails, so callers cannot tell the two cases apart from the result.
        /// </summary>
        public static Kwgroup getkwgroup(int id)
        {
            try
            {
                // Stays as the return value if the reader yields no row. Callers can test for id
                // == -1.
                Kwgroup model = new Kwgroup()
                {
                    id = -1,
                    name = "-已删除-"
                };
                sqlite db = new sqlite();
                var result = db.query("SELECT * from kwgroups where id = " + id.ToString());
                while (result.Read())
                {
                    model = new Kwgroup()
                    {
                        id = int.Parse(result["id"].ToString()),
                        name = result["name"].ToString()
                    };
                    // Only the first matching row is used.
                    break;
                }
                result.Close();
                db.close();
                return model;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取关键词分组出错:" + e.Message);
                }).Start();
                return new Kwgroup()
                {
                    id = -1,
                    name = "-已删除-"
                };
            }

        }

        /// <summary>
        /// Deletes every keyword in the group but keeps the kwgroups row itself, and returns
        /// whatever db.execute reports for the DELETE.
        /// </summary>
        public static int clearkwgroup(int id)
        {
            sqlite db = new sqlite();
            int i = db.execute("DELETE FROM kws where kwgroup_id=" + id.ToString());
            db.close();
            return i;
        }

        /// <summary>
        /// Removes the group's keywords first and then the group row, each on its own sqlite
        /// instance. The returned value is the keyword DELETE's result. The group DELETE's result
        /// is discarded.
        /// </summary>
        public static int delkwgroup(int id)
        {
            sqlite db = new sqlite();
            int i = db.execute("DELETE FROM kws where kwgroup_id=" + id.ToString());
            db.close();
            db = new sqlite();
            db.execute("DELETE FROM kwgroups where id=" + id.ToString());
            db.close();
            return i;
        }

        /// <summary>
        /// Marks keyword kw in the group as used by site_id by appending "|site_id|" to status. For
        /// example, status '' becomes '|3|' for site 3 and then '|3||12|' for site 12. Single
        /// quotes in both strings are doubled, and a null string is treated as empty.
        /// </summary>
        public static int updatekw(int kwgroupid, string kw, string site_id)
        {
            sqlite db = new sqlite();
            int i = db.execute(
                string.Format(
                    "UPDATE \"main\".\"kws\" SET \"status\" = status || '|{0}|' WHERE kwgroup_id={1} and name='{2}'"
                    , (site_id ?? "").Replace("'", "''"), kwgroupid, (kw ?? "").Replace("'", "''"))
                    );
            db.close();
            return i;
        }

        /// <summary>
        /// Counts the group's keywords that site siteid has not yet used, meaning rows whose status
        /// lacks "|siteid|" or is NULL. The pipes around the id keep site 1 from matching '|12|'.
        /// </summary>
        public static int getUnusedKwsCount(int kwgroupid, bool allowkwrepeat, int siteid)
        {
            try
            {
                int kwscount = 0;
                sqlite db = new sqlite();

                string sql= "SELECT count(*) from kws where kwgroup_id=" + kwgroupid.ToString() + " and (status not LIKE '%|" + siteid.ToString() + "|%' or status is NULL )";
                // With repeats allowed, usage is ignored and every keyword in the group is
                // counted.
                if(allowkwrepeat)
                {
                    sql= "SELECT count(*) from kws where kwgroup_id=" + kwgroupid.ToString();
                }
                var result = db.query(sql);
                while (result.Read())
                {
                    // count(*) yields one row, so the loop reads at most once.
                    kwscount = int.Parse(result[0].ToString());
                    break;
                }
                result.Close();
                db.close();
                return kwscount;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取关键词数量出错:" + e.Message);
                }).Start();
                return 0;
            }

        }

        /// <summary>
        /// Counts the group's keywords, optionally also filtered on status. A non-empty status is
        /// placed into the SQL unquoted, as the right side of status=. An empty string skips the
        /// filter. A null passes the != "" test, and any resulting query error is logged and yields
        /// 0.
        /// </summary>
        public static int getKwsCount(int kwgroupid,string status)
        {
            try
            {
                int kwscount = 0;
                sqlite db = new sqlite();

                string sql = "SELECT count(*) from kws where kwgroup_id=" + kwgroupid.ToString();
                if (status!="")
                {
                    sql = sql+" and status=" + status;
                }
                var result = db.query(sql);
                while (result.Read())
                {
                    kwscount = int.Parse(result[0].ToString());
                    break;
                }
                result.Close();
                db.close();
                return kwscount;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取关键词数量出错:" + e.Message);
                }).Start();
                return 0;
            }
        }

        /// <summary>
        /// Counts all keywords across all groups, with 0 on any error.
        /// </summary>
        public static int getKwsTotalCount()
        {
            try
            {
                int kwscount = 0;
                sqlite db = new sqlite();

                string sql = "SELECT count(*) from kws ";
        
                var result = db.query(sql);
                while (result.Read())
                {
                    kwscount = int.Parse(result[0].ToString());
                    break;
                }
                result.Close();
                db.close();
                return kwscount;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取关键词数量出错:" + e.Message);
                }).Start();
                return 0;
            }
        }


        /// <summary>
        /// Returns the name of every keyword in the group, regardless of status.
        /// </summary>
        public static List<String> getKws(int kwgroupid)
        {
            try
            {
                List<String> kws = new List<String>();
                sqlite db = new sqlite();
                var result = db.query("SELECT * from kws where kwgroup_id=" + kwgroupid.ToString());
                while (result.Read())
                {
                    kws.Add(result["name"].ToString());
                }
                result.Close();
                db.close();
                return kws;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取关键词出错:" + e.Message);
                }).Start();
                return new List<String>();
            }

        }

        /// <summary>
        /// Picks up to count random keywords from the group that site siteid has not used, through
        /// ORDER BY RANDOM() LIMIT. Because NULL NOT LIKE is not true in SQL, rows with a NULL
        /// status are not returned. Rows added by insertkws start with '' and do qualify.
        /// </summary>
        public static List<String> getRandKws(int kwgroupid,int count,int siteid)
        {
            try
            {
                List<String> kws = new List<String>();
                sqlite db = new sqlite();
                var result = db.query("SELECT * from kws where kwgroup_id=" + kwgroupid.ToString() + " and status not LIKE '%|"+siteid.ToString()+"|%'  ORDER BY RANDOM() limit " + count.ToString());
                while (result.Read())
                {
                    kws.Add(result["name"].ToString());
                }
                result.Close();
                db.close();
                return kws;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取关键词出错:" + e.Message);
                }).Start();
                return new List<String>();
            }

        }

        /// <summary>
        /// Adds keywords to a group in one call to transactionInsert and returns its result.
        /// Entries that are blank after Trim are skipped, and each kept entry is trimmed and has
        /// its single quotes doubled. For example, "  it's " is stored as it's.
        /// </summary>
        public static int insertkws(List<string> kws, int kwgroup_id)
        {
            List<string> sqllist = new List<string>();
            foreach (string kw in kws)
            {
                if (kw.Trim() == "")
                {
                    continue;
                }
                // INSERT ... SELECT ... WHERE NOT EXISTS skips a name already present in the same
                // group, so re-importing a list does not create duplicates. New rows start with an
                // empty status, which means no site has used them yet.
                string sql = string.Format
                    (@"INSERT INTO kws(name,kwgroup_id,status) 
                                    SELECT '{0}', {1},''
                                    WHERE NOT EXISTS(SELECT 1 FROM kws WHERE name = '{0}' AND kwgroup_id = {1});"
                    , kw.Trim().Replace("'", "''"), kwgroup_id);

                sqllist.Add(sql);
            }
            sqlite db = new sqlite();
            int i = db.transactionInsert(sqllist);
            return i;
        }


        /// <summary>
        /// Creates a group unless one with the same name already exists, and returns the result of
        /// db.insert. A null name is stored as an empty string.
        /// </summary>
        public static int addkwgroup(string name)
        {
            string sql = string.Format
                    (@"INSERT INTO kwgroups(name) 
                                    SELECT '{0}'
                                    WHERE NOT EXISTS(SELECT 1 FROM kwgroups WHERE name = '{0}');"
                    , (name ?? "").Replace("'", "''"));

            sqlite db = new sqlite();
            int i = db.insert(sql);
            db.close();
            return i;
        }

    }
}
