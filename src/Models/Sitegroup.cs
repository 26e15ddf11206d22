/*
 * Models a site group and keeps the sitegroups table in step with it. Single quotes in name are
 * doubled, and a null name is stored as empty.
 */
using System;
using System.Linq;
using App.Db;

namespace App.Models
{
   public class Sitegroup
    {
        public string name;
        public int id;
        public int delete()
        {
            // Deletes each member site through Site.delete, which also clears that site's jobs,
            // schedules and articles, before the group row itself is removed.
            var list = Sites.getSitesbyGroupid(id);
            foreach (var item in list)
            {
                item.delete();
            } 

            var sqlite = new Db.sqlite();
            string sql = string.Format("delete from \"main\".\"sitegroups\"  WHERE id = {0}", this.id);
            var ret = sqlite.execute(sql);
            sqlite.close();
            return ret;
        }
        public int insert()
        {
            var sqlite = new Db.sqlite();
            string sql = string.Format("INSERT INTO \"main\".\"sitegroups\" (\"name\") VALUES ('{0}')",
                                        (this.name ?? "").Replace("'", "''"));
            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;
        }
        public int update()
        {
            var sqlite = new Db.sqlite();
            string sql = string.Format("UPDATE \"main\".\"sitegroups\" SET \"name\" = '{0}' WHERE id = {1}", (this.name ?? "").Replace("'", "''"), this.id);
            // Goes through the helper's insert call and returns its result.
            var ret = sqlite.insert(sql);
            sqlite.close();
            return ret;

        }
    }
}
