/*
 * Shows stored jobs in a paged, read-only grid and acts on the selected rows from one menu.
 * loadjobs alone fills the grid: it runs on Load, on refresh and after the page buttons change the
 * page field, and it also sets the window title and which page buttons are enabled. Re-fetch and
 * re-publish first check every selected job's publish module and only then reset job fields
 * through Jobs. Export writes articles as text files, and view opens an ArticleManager.
 */
using Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Db;
using App.Models;
using App.Tools;
using System.IO;
namespace App
{
public class JobManager : KryptonForm
{
    private KryptonDataGridView dataGridView2;
    private KryptonButton kryptonButton2;
    private KryptonButton kryptonButton3;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem 任务管理ToolStripMenuItem;
    private ToolStripMenuItem 刷新ToolStripMenuItem;
    private ToolStripMenuItem 重新拉取选中任务文章ToolStripMenuItem;
    private ToolStripMenuItem 重新发布选中任务文章ToolStripMenuItem;
    private ToolStripMenuItem 导出选中任务文章ToolStripMenuItem;
    private ToolStripMenuItem 查看选中任务文章ToolStripMenuItem;
    private DataGridViewTextBoxColumn Column1;
    private DataGridViewTextBoxColumn Column2;
    private DataGridViewTextBoxColumn Column3;
    private DataGridViewTextBoxColumn Column4;
    private DataGridViewTextBoxColumn Column9;
    private DataGridViewTextBoxColumn Column5;
    private DataGridViewTextBoxColumn 云端任务ID;
    private DataGridViewTextBoxColumn Column7;
    private DataGridViewTextBoxColumn Column8;
    /// <summary>
    /// Current page, starting at 1; only the page buttons change it.
    /// </summary>
    int page = 1;
    int totalpage = 0;
    int perpage = 100;
    int totalcount = 0;
    private System.ComponentModel.IContainer components = null;
    public JobManager()
    {
        InitializeComponent();
        // Column 1 holds the site name, so it stretches to take the grid width left by the other
        // columns.
        dataGridView2.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
    }

    private void kryptonButton1_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Rebuilds the grid for the given page; the parameter, not the field, selects the page. Each
    /// row's nine values follow the column order set in InitializeComponent, with created_at
    /// converted from Unix time. totalpage rounds up: 250 jobs give (250 + 99) / 100 = 3 pages,
    /// while 0 jobs give 0 pages, which disables both buttons and titles the window page 1 of 0.
    /// </summary>
    private void loadjobs(int page) {
        dataGridView2.Rows.Clear();
        var jobs = Jobs.getJobs("","","",page);
        var count = Jobs.getJobsCount("","","");
        totalcount = count;
        totalpage = (count + perpage - 1) / perpage;
        foreach (var item in jobs) {
            dataGridView2.Rows.Add(new object[] { item.id, item.site.name, item.count, item.comp_count, item.downloaded_count, item.posted_count, item.task_id,item.status_name, StrHelper.unixtimeTodatetime(item.created_at).ToString("yyyy-MM-dd HH:mm:ss") });
        }
        this.Text = string.Format("第{0}/{1}页  总:{2}条", page,totalpage,count);
        kryptonButton2.Enabled = page < totalpage;
        kryptonButton3.Enabled = page > 1;
    }

    private void JobManager_Load(object sender, EventArgs e)
    {
        loadjobs(page);
    }

    private void kryptonButton2_Click(object sender, EventArgs e)
    {
        // Next is enabled only while page < totalpage, so this cannot pass the last page counted
        // at the last load.
        page++;
        loadjobs(page);
    }

    private void kryptonButton3_Click(object sender, EventArgs e)
    {
        page--;
        loadjobs(page);
    }

    private void 刷新ToolStripMenuItem_Click(object sender, EventArgs e)
    {
        loadjobs(page);
    }

