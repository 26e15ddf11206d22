/*
 * Add-or-edit dialog for sites, with all of its inputs in a UserControl1 that the constructor
 * creates. Load checks that add mode has what init() needs and closes at once if anything is
 * missing; otherwise init() fills the control. Save inserts each entry of AddSiteList or updates
 * the edited Site. Any exception becomes an error box that keeps the dialog open, and the dialog
 * closes with OK only when every write returned.
 */
using App.Db;
using App.Models;
using Krypton.Toolkit;
using System;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Hosts UserControl1: with null it adds the sites written one per line, with a site it edits
    /// that site.
    /// </summary>
    public class Addsite : KryptonForm
    {
        private UserControl1 userControl1;
        private KryptonButton kryptonButton1;
        private System.ComponentModel.IContainer components = null;

        public Addsite(Site site)
        {
            InitializeComponent();
            // Built here rather than in InitializeComponent because its add mode depends on
            // whether a site was passed.
            userControl1 = new UserControl1(site == null);
            if (site != null)
            {
                // The loaders in init() read the stored site, so it is set first.
                userControl1.Site = site;
                this.Text = "修改站点";
            }
            userControl1.Dock = DockStyle.Top;
            this.Controls.Add(userControl1);
        }

        private void Addsite_Load(object sender, EventArgs e)
        {
            // In add mode init() selects the first site group, keyword group and AI model, so
            // each must exist.
            string missing = "";
            // The checks run in order and stop at the first gap: with no site group and no keyword
            // group, only the site-group message is shown.
            if (userControl1.isadd)
            {
                if (Sites.getSitegroups().Count == 0)
                {
                    missing = "请先添加站点分组";
                }
                else if (Kws.getkwgroups().Count == 0)
                {
                    missing = "请先在关键词分组管理中添加关键词分组";
                }
                else if (Aimodels.GetModels().Count == 0)
                {
                    missing = "没有可用的AI文章类型 请检查网络后重新登录";
                }
            }
            if (missing != "")
            {
                KryptonMessageBox.Show(missing, "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                // Closing from Load means the caller gets no OK and so skips its reload.
                this.Close();
                return;
            }
            userControl1.init();
        }

        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            try
            {
                if (userControl1.isadd)
                {
                    var list = userControl1.AddSiteList;
                    // An empty list is thrown as an exception so it reaches the same error box as
                    // a failed insert.
                    if (list.Count == 0)
                    {
                        throw new Exception("请填写完整");
                    }
                    foreach (var site in list)
                    {
                        // Each site is written on its own; if one throws, the ones before it stay
                        // inserted.
                        site.insert();
                    }
                }
                else
                {
                    userControl1.Site.update();
                }
            }
            catch (Exception ex)
            {
                KryptonMessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.kryptonButton1 = new KryptonButton();
            this.SuspendLayout();
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.kryptonButton1.Location = new System.Drawing.Point(790, 578);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new System.Drawing.Size(90, 25);
            this.kryptonButton1.TabIndex = 1;
            this.kryptonButton1.Values.Text = "保存";
            this.kryptonButton1.Click += new EventHandler(this.kryptonButton1_Click);
            // 
            // Addsite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 612);
            this.Controls.Add(this.kryptonButton1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Addsite";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加站点";
            this.Load += new EventHandler(this.Addsite_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
