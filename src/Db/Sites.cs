/*
 * Reads sites and site groups from SQLite and fills WinForms Krypton grid and tree controls with
 * them. The three site queries share one SELECT that left-joins each site to its site group, AI
 * model and keyword group, and map every column into a Site the same way. Adding a Site field
 * therefore means changing all three mappings. Each query opens and closes its own sqlite
 * instance. On any exception the method logs on a separate thread and returns an empty list or a
 * blank object. The two reload methods call getSites, getSitegroups and getSitesbyGroupid and do
 * no SQL of their own.
 */
using App.Models;
using App.Tools;
using Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace App.Db
{
    class Sites
    {
        /// <summary>
        /// Returns every site with the display names of its group, AI model and keyword group. A
        /// single row whose numeric column fails int.Parse makes the whole call return an empty
        /// list.
        /// </summary>
        public static List<Site> getSites()
        {
            try
            {
                List<Site> list = new List<Site>();
                sqlite db = new sqlite();

                // Left joins keep a site even when its group, model or keyword group row is
                // missing. The joined name columns are then NULL, and the kwgroup_id alias also
                // comes from kwgroups.id, so a missing keyword group leaves that value NULL.
                var result = db.query(
@"SELECT sitest.*,groupt.name as groupname,aimodelst.name as aimodelname,kwgroups.name as kwgroup_name,kwgroups.id as kwgroup_id FROM sites AS sitest 
left  JOIN sitegroups AS groupt on sitest.group_id = groupt.id
left  JOIN aimodels AS aimodelst on sitest.aimodel_id = aimodelst.id
left  JOIN kwgroups  on sitest.kwgroup_id = kwgroups.id
");
                while (result.Read())
                {
                    // int.Parse is used on count, aimodel_id, group_id, kwgroup_id, created_at,
                    // ismakehtml, piccount, allowkwrepeat and postdelay, so each of these must
                    // hold an integer. The others are copied as strings.
                    list.Add(new Site()
                    {
                        id = int.Parse(result["id"].ToString()),
                        adminurl = (result["adminurl"].ToString()),
                        adminuser = (result["adminuser"].ToString()),
                        adminpw = (result["adminpw"].ToString()),
                        count = int.Parse(result["count"].ToString()),
                        aimodel_id = int.Parse(result["aimodel_id"].ToString()),
                        aimodelname = (result["aimodelname"].ToString()),
                        group_id = int.Parse(result["group_id"].ToString()),
                        groupname = (result["groupname"].ToString()),

                        name = (result["name"].ToString()),
                        kwgroup_name = (result["kwgroup_name"].ToString()),
                        kwgroup_id = int.Parse(result["kwgroup_id"].ToString()),
                        created_at = int.Parse(result["created_at"].ToString()),
                        columnids = (result["columnids"].ToString()),
                        postdll = (result["postdll"].ToString()),
                        encoding = (result["encoding"].ToString()),
                        ismakehtml = int.Parse(result["ismakehtml"].ToString()),
                        ext = (result["ext"].ToString()),
                        piccount = int.Parse(result["piccount"].ToString()),
                        pictype = (result["pictype"].ToString()),
                        replacerule = (result["replacerule"].ToString()),
                        allowkwrepeat = int.Parse(result["allowkwrepeat"].ToString()),
                        postdelay = int.Parse(result["postdelay"].ToString()),
                        assigntype = (result["assigntype"].ToString())
                    });
                }
                result.Close();
                db.close();
                return list;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取站点出错:" + e.Message);
                }).Start();
                return new List<Site>();
            }

        }

        /// <summary>
        /// Returns every site group with id and name.
        /// </summary>
        public static List<Sitegroup> getSitegroups()
        {
            try
            {
                List<Sitegroup> list = new List<Sitegroup>();
                sqlite db = new sqlite();
                var result = db.query("SELECT * from sitegroups");
                while (result.Read())
                {
                    list.Add(new Sitegroup()
                    {
                        id = int.Parse(result["id"].ToString()),
                        name = (result["name"].ToString())
                    });
                }
                result.Close();
                db.close();
                return list;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取站点分组出错:" + e.Message);
                }).Start();
                return new List<Sitegroup>();
            }

        }

        /// <summary>
        /// Returns the group with the given id, or a blank Sitegroup if none matches or on error.
        /// Without a break, the last matching row read is kept.
        /// </summary>
        public static Sitegroup getSitegroup(int sitegroup_id)
        {
            try
            {
                Sitegroup model = new Sitegroup();
                sqlite db = new sqlite();
                var result = db.query("SELECT * from sitegroups where id=" + sitegroup_id.ToString());
                while (result.Read())
                {
                    model = new Sitegroup()
                    {
                        id = int.Parse(result["id"].ToString()),
                        name = (result["name"].ToString())
                    };
                }
                result.Close();
                db.close();
                return model;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取站点分组出错:" + e.Message);
                }).Start();
                return new Sitegroup();
            }

        }

        /// <summary>
        /// Same query and mapping as getSites, limited to sites whose group_id equals group_id.
        /// Sites in a group that is missing from sitegroups are still returned here.
        /// </summary>
        public static List<Site> getSitesbyGroupid(int group_id)
        {
            try
            {
                List<Site> list = new List<Site>();
                sqlite db = new sqlite();

                var result = db.query(
@"SELECT sitest.*,groupt.name as groupname,aimodelst.name as aimodelname,kwgroups.name as kwgroup_name,kwgroups.id as kwgroup_id FROM sites AS sitest 
left  JOIN sitegroups AS groupt on sitest.group_id = groupt.id
left  JOIN aimodels AS aimodelst on sitest.aimodel_id = aimodelst.id
left  JOIN kwgroups  on sitest.kwgroup_id = kwgroups.id
where sitest.group_id = " + group_id.ToString());
                while (result.Read())
                {
                    list.Add(new Site()
                    {
                        id = int.Parse(result["id"].ToString()),
                        adminurl = (result["adminurl"].ToString()),
                        adminuser = (result["adminuser"].ToString()),
                        adminpw = (result["adminpw"].ToString()),
                        count = int.Parse(result["count"].ToString()),
                        aimodel_id = int.Parse(result["aimodel_id"].ToString()),
                        aimodelname = (result["aimodelname"].ToString()),
                        group_id = int.Parse(result["group_id"].ToString()),
                        groupname = (result["groupname"].ToString()),

                        name = (result["name"].ToString()),
                        kwgroup_name = (result["kwgroup_name"].ToString()),
                        kwgroup_id = int.Parse(result["kwgroup_id"].ToString()),
                        created_at = int.Parse(result["created_at"].ToString()),
                        columnids = (result["columnids"].ToString()),
                        postdll = (result["postdll"].ToString()),
                        encoding = (result["encoding"].ToString()),
                        ismakehtml = int.Parse(result["ismakehtml"].ToString()),
                        ext = (result["ext"].ToString()),
                        piccount = int.Parse(result["piccount"].ToString()),
                        pictype = (result["pictype"].ToString()),
                        replacerule = (result["replacerule"].ToString()),
                        allowkwrepeat = int.Parse(result["allowkwrepeat"].ToString()),
                        postdelay = int.Parse(result["postdelay"].ToString()),
                        assigntype = (result["assigntype"].ToString())
                    });
                }
                result.Close();
                db.close();
                return list;
            }
            catch (Exception e)
            {
                new System.Threading.Thread(() =>
                {
                    Nlogger.Default.Error("获取站点出错:" + e.Message);
                }).Start();
                return new List<Site>();
            }

        }

        /// <summary>
        /// Returns the site with the given id, or a blank Site when there is no such row or the
        /// read fails. Schedules uses this for each schedule row.
        /// </summary>
        public static Site getSite(int id)
        {
            try
            {
                Site model = new Site();
                sqlite db = new sqlite();

                var result = db.query(
@"SELECT sitest.*,groupt.name as groupname,aimodelst.name as aimodelname,kwgroups.name as kwgroup_name,kwgroups.id as kwgroup_id FROM sites AS sitest 
left  JOIN sitegroups AS groupt on sitest.group_id = groupt.id
left  JOIN aimodels AS aimodelst on sitest.aimodel_id = aimodelst.id
left  JOIN kwgroups  on sitest.kwgroup_id = kwgroups.id
 where  sitest.id= " + id.ToString());
                while (result.Read())
                {
                    model = new Site()
                    {
                        id = int.Parse(result["id"].ToString()),
                        adminurl = (result["adminurl"].ToString()),
                        adminuser = (result["adminuser"].ToString()),
                        adminpw = (result["adminpw"].ToString()),
                        count = int.Parse(result["count"].ToString()),
                        aimodel_id = int.Parse(result["aimodel_id"].ToString()),
                        aimodelname = (result["aimodelname"].ToString()),
                        group_id = int.Parse(result["group_id"].ToString()),
                        groupname = (result["groupname"].ToString()),

                        name = (result["name"].ToString()),
                        kwgroup_name = (result["kwgroup_name"].ToString()),
                        kwgroup_id = int.Parse(result["kwgroup_id"].ToString()),
                        created_at = int.Parse(result["created_at"].ToString()),
                        columnids = (result["columnids"].ToString()),
                        postdll = (result["postdll"].ToString()),
                        encoding = (result["encoding"].ToString()),
                        ismakehtml = int.Parse(result["ismakehtml"].ToString()),
                        ext = (result["ext"].ToString()),
                        piccount = int.Parse(result["piccount"].ToString()),
                        pictype = (result["pictype"].ToString()),
                        replacerule = (result["replacerule"].ToString()),
                        allowkwrepeat = int.Parse(result["allowkwrepeat"].ToString()),
                        postdelay = int.Parse(result["postdelay"].ToString()),
                        assigntype = (result["assigntype"].ToString())
                    };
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
                    Nlogger.Default.Error("获取站点出错:" + e.Message);
                }).Start();
                return new Site();
            }

        }




        /// <summary>
        /// Appends one grid row per site without clearing existing rows, so callers clear the grid
        /// first if they want a full reload. The order of values must match the grid's column
        /// order.
        /// </summary>
        public static void reloadsitetable(KryptonDataGridView dataGridView1)
        {
            List<Site> sites = Sites.getSites();
            foreach (Site site in sites)
            {
                dataGridView1.Rows.Add(new object[] {
                         site.id,
                         site.name ,
                         site.groupname ,
                         "分组"+site.kwgroup_name,
                         site.aimodelname,
                         site.count
                         });
            }
        }

        /// <summary>
        /// Rebuilds the tree with a first node holding every site, followed by one node per site
        /// group holding that group's sites. Site nodes carry the Site in Tag and group nodes carry
        /// the Sitegroup, so handlers can tell them apart by Tag type. The root node for all sites
        /// has a null Tag.
        /// </summary>
        public static void reloadsitegrouptreeview(KryptonTreeView kryptonTreeView1)
        {
            // Reads Nodes[0], so the tree must already contain at least one node, or this throws
            // before anything is rebuilt.
            kryptonTreeView1.SelectedNode = kryptonTreeView1.Nodes[0];
            kryptonTreeView1.Nodes.Clear();
            KryptonTreeNode sitesnode = new KryptonTreeNode();
            // Image indexes: 2 for the all-sites node, 0 for group nodes and 1 for site nodes.
            // Group nodes do not set SelectedImageIndex.
            sitesnode.ImageIndex = 2;
            sitesnode.SelectedImageIndex = 2;
            List<Site> sites = Sites.getSites();

            foreach (Site item in sites)
            {
                KryptonTreeNode node = new KryptonTreeNode();
                node.Text = item.name;
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                node.Tag = item;
                sitesnode.Nodes.Add(node);
            }
            // The label shows the site count, for example 5 sites gives the fixed text followed by
            // (5).
            sitesnode.Text = "全部站点(" + sites.Count.ToString() + ")";
            kryptonTreeView1.Nodes.Add(sitesnode);

            List<Sitegroup> sitegroups = Sites.getSitegroups();
            foreach (Sitegroup item in sitegroups)
            {
                KryptonTreeNode node = new KryptonTreeNode();
                node.Tag = item;

                node.ImageIndex = 0;
                // One extra query per group. A site whose group_id matches no group appears only
                // under the all-sites node.
                List<Site> sites1 = Sites.getSitesbyGroupid(item.id);
                foreach (Site item2 in sites1)
                {
                    KryptonTreeNode node2 = new KryptonTreeNode();
                    node2.Text = item2.name;
                    node2.ImageIndex = 1;
                    node2.SelectedImageIndex = 1;
                    node2.Tag = item2;
                    node.Nodes.Add(node2);
                }
                node.Text = item.name + "(" + sites1.Count.ToString() + ")";
                kryptonTreeView1.Nodes.Add(node);
            }
            // After the rebuild the all-sites node is selected again.
            kryptonTreeView1.SelectedNode = kryptonTreeView1.Nodes[0];
        }
    }
}