    /// <summary>
    /// The first loop only validates: if any selected job's publish module is missing, it reports
    /// that job and returns before any job is changed. Jobs are re-read by the id in the first cell
    /// rather than taken from the grid's values.
    /// </summary>
    private void 重新拉取选中任务文章ToolStripMenuItem_Click(object sender, EventArgs e)
    {
        foreach (DataGridViewRow dv in dataGridView2.SelectedRows)
        {
            var jobid = dv.Cells[0].Value.ToString();
            var job = Jobs.getJob(jobid);
            //判断模块是否存在 如果不存在 报错
            if (DllHelper.exist(job.site) == false) {
                KryptonMessageBox.Show("发布模块[" + job.site.postdll + "]不存在 请先下载或者修改站点(" + job.site.id + ":" + job.site.name + ")配置", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
        }

        // Each job is read again by id. Its stored articles are deleted first, then status,
        // posted_count and downloaded_count are written back, so BackGround.getArticle fetches
        // the articles again from the start.
        foreach (DataGridViewRow dv in dataGridView2.SelectedRows)
        {
            var jobid = dv.Cells[0].Value.ToString();
            var job = Jobs.getJob(jobid);
            job.delarticles(); //移除旧的文章信息
            job.status = (int)Job.STATUS.WaitForDownload;
            job.posted_count = 0;
            job.downloaded_count = 0;
            job.update(new List<string> { "status","posted_count","downloaded_count" });
        }
        KryptonMessageBox.Show("操作成功", "成功", MessageBoxButtons.OK, KryptonMessageBoxIcon.Information);
    }

    /// <summary>
    /// Same validation as re-fetch, then each job is reset for publishing. Neither action reloads
    /// the grid, so the shown counts change only on refresh.
    /// </summary>
    private void 重新发布选中任务文章ToolStripMenuItem_Click(object sender, EventArgs e)
    {
        foreach (DataGridViewRow dv in dataGridView2.SelectedRows)
        {
            var jobid = dv.Cells[0].Value.ToString();
            var job = Jobs.getJob(jobid);
            //判断模块是否存在 如果不存在 报错
            if (DllHelper.exist(job.site) == false) {
                KryptonMessageBox.Show("发布模块[" + job.site.postdll + "]不存在 请先下载或者修改站点(" + job.site.id + ":" + job.site.name + ")配置", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
        }

        // Unlike re-fetch, this keeps the articles and only resets status to WaitForPublish and
        // the posted count to zero.
        foreach (DataGridViewRow dv in dataGridView2.SelectedRows)
        {
            var jobid = dv.Cells[0].Value.ToString();
            var job = Jobs.getJob(jobid);
            job.status = (int)Job.STATUS.WaitForPublish;
            job.posted_count = 0;
            job.update(new List<string> { "status", "posted_count" });
            job.setarticlesunposted(); //重设所有已经发布过的文章为未发布状态
        }
        KryptonMessageBox.Show("操作成功", "成功", MessageBoxButtons.OK, KryptonMessageBoxIcon.Information);
    }

    /// <summary>
    /// Writes each selected job's articles under 导出文章/job id/sanitized article name/, relative to
    /// the working directory, one text file per field. Folder creation errors at job level are
    /// ignored and then show up per article through the failed counter. Articles whose sanitized
    /// names match share a folder, and the later one's files replace the earlier. Jobs with no
    /// articles get no folder.
    /// </summary>
    private void 导出选中任务文章ToolStripMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            Directory.CreateDirectory("导出文章");
        }
        catch {
        }

        int failed = 0;
        foreach (DataGridViewRow dv in dataGridView2.SelectedRows)
        {
            var jobid = dv.Cells[0].Value.ToString();
            var articles = Db.Article.getArticle("",jobid);
            if (articles.Count > 0) {
                try
                {
                    Directory.CreateDirectory("导出文章/" + jobid);
                }
                catch
                {
                }

                foreach (var a in articles) {
                    // A failing article is skipped and counted, and the rest still export.
                    try
                    {
                        var basedir = "导出文章/" + jobid + "/" + StrHelper.safefilename(a.name);
                        Directory.CreateDirectory(basedir);
                        File.WriteAllText(basedir + "/title.txt", a.name);
                        File.WriteAllText(basedir + "/content.txt", a.content);
                        File.WriteAllText(basedir + "/keywords.txt", a.keyword);
                        File.WriteAllText(basedir + "/description.txt", a.description);
                        // These two files hold a notice line followed by the stored addresses, not
                        // downloaded images.
                        File.WriteAllText(basedir + "/iconurl.txt", "注意 此地址文件需要自行下载保存 定期会清空\n" + a.icon);
                        File.WriteAllText(basedir + "/screenshots.txt", "注意 此地址文件需要自行下载保存 定期会清空\n" + a.screenshots);
                    }
                    catch
                    {
                        failed++;
                    }
                }
               
            }
        }
      
        if (failed > 0)
        {
            KryptonMessageBox.Show(failed + "篇文章导出失败", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
            return;
        }
        KryptonMessageBox.Show("操作成功", "成功", MessageBoxButtons.OK, KryptonMessageBoxIcon.Information);
    }

    /// <summary>
    /// Uses only the first selected row; with nothing selected, indexing SelectedRows throws and
    /// the catch swallows it, so nothing opens.
    /// </summary>
    private void 查看选中任务文章ToolStripMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            var jobid = dataGridView2.SelectedRows[0].Cells[0].Value.ToString();
            var job = Jobs.getJob(jobid);
            new ArticleManager(job).Show();
        }
        catch
        {
        }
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
    /// Buttons 2 and 3 are Next and Previous page, the five menu items map to the handlers above,
    /// and Load runs the first loadjobs.
    /// </summary>
    private void InitializeComponent()
    {
        this.dataGridView2 = new KryptonDataGridView();
        this.Column1 = new DataGridViewTextBoxColumn();
        this.Column2 = new DataGridViewTextBoxColumn();
        this.Column3 = new DataGridViewTextBoxColumn();
        this.Column4 = new DataGridViewTextBoxColumn();
        this.Column9 = new DataGridViewTextBoxColumn();
        this.Column5 = new DataGridViewTextBoxColumn();
        this.云端任务ID = new DataGridViewTextBoxColumn();
        this.Column7 = new DataGridViewTextBoxColumn();
        this.Column8 = new DataGridViewTextBoxColumn();
        this.kryptonButton2 = new KryptonButton();
        this.kryptonButton3 = new KryptonButton();
        this.menuStrip1 = new MenuStrip();
        this.任务管理ToolStripMenuItem = new ToolStripMenuItem();
        this.刷新ToolStripMenuItem = new ToolStripMenuItem();
        this.重新拉取选中任务文章ToolStripMenuItem = new ToolStripMenuItem();
        this.重新发布选中任务文章ToolStripMenuItem = new ToolStripMenuItem();
        this.导出选中任务文章ToolStripMenuItem = new ToolStripMenuItem();
        this.查看选中任务文章ToolStripMenuItem = new ToolStripMenuItem();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
        this.menuStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // dataGridView2
        // 
        this.dataGridView2.AllowUserToAddRows = false;
        this.dataGridView2.AllowUserToDeleteRows = false;
        this.dataGridView2.AllowUserToResizeRows = false;
        this.dataGridView2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
        this.dataGridView2.ColumnHeadersHeight = 28;
        this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] {
        this.Column1,
        this.Column2,
        this.Column3,
        this.Column4,
        this.Column9,
        this.Column5,
        this.云端任务ID,
        this.Column7,
        this.Column8});
        this.dataGridView2.Location = new System.Drawing.Point(0, 26);
        this.dataGridView2.Margin = new Padding(2);
        this.dataGridView2.Name = "dataGridView2";
        this.dataGridView2.ReadOnly = true;
        this.dataGridView2.RowHeadersVisible = false;
        this.dataGridView2.RowHeadersWidth = 62;
        this.dataGridView2.RowTemplate.Height = 30;
        this.dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView2.Size = new System.Drawing.Size(800, 485);
        this.dataGridView2.TabIndex = 12;
        // 
        // Column1
        // 
        this.Column1.HeaderText = "任务ID";
        this.Column1.Name = "Column1";
        this.Column1.ReadOnly = true;
        // 
        // Column2
        // 
        this.Column2.HeaderText = "站点";
        this.Column2.Name = "Column2";
        this.Column2.ReadOnly = true;
        this.Column2.Width = 150;
        // 
        // Column3
        // 
        this.Column3.HeaderText = "数量";
        this.Column3.Name = "Column3";
        this.Column3.ReadOnly = true;
        // 
        // Column4
        // 
        this.Column4.HeaderText = "云端数量";
        this.Column4.Name = "Column4";
        this.Column4.ReadOnly = true;
        // 
        // Column9
        // 
        this.Column9.HeaderText = "本地数量";
        this.Column9.Name = "Column9";
        this.Column9.ReadOnly = true;
        // 
        // Column5
        // 
        this.Column5.HeaderText = "已发布数量";
        this.Column5.Name = "Column5";
        this.Column5.ReadOnly = true;
        // 
        // 云端任务ID
        // 
        this.云端任务ID.HeaderText = "云端任务ID";
        this.云端任务ID.Name = "云端任务ID";
        this.云端任务ID.ReadOnly = true;
        // 
        // Column7
        // 
        this.Column7.HeaderText = "状态";
        this.Column7.Name = "Column7";
        this.Column7.ReadOnly = true;
        // 
        // Column8
        // 
        this.Column8.HeaderText = "创建时间";
        this.Column8.Name = "Column8";
        this.Column8.ReadOnly = true;
        this.Column8.Width = 140;
        // 
        // kryptonButton2
        // 
        this.kryptonButton2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.kryptonButton2.Location = new System.Drawing.Point(119, 516);
        this.kryptonButton2.Name = "kryptonButton2";
        this.kryptonButton2.Size = new System.Drawing.Size(90, 25);
        this.kryptonButton2.TabIndex = 14;
        this.kryptonButton2.Values.Text = "下一页";
        this.kryptonButton2.Click += new EventHandler(this.kryptonButton2_Click);
        // 
        // kryptonButton3
        // 
        this.kryptonButton3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.kryptonButton3.Location = new System.Drawing.Point(12, 516);
        this.kryptonButton3.Name = "kryptonButton3";
        this.kryptonButton3.Size = new System.Drawing.Size(90, 25);
        this.kryptonButton3.TabIndex = 15;
        this.kryptonButton3.Values.Text = "上一页";
        this.kryptonButton3.Click += new EventHandler(this.kryptonButton3_Click);
        // 
        // menuStrip1
        // 
        this.menuStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.menuStrip1.Items.AddRange(new ToolStripItem[] {
        this.任务管理ToolStripMenuItem});
        this.menuStrip1.Location = new System.Drawing.Point(0, 0);
        this.menuStrip1.Name = "menuStrip1";
        this.menuStrip1.Size = new System.Drawing.Size(800, 24);
        this.menuStrip1.TabIndex = 16;
        this.menuStrip1.Text = "menuStrip1";
        // 
        // 任务管理ToolStripMenuItem
        // 
        this.任务管理ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.刷新ToolStripMenuItem,
        this.重新拉取选中任务文章ToolStripMenuItem,
        this.重新发布选中任务文章ToolStripMenuItem,
        this.导出选中任务文章ToolStripMenuItem,
        this.查看选中任务文章ToolStripMenuItem});
        this.任务管理ToolStripMenuItem.Name = "任务管理ToolStripMenuItem";
        this.任务管理ToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
        this.任务管理ToolStripMenuItem.Text = "任务管理";
        // 
        // 刷新ToolStripMenuItem
        // 
        this.刷新ToolStripMenuItem.Name = "刷新ToolStripMenuItem";
        this.刷新ToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
        this.刷新ToolStripMenuItem.Text = "刷新";
        this.刷新ToolStripMenuItem.Click += new EventHandler(this.刷新ToolStripMenuItem_Click);
        // 
        // 重新拉取选中任务文章ToolStripMenuItem
        // 
        this.重新拉取选中任务文章ToolStripMenuItem.Name = "重新拉取选中任务文章ToolStripMenuItem";
        this.重新拉取选中任务文章ToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
        this.重新拉取选中任务文章ToolStripMenuItem.Text = "重新拉取选中任务文章";
        this.重新拉取选中任务文章ToolStripMenuItem.Click += new EventHandler(this.重新拉取选中任务文章ToolStripMenuItem_Click);
        // 
        // 重新发布选中任务文章ToolStripMenuItem
        // 
        this.重新发布选中任务文章ToolStripMenuItem.Name = "重新发布选中任务文章ToolStripMenuItem";
        this.重新发布选中任务文章ToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
        this.重新发布选中任务文章ToolStripMenuItem.Text = "重新发布选中任务文章";
        this.重新发布选中任务文章ToolStripMenuItem.Click += new EventHandler(this.重新发布选中任务文章ToolStripMenuItem_Click);
        // 
        // 导出选中任务文章ToolStripMenuItem
        // 
        this.导出选中任务文章ToolStripMenuItem.Name = "导出选中任务文章ToolStripMenuItem";
        this.导出选中任务文章ToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
        this.导出选中任务文章ToolStripMenuItem.Text = "导出选中任务文章";
        this.导出选中任务文章ToolStripMenuItem.Click += new EventHandler(this.导出选中任务文章ToolStripMenuItem_Click);
        // 
        // 查看选中任务文章ToolStripMenuItem
        // 
        this.查看选中任务文章ToolStripMenuItem.Name = "查看选中任务文章ToolStripMenuItem";
        this.查看选中任务文章ToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
        this.查看选中任务文章ToolStripMenuItem.Text = "查看选中任务文章";
        this.查看选中任务文章ToolStripMenuItem.Click += new EventHandler(this.查看选中任务文章ToolStripMenuItem_Click);
        // 
        // JobManager
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(800, 548);
        this.Controls.Add(this.kryptonButton3);
        this.Controls.Add(this.kryptonButton2);
        this.Controls.Add(this.dataGridView2);
        this.Controls.Add(this.menuStrip1);
        this.MainMenuStrip = this.menuStrip1;
        this.Name = "JobManager";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "任务查看";
        this.Load += new EventHandler(this.JobManager_Load);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
        this.menuStrip1.ResumeLayout(false);
        this.menuStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
}
