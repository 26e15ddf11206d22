/*
 * Holds a site's settings and writes them to the sites table. String fields pass through escape
 * before they are placed inside quoted SQL literals, while numeric fields are inserted as they
 * are. delete also removes the site's jobs, schedules and articles, and Sitegroup.delete calls it
 * for each site in a group.
 */
using System;
using System.Linq;
using App.Db;
using Newtonsoft.Json;
using App.Tools;
namespace App.Models
{
   public class Site
    {
        public int id;
        public string name;
        public string adminurl;
        public string adminuser;
        public string adminpw;
        public string postdll;
        public string columnids;
        public int ismakehtml;
        public string encoding;
        public int aimodel_id;
        public int count;
        public int group_id;
        public long created_at;
        /// <summary>
        /// groupname, aimodelname and kwgroup_name are not written by insert or update.
        /// </summary>
        public string groupname;
        public string aimodelname;
        public string kwgroup_name;
        public string ext;
        public int kwgroup_id;
        public string pictype;
        public int piccount;
        public string replacerule;
        public int allowkwrepeat;

        public int postdelay;
        public string assigntype;


        /// <summary>
        /// Looks the group up through Sites.getSitegroup on every call; nothing is cached.
        /// </summary>
        public Sitegroup sitegroup()
        {
            return Sites.getSitegroup(this.group_id);
            
        }

        /// <summary>
        /// Doubles single quotes, so it's becomes it''s inside a '...' literal, and maps null to an
        /// empty string.
        /// </summary>
        private static string escape(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        public int insert()
        {
            var sqlite = new Db.sqlite();
            // created_at comes from the current Unix time, not from the field, and id is left to
            // the database.
            string sql = string.Format("INSERT INTO \"main\".\"sites\" (\"name\", \"adminurl\", \"adminuser\", \"adminpw\", \"aimodel_id\", \"count\", \"kwgroup_id\", \"group_id\", \"created_at\",\"postdll\",\"columnids\",\"encoding\",\"ismakehtml\",\"pictype\",\"piccount\",\"replacerule\",\"allowkwrepeat\",\"postdelay\",\"ext\",\"assigntype\") VALUES ('{0}', '{1}', '{2}', '{3}', {4}, {5}, {6}, {7}, {8},'{9}','{10}','{11}',{12},'{13}',{14},'{15}',{16},{17},'{18}','{19}')",
                                        escape(this.name), escape(this.adminurl), escape(this.adminuser), escape(this.adminpw), this.aimodel_id, this.count, this.kwgroup_id, this.group_id, StrHelper.getUnixtime(),escape(this.postdll),escape(this.columnids),escape(this.encoding),this.ismakehtml,escape(this.pictype),this.piccount,escape(this.replacerule),this.allowkwrepeat,this.postdelay,escape(this.ext),escape(this.assigntype));

            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;
        }
        public int update()
        {
            var sqlite = new Db.sqlite();
            // Writes the same columns as insert except created_at, which keeps its stored value.
            // The row is chosen by id.
            string sql = string.Format("UPDATE \"main\".\"sites\" SET \"name\"='{0}', \"adminurl\"='{1}', \"adminuser\" = '{2}', \"adminpw\" = '{3}', \"aimodel_id\" = {4}, \"count\" = {5}, \"kwgroup_id\" = {6}, \"group_id\" = '{7}', \"columnids\" = '{8}', \"postdll\" = '{9}', \"encoding\" = '{10}', \"ismakehtml\" = {11}, \"pictype\"='{12}',\"piccount\"={13},\"replacerule\"='{14}',\"allowkwrepeat\"={15},\"postdelay\"={16},\"ext\"='{17}',\"assigntype\"='{18}'  WHERE id = {19}",
                                       escape(this.name), escape(this.adminurl), escape(this.adminuser), escape(this.adminpw), this.aimodel_id, this.count, this.kwgroup_id, this.group_id, escape(this.columnids), escape(this.postdll), escape(this.encoding), this.ismakehtml, escape(this.pictype), this.piccount, escape(this.replacerule), this.allowkwrepeat, this.postdelay, escape(this.ext), escape(this.assigntype),this.id);
            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;
        }
        public int delete()
        {
            var sqlite = new Db.sqlite();
            // Removes the site row first, then its jobs, schedules and articles, each through a
            // new helper object. ret ends up holding the result of the last delete, the one on
            // articles.
            string sql = string.Format("delete from \"main\".\"sites\"  WHERE id = {0}",
                                       this.id);
            var ret = sqlite.execute(sql);
            sqlite = new Db.sqlite();
            sql = string.Format("delete from \"main\".\"jobs\"  WHERE site_id = {0}",
                                       this.id);
                 ret = sqlite.execute(sql);
                 sqlite = new Db.sqlite();
            sql = string.Format("delete from \"main\".\"schedules\"  WHERE site_id = {0}",
                                       this.id);
                 ret = sqlite.execute(sql);
                 sqlite = new Db.sqlite();
            sql = string.Format("delete from \"main\".\"articles\"  WHERE site_id = {0}",
                                       this.id);
                 ret = sqlite.execute(sql);
            sqlite.close();
            return ret;
        }

    }
}
