/*
 * Main window: a tree of site groups and sites on the left, and on the right a job table, filtered
 * by the tree selection and a status box, beside a table of all sites. Menu actions open dialogs
 * and reload the affected views afterwards; most add and edit dialogs trigger a reload only when
 * they return OK. Load registers the window with LoinUser, warns of a newer version and fills the
 * views. It then starts the BackGround routines, handing them the job grid and, for schedules, the
 * tree. Closing the window ends the whole process.
 */
using App.Db;
using App.Models;
using App.Tools;
using Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    public class Form1 : KryptonForm
    {
        /// <summary>
        /// Sent to the update check on Load and compared with its reply.
        /// </summary>
        public static string ver = "1.7.1";

        /// <summary>
        /// jobs.status values of the status filter's items, in the same order; "" is all.
        /// </summary>
        private readonly string[] statusvalues = { "", "0", "1", "2", "3", "-1" };
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 站点ToolStripMenuItem;
        private ToolStripMenuItem 添加站点ToolStripMenuItem;
        private ToolStripMenuItem 修改选中站点ToolStripMenuItem;
        private ToolStripMenuItem 删除选中站点ToolStripMenuItem;
        private ToolStripMenuItem 分组ToolStripMenuItem;
        private ToolStripMenuItem 添加站点分组ToolStripMenuItem;
        private ToolStripMenuItem 修改选中分组ToolStripMenuItem;
        private ToolStripMenuItem 删除选中分组ToolStripMenuItem;
        private ToolStripMenuItem 发布ToolStripMenuItem;
        private ToolStripMenuItem 管理ToolStripMenuItem;
        private ToolStripMenuItem 关键词分组管理ToolStripMenuItem;
        private ToolStripMenuItem 任务管理ToolStripMenuItem;
        private ToolStripMenuItem 发布接口管理ToolStripMenuItem;
        private ToolStripMenuItem 计划任务管理ToolStripMenuItem;
        private ToolStripMenuItem 启动计划任务ToolStripMenuItem;
        private ToolStripMenuItem 停止计划任务ToolStripMenuItem;
        private KryptonTreeView kryptonTreeView1;
        private KryptonLabel kryptonLabel1;
        private KryptonLabel kryptonLabel2;
        private KryptonComboBox kryptonComboBox1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private KryptonDataGridView dataGridView1;
        private KryptonDataGridView dataGridView2;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn comp_count;
        private DataGridViewTextBoxColumn downloaded_count;
        private DataGridViewTextBoxColumn posted_count;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn status_name;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            InitializeComponent();
            // Column 1 is the site column, which takes the job grid's remaining width.
            dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Stored in a static field, so other code can reach this window through LoinUser.
            LoinUser.mainWindow = this;
            LoinUser.showuserinfo(this);
            // Moving from no selection to index 0 fires SelectedIndexChanged, so reloadjobs
            // already runs here, before reloadall rebuilds the tree.
            kryptonComboBox1.SelectedIndex = 0;
            Api.Aimodel.refresh();
            string newver = Api.Update.Isneedupdate(ver);
            // An empty reply or one equal to ver shows nothing; any other reply is shown as the
            // new version.
            if (newver != "" && newver != ver)
            {
                KryptonMessageBox.Show("发现新版本V" + newver + " 请及时更新", "版本更新", MessageBoxButtons.OK, KryptonMessageBoxIcon.Information);
            }
            reloadall();
            BackGround.updateJobinfo(dataGridView1);
            BackGround.getArticle(dataGridView1);
            BackGround.postArticle(dataGridView1);
            // Schedules start with the window, which is why the start item is created disabled and
            // the stop item enabled.
            BackGround.Startrunschedules(kryptonTreeView1, dataGridView1);
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The background loops run on foreground threads, so the process is ended here.
            Environment.Exit(0);
        }

        /// <summary>
        /// Rebuilds the tree, which selects the all-sites node and so reloads the jobs, then the
        /// site table and the keyword count.
        /// </summary>
        private void reloadall()
        {
            Sites.reloadsitegrouptreeview(kryptonTreeView1);
            // Cleared first so each reload starts from an empty site table.
            dataGridView2.Rows.Clear();
            Sites.reloadsitetable(dataGridView2);
            kryptonLabel2.Values.Text = "关键词总数:" + Kws.getKwsTotalCount();
        }

        /// <summary>
        /// The all-sites node shows every job, a group node its sites' jobs, a site node that
        /// site's jobs; the status filter applies on top.
        /// </summary>
        private void reloadjobs()
        {
            // With no node selected the tag is null, both ids stay empty and every job is listed.
            object tag = kryptonTreeView1.SelectedNode?.Tag;
            // A tag is a Site, a Sitegroup or neither, so at most one of the two ids is set.
            string site_id = tag is Site ? ((Site)tag).id.ToString() : "";
            string group_id = tag is Sitegroup ? ((Sitegroup)tag).id.ToString() : "";
            // Index 0 and index -1 (no selection) both mean no status filter; otherwise the index
            // picks from statusvalues. Example: index 5, 错误, gives -1.
            string status = kryptonComboBox1.SelectedIndex > 0 ? statusvalues[kryptonComboBox1.SelectedIndex] : "";
            Jobs.reloadjobtable(dataGridView1, site_id, status, group_id);
        }

        private void kryptonTreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            reloadjobs();
        }

        private void kryptonComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            reloadjobs();
        }

        private void 添加站点ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (new Addsite(null).ShowDialog() == DialogResult.OK)
            {
                reloadall();
            }
        }

        private void 修改选中站点ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // as yields null for group nodes and the all-sites node, so only a site node can be
            // edited.
            var site = kryptonTreeView1.SelectedNode?.Tag as Site;
            if (site == null)
            {
                KryptonMessageBox.Show("请先在左侧选择一个站点", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
            if (new Addsite(Sites.getSite(site.id)).ShowDialog() == DialogResult.OK)
            {
                reloadall();
            }
        }

        private void 删除选中站点ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var site = kryptonTreeView1.SelectedNode?.Tag as Site;
            if (site == null)
            {
                KryptonMessageBox.Show("请先在左侧选择一个站点", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
            // Any answer but Yes cancels, and nothing is deleted.
            if (KryptonMessageBox.Show("即将删除站点[" + site.name + "]及其任务、计划任务和文章 是否继续?", "温馨提示", MessageBoxButtons.YesNo, KryptonMessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // reloadall then rebuilds the tree, so the deleted site's node disappears.
            site.delete();
            reloadall();
        }

        private void 添加站点分组ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (new Addsitegroup(null).ShowDialog() == DialogResult.OK)
            {
                reloadall();
            }
        }

        private void 修改选中分组ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var group = kryptonTreeView1.SelectedNode?.Tag as Sitegroup;
            if (group == null)
            {
                KryptonMessageBox.Show("请先在左侧选择一个站点分组", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
            // Unlike site editing, the tag object itself is passed, so a rename changes it in
            // place before the tree is rebuilt.
            if (new Addsitegroup(group).ShowDialog() == DialogResult.OK)
            {
                reloadall();
            }
        }

        private void 删除选中分组ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var group = kryptonTreeView1.SelectedNode?.Tag as Sitegroup;
            if (group == null)
            {
                KryptonMessageBox.Show("请先在左侧选择一个站点分组", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
            if (KryptonMessageBox.Show("即将删除分组[" + group.name + "]及其所有站点 是否继续?", "温馨提示", MessageBoxButtons.YesNo, KryptonMessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            group.delete();
            reloadall();
        }

        /// <summary>
        /// Publishes the selected site, the selected group's sites, or every site when the
        /// all-sites node is selected.
        /// </summary>
        private void 发布ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null tag, when no node is selected, falls to the last branch like the all-sites
            // node, so every site is included.
            object tag = kryptonTreeView1.SelectedNode?.Tag;
            List<Site> sites;
            if (tag is Site)
            {
                sites = new List<Site>() { (Site)tag };
            }
            else if (tag is Sitegroup)
            {
                sites = Sites.getSitesbyGroupid(((Sitegroup)tag).id);
            }
            else
            {
                sites = Sites.getSites();
            }
            // Example: a group of 3 sites asks about 3 sites; with 0 sites the question is still
            // asked.
            if (KryptonMessageBox.Show("即将为" + sites.Count + "个站点提交生成任务 是否继续?", "温馨提示", MessageBoxButtons.YesNo, KryptonMessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // Only the ids go to the thread, so it needs none of the Site objects.
            var siteids = sites.Select(s => s.id).ToList();
            // The call runs on its own thread so the window stays responsive; reloadjobs is sent
            // back through Invoke because it touches the grid and the tree.
            new System.Threading.Thread(() =>
            {
                Api.Task.publishonesite(siteids);
                this.Invoke((MethodInvoker)reloadjobs);
            }).Start();
        }

        private void 关键词分组管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the window closes; everything is reloaded whatever it
            // returned, since groups and keyword counts may have changed.
            new KwgroupManager().ShowDialog();
            reloadall();
        }

        private void 任务管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the job table is reloaded after this window closes.
            new JobManager().ShowDialog();
            reloadjobs();
        }

        private void 发布接口管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing on this form is reloaded after this window or the schedule window closes.
            new PostDllManager().ShowDialog();
        }

        private void 计划任务管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ScheduleManager().ShowDialog();
        }

        private void 启动计划任务ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two items are toggled so that only the action fitting the current state is
            // enabled.
            BackGround.Startrunschedules(kryptonTreeView1, dataGridView1);
            启动计划任务ToolStripMenuItem.Enabled = false;
            停止计划任务ToolStripMenuItem.Enabled = true;
        }

        private void 停止计划任务ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stopping re-enables start, so the schedules can be started again with the same tree
            // and grid.
            BackGround.Stoprunschedules();
            启动计划任务ToolStripMenuItem.Enabled = true;
            停止计划任务ToolStripMenuItem.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The status combo box items must stay in the same order as statusvalues, since reloadjobs
        /// maps one to the other by index.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.站点ToolStripMenuItem = new ToolStripMenuItem();
            this.添加站点ToolStripMenuItem = new ToolStripMenuItem();
            this.修改选中站点ToolStripMenuItem = new ToolStripMenuItem();
            this.删除选中站点ToolStripMenuItem = new ToolStripMenuItem();
            this.分组ToolStripMenuItem = new ToolStripMenuItem();
            this.添加站点分组ToolStripMenuItem = new ToolStripMenuItem();
            this.修改选中分组ToolStripMenuItem = new ToolStripMenuItem();
            this.删除选中分组ToolStripMenuItem = new ToolStripMenuItem();
            this.发布ToolStripMenuItem = new ToolStripMenuItem();
            this.管理ToolStripMenuItem = new ToolStripMenuItem();
            this.关键词分组管理ToolStripMenuItem = new ToolStripMenuItem();
            this.任务管理ToolStripMenuItem = new ToolStripMenuItem();
            this.发布接口管理ToolStripMenuItem = new ToolStripMenuItem();
            this.计划任务管理ToolStripMenuItem = new ToolStripMenuItem();
            this.启动计划任务ToolStripMenuItem = new ToolStripMenuItem();
            this.停止计划任务ToolStripMenuItem = new ToolStripMenuItem();
            this.kryptonTreeView1 = new KryptonTreeView();
            this.kryptonLabel1 = new KryptonLabel();
            this.kryptonLabel2 = new KryptonLabel();
            this.kryptonComboBox1 = new KryptonComboBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.dataGridView1 = new KryptonDataGridView();
            this.dataGridView2 = new KryptonDataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.comp_count = new DataGridViewTextBoxColumn();
            this.downloaded_count = new DataGridViewTextBoxColumn();
            this.posted_count = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.status_name = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.Column12 = new DataGridViewTextBoxColumn();
            this.Column13 = new DataGridViewTextBoxColumn();
            this.Column14 = new DataGridViewTextBoxColumn();
            this.Column15 = new DataGridViewTextBoxColumn();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.站点ToolStripMenuItem,
            this.分组ToolStripMenuItem,
            this.发布ToolStripMenuItem,
            this.管理ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 站点ToolStripMenuItem
            // 
            this.站点ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.添加站点ToolStripMenuItem,
            this.修改选中站点ToolStripMenuItem,
            this.删除选中站点ToolStripMenuItem});
            this.站点ToolStripMenuItem.Name = "站点ToolStripMenuItem";
            this.站点ToolStripMenuItem.Text = "站点";
            // 
            // 添加站点ToolStripMenuItem
            // 
            this.添加站点ToolStripMenuItem.Name = "添加站点ToolStripMenuItem";
            this.添加站点ToolStripMenuItem.Text = "添加站点";
            this.添加站点ToolStripMenuItem.Click += new EventHandler(this.添加站点ToolStripMenuItem_Click);
            // 
            // 修改选中站点ToolStripMenuItem
            // 
            this.修改选中站点ToolStripMenuItem.Name = "修改选中站点ToolStripMenuItem";
            this.修改选中站点ToolStripMenuItem.Text = "修改选中站点";
            this.修改选中站点ToolStripMenuItem.Click += new EventHandler(this.修改选中站点ToolStripMenuItem_Click);
            // 
            // 删除选中站点ToolStripMenuItem
            // 
            this.删除选中站点ToolStripMenuItem.Name = "删除选中站点ToolStripMenuItem";
            this.删除选中站点ToolStripMenuItem.Text = "删除选中站点";
            this.删除选中站点ToolStripMenuItem.Click += new EventHandler(this.删除选中站点ToolStripMenuItem_Click);
            // 
            // 分组ToolStripMenuItem
            // 
            this.分组ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.添加站点分组ToolStripMenuItem,
            this.修改选中分组ToolStripMenuItem,
            this.删除选中分组ToolStripMenuItem});
            this.分组ToolStripMenuItem.Name = "分组ToolStripMenuItem";
            this.分组ToolStripMenuItem.Text = "站点分组";
            // 
            // 添加站点分组ToolStripMenuItem
            // 
            this.添加站点分组ToolStripMenuItem.Name = "添加站点分组ToolStripMenuItem";
            this.添加站点分组ToolStripMenuItem.Text = "添加站点分组";
            this.添加站点分组ToolStripMenuItem.Click += new EventHandler(this.添加站点分组ToolStripMenuItem_Click);
            // 
            // 修改选中分组ToolStripMenuItem
            // 
            this.修改选中分组ToolStripMenuItem.Name = "修改选中分组ToolStripMenuItem";
            this.修改选中分组ToolStripMenuItem.Text = "修改选中分组";
            this.修改选中分组ToolStripMenuItem.Click += new EventHandler(this.修改选中分组ToolStripMenuItem_Click);
            // 
            // 删除选中分组ToolStripMenuItem
            // 
            this.删除选中分组ToolStripMenuItem.Name = "删除选中分组ToolStripMenuItem";
            this.删除选中分组ToolStripMenuItem.Text = "删除选中分组";
            this.删除选中分组ToolStripMenuItem.Click += new EventHandler(this.删除选中分组ToolStripMenuItem_Click);
            // 
            // 发布ToolStripMenuItem
            // 
            this.发布ToolStripMenuItem.Name = "发布ToolStripMenuItem";
            this.发布ToolStripMenuItem.Text = "发布选中站点";
            this.发布ToolStripMenuItem.Click += new EventHandler(this.发布ToolStripMenuItem_Click);
            // 
            // 管理ToolStripMenuItem
            // 
            this.管理ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.关键词分组管理ToolStripMenuItem,
            this.任务管理ToolStripMenuItem,
            this.发布接口管理ToolStripMenuItem,
            this.计划任务管理ToolStripMenuItem,
            this.启动计划任务ToolStripMenuItem,
            this.停止计划任务ToolStripMenuItem});
            this.管理ToolStripMenuItem.Name = "管理ToolStripMenuItem";
            this.管理ToolStripMenuItem.Text = "管理";
            // 
            // 关键词分组管理ToolStripMenuItem
            // 
            this.关键词分组管理ToolStripMenuItem.Name = "关键词分组管理ToolStripMenuItem";
            this.关键词分组管理ToolStripMenuItem.Text = "关键词分组管理";
            this.关键词分组管理ToolStripMenuItem.Click += new EventHandler(this.关键词分组管理ToolStripMenuItem_Click);
            // 
            // 任务管理ToolStripMenuItem
            // 
            this.任务管理ToolStripMenuItem.Name = "任务管理ToolStripMenuItem";
            this.任务管理ToolStripMenuItem.Text = "任务管理";
            this.任务管理ToolStripMenuItem.Click += new EventHandler(this.任务管理ToolStripMenuItem_Click);
            // 
            // 发布接口管理ToolStripMenuItem
            // 
            this.发布接口管理ToolStripMenuItem.Name = "发布接口管理ToolStripMenuItem";
            this.发布接口管理ToolStripMenuItem.Text = "发布接口管理";
            this.发布接口管理ToolStripMenuItem.Click += new EventHandler(this.发布接口管理ToolStripMenuItem_Click);
            // 
            // 计划任务管理ToolStripMenuItem
            // 
            this.计划任务管理ToolStripMenuItem.Name = "计划任务管理ToolStripMenuItem";
            this.计划任务管理ToolStripMenuItem.Text = "计划任务管理";
            this.计划任务管理ToolStripMenuItem.Click += new EventHandler(this.计划任务管理ToolStripMenuItem_Click);
            // 
            // 启动计划任务ToolStripMenuItem
            // 
            this.启动计划任务ToolStripMenuItem.Enabled = false;
            this.启动计划任务ToolStripMenuItem.Name = "启动计划任务ToolStripMenuItem";
            this.启动计划任务ToolStripMenuItem.Text = "启动计划任务";
            this.启动计划任务ToolStripMenuItem.Click += new EventHandler(this.启动计划任务ToolStripMenuItem_Click);
            // 
            // 停止计划任务ToolStripMenuItem
            // 
            this.停止计划任务ToolStripMenuItem.Name = "停止计划任务ToolStripMenuItem";
            this.停止计划任务ToolStripMenuItem.Text = "停止计划任务";
            this.停止计划任务ToolStripMenuItem.Click += new EventHandler(this.停止计划任务ToolStripMenuItem_Click);
            // 
            // kryptonTreeView1
            // 
            this.kryptonTreeView1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.kryptonTreeView1.HideSelection = false;
            this.kryptonTreeView1.Location = new System.Drawing.Point(0, 26);
            this.kryptonTreeView1.Name = "kryptonTreeView1";
            this.kryptonTreeView1.Nodes.Add(new KryptonTreeNode());
            this.kryptonTreeView1.Size = new System.Drawing.Size(220, 574);
            this.kryptonTreeView1.TabIndex = 1;
            this.kryptonTreeView1.AfterSelect += new TreeViewEventHandler(this.kryptonTreeView1_AfterSelect);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(226, 31);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(60, 20);
            this.kryptonLabel1.TabIndex = 2;
            this.kryptonLabel1.Values.Text = "任务状态";
            // 
            // kryptonComboBox1
            // 
            this.kryptonComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.kryptonComboBox1.Items.AddRange(new object[] {
            "全部",
            "生成中",
            "等待拉取",
            "等待发布",
            "已完成",
            "错误"});
            this.kryptonComboBox1.Location = new System.Drawing.Point(292, 29);
            this.kryptonComboBox1.Name = "kryptonComboBox1";
            this.kryptonComboBox1.Size = new System.Drawing.Size(120, 21);
            this.kryptonComboBox1.TabIndex = 3;
            this.kryptonComboBox1.SelectedIndexChanged += new EventHandler(this.kryptonComboBox1_SelectedIndexChanged);
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(430, 31);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(90, 20);
            this.kryptonLabel2.TabIndex = 4;
            this.kryptonLabel2.Values.Text = "关键词总数:0";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(224, 56);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(776, 544);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "任务";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGridView2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "站点";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeight = 28;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.comp_count,
            this.downloaded_count,
            this.posted_count,
            this.Column7,
            this.status_name,
            this.Column9});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 30;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.TabIndex = 6;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "任务ID";
            this.Column1.Name = "Column1";
            this.Column1.Width = 60;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "站点";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "数量";
            this.Column3.Name = "Column3";
            this.Column3.Width = 60;
            // 
            // comp_count
            // 
            this.comp_count.HeaderText = "云端数量";
            this.comp_count.Name = "comp_count";
            this.comp_count.Width = 70;
            // 
            // downloaded_count
            // 
            this.downloaded_count.HeaderText = "本地数量";
            this.downloaded_count.Name = "downloaded_count";
            this.downloaded_count.Width = 70;
            // 
            // posted_count
            // 
            this.posted_count.HeaderText = "已发布数量";
            this.posted_count.Name = "posted_count";
            this.posted_count.Width = 80;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "云端任务ID";
            this.Column7.Name = "Column7";
            this.Column7.Width = 80;
            // 
            // status_name
            // 
            this.status_name.HeaderText = "状态";
            this.status_name.Name = "status_name";
            this.status_name.Width = 70;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "创建时间";
            this.Column9.Name = "Column9";
            this.Column9.Width = 140;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToResizeRows = false;
            this.dataGridView2.ColumnHeadersHeight = 28;
            this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] {
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14,
            this.Column15});
            this.dataGridView2.Dock = DockStyle.Fill;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.RowTemplate.Height = 30;
            this.dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.TabIndex = 7;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "站点ID";
            this.Column10.Name = "Column10";
            this.Column10.Width = 60;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "名称";
            this.Column11.Name = "Column11";
            this.Column11.Width = 160;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "站点分组";
            this.Column12.Name = "Column12";
            // 
            // Column13
            // 
            this.Column13.HeaderText = "关键词分组";
            this.Column13.Name = "Column13";
            this.Column13.Width = 120;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "AI文章类型";
            this.Column14.Name = "Column14";
            this.Column14.Width = 160;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "每次数量";
            this.Column15.Name = "Column15";
            this.Column15.Width = 70;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.kryptonComboBox1);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.kryptonTreeView1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AI666云站群";
            this.FormClosed += new FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
