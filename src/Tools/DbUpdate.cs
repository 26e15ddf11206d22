using App.Db;
using System;
using System.IO;
using System.Linq;
namespace App.Tools
{
    public class DbUpdate
    {
        public static void Backup()
        {
            try
            {
                // CreateDirectory does nothing when the folder already exists. Errors here and in
                // the copy are ignored, so a missing db.db only skips the copy.
                System.IO.Directory.CreateDirectory("dbback");
            }
            catch
            {
            }
            try
            {
                // The name has a timestamp to the second, and overwrite is true, so two backups
                // made within the same second replace each other.
                System.IO.File.Copy("db.db", "dbback/db_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".db", true);
            }
            catch
            {
            }
            DeleteOldFiles("dbback", 3);
        }
        /// <summary>
        /// Returns true when kws has a column named status declared as integer, which is the layout
        /// Update_1_7 rebuilds with a text status. Both comparisons ignore case.
        /// </summary>
        public static bool Need_Update_1_7()
        {
            var sqlite = new App.Db.sqlite();
            var r = sqlite.query("PRAGMA table_info(kws);");
            while (r.Read())
            {
                if (r["name"].ToString().ToLower() == "status" && r["type"].ToString().ToLower() == "integer")
                {
                    r.Close();
                    sqlite.close();
                    return true;
                }
            }
            r.Close();
            sqlite.close();
            return false;
        }
        /// <summary>
        /// Returns true when the articles table has no okeyword column, which is the layout
        /// Update_1_7_1 adds that column to.
        /// </summary>
        public static bool Need_Update_1_7_1()
        {
            var sqlite = new App.Db.sqlite();
            var r = sqlite.query("PRAGMA table_info(articles);");
            while (r.Read())
            {
                if (r["name"].ToString().ToLower() == "okeyword")
                {
                    r.Close();
                    sqlite.close();
                    return false;
                }
            }
            r.Close();
            sqlite.close();
            return true;
        }
        public static bool Update_1_7()
        {
            var sqlite = new App.Db.sqlite();
            string t = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            // Renames the old table to _kws_ plus the timestamp and keeps it. It then recreates
            // kws with a text status defaulting to '0' and copies the rows across. SELECT *
            // requires the old table to have the same four columns in this order.
            string sql = @"ALTER TABLE kws RENAME TO ""_kws_" + t + @""";
CREATE TABLE kws(
""id"" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
""name"" TEXT,
""kwgroup_id"" INTEGER,
""status"" text
 default '0');
INSERT INTO kws SELECT * FROM _kws_" + t;
            sqlite.execute(sql);
            return true;
        }
        public static bool Update_1_7_1()
        {
            var sqlite = new App.Db.sqlite();
            sqlite.execute("ALTER TABLE articles ADD COLUMN okeyword TEXT;");
            return true;
        }
        /// <summary>
        /// Deletes files in dir created more than the given number of days ago. For example, with
        /// days 3, a file 3.5 days old is removed and one 2.9 days old is kept. Subfolders are
        /// skipped, and any error ends the sweep silently.
        /// </summary>
        private static void DeleteOldFiles(string dir, int days)
        {
            try
            {
                if (!System.IO.Directory.Exists(dir) || days < 1) return;
                DateTime now = DateTime.Now;
                foreach (string file in Directory.GetFileSystemEntries(dir).Where(f => File.Exists(f)))
                {
                    DateTime fileTime = File.GetCreationTime(file);
                    long t = now.Ticks - fileTime.Ticks;
                    TimeSpan span = new TimeSpan(t);
                    if (span.TotalDays > days) File.Delete(file);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
