/*
 * Shows a dialog that pulls a site's columns through DllHelper.getcolumns on a background thread,
 * lists each one as a checkable "name(id)" entry, and returns the checked ids. The pull button
 * starts a thread that disables the button, runs loadColumn, and re-enables the button whether the
 * pull succeeds or fails. Every window change made from that thread goes through ui. The confirm
 * button needs at least one checked entry, stores the ids in the public ids field, and closes the
 * dialog with DialogResult.OK, so callers should read ids only after an OK result.
 */
using App.Models;
using App.Tools;
using Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace App
{
    public class GetSiteColumn : KryptonForm
    {
        /// <summary>
        /// The list box shows each entry through ToString, so a column with Name "News" and Id "5"
        /// appears as "News(5)".
        /// </summary>
        public class ColumnItemObject
        {
            public string Name { get; set; }
            public string Id { get; set; }
            public override string ToString()
            {
                return Name + "(" + Id + ")";
            }
        }
        public Site site;
        /// <summary>
        /// Stays null until a confirm succeeds, because kryptonButton1_Click is its only setter.
        /// </summary>
        public List<string> ids;
        private KryptonCheckedListBox kryptonCheckedListBox1;
        private KryptonButton kryptonButton1;
        private KryptonButton kryptonButton2;
        private KryptonLabel kryptonLabel1;
        private KryptonLabel kryptonLabel2;
        private KryptonButton kryptonButton3;
        private System.ComponentModel.IContainer components = null;
        public GetSiteColumn(Site site)
        {
            InitializeComponent();
            this.site = site;
            this.Text = site.name + " 拉取栏目";
            kryptonLabel1.Text = "当前选择模块为："+site.postdll + " 请确认和目标站匹配";
        }
        void loadColumn()
        {
            // Clearing first keeps repeated pulls from stacking duplicate entries. An empty result
            // still leaves the list cleared. This runs on the pull thread, so the window is
            // touched only through ui.
            ui(() => kryptonCheckedListBox1.Items.Clear());
            var columns = DllHelper.getcolumns(site);
            if (columns.Count <= 0)
            {
                ui(() => KryptonMessageBox.Show("没有找到任何栏目 请检查网站!\n您也可以直接手动填写栏目ID", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand));
                return;
            }
            foreach (var item in columns)
            {
                // The properties named exactly "id" and "name" are read by reflection. If an item
                // lacks either one, the call throws, and the pull thread's catch reports the
                // failure.
                dynamic id = item.GetType().GetProperty("id").GetValue(item, null);
                dynamic name = item.GetType().GetProperty("name").GetValue(item, null);
                var obj = new ColumnItemObject()
                {
                    Id = id,
                    Name = name
                };
                ui(() => kryptonCheckedListBox1.Items.Add(obj));
            }
        }
        /// <summary>
        /// Runs action on the window's own thread. Once the window is closed there is nothing
        /// left to show, and the action is dropped.
        /// </summary>
        private void ui(Action action)
        {
            if (IsHandleCreated)
            {
                Invoke(action);
            }
        }
        private void GetSiteColumn_Load(object sender, EventArgs e)
        {

        }

        private void kryptonButton2_Click(object sender, EventArgs e)
        {
            // The pull runs off the window thread, so a slow site does not freeze the dialog.
            new System.Threading.Thread((System.Threading.ThreadStart)delegate
            {
                ui(() => kryptonButton2.Enabled = false);
                try
                {
                    loadColumn();
                }
                catch (Exception ex)
                {
                    ui(() =>
                    {
                        KryptonMessageBox.Show("拉取失败!\n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        kryptonButton2.Enabled = true;
                    });
                    // Returning here skips the final re-enable, since the catch block has already
                    // turned the button back on.
                    return;
                }
                ui(() => kryptonButton2.Enabled = true);
            }).Start();
        }

        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            var ids = new List<string>();
            if (kryptonCheckedListBox1.CheckedItems.Count <= 0)
            {
                KryptonMessageBox.Show("请至少选择一个栏目", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The cast holds because loadColumn adds only ColumnItemObject entries.
            foreach (ColumnItemObject item in kryptonCheckedListBox1.CheckedItems)
            {
                ids.Add(item.Id);
            }
            this.ids = ids;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void kryptonButton3_Click(object sender, EventArgs e)
        {
            // Checks every entry currently listed; if the list is empty, nothing happens.
            for (int i = 0; i < kryptonCheckedListBox1.Items.Count; i++)
            {
                kryptonCheckedListBox1.SetItemChecked(i, true);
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

        private void InitializeComponent()
        {
            this.kryptonCheckedListBox1 = new KryptonCheckedListBox();
            this.kryptonButton1 = new KryptonButton();
            this.kryptonButton2 = new KryptonButton();
            this.kryptonLabel1 = new KryptonLabel();
            this.kryptonLabel2 = new KryptonLabel();
            this.kryptonButton3 = new KryptonButton();
            this.SuspendLayout();
            // 
            // kryptonCheckedListBox1
            // 
            this.kryptonCheckedListBox1.Location = new Point(13, 91);
            this.kryptonCheckedListBox1.Name = "kryptonCheckedListBox1";
            this.kryptonCheckedListBox1.Size = new Size(329, 251);
            this.kryptonCheckedListBox1.TabIndex = 0;
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new Point(252, 352);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new Size(90, 25);
            this.kryptonButton1.TabIndex = 1;
            this.kryptonButton1.Values.Text = "确认选择";
            this.kryptonButton1.Click += new EventHandler(this.kryptonButton1_Click);
            // 
            // kryptonButton2
            // 
            this.kryptonButton2.Location = new Point(13, 60);
            this.kryptonButton2.Name = "kryptonButton2";
            this.kryptonButton2.Size = new Size(90, 25);
            this.kryptonButton2.TabIndex = 2;
            this.kryptonButton2.Values.Text = "拉取栏目";
            this.kryptonButton2.Click += new EventHandler(this.kryptonButton2_Click);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new Point(13, 13);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new Size(214, 20);
            this.kryptonLabel1.TabIndex = 3;
            this.kryptonLabel1.Values.Text = "当前选择模块为 请确认和目标站匹配";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new Point(13, 39);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new Size(326, 20);
            this.kryptonLabel2.TabIndex = 4;
            this.kryptonLabel2.Values.Text = "拉取栏目将从网站获取栏目名称和ID 选择需要发布的栏目";
            // 
            // kryptonButton3
            // 
            this.kryptonButton3.Location = new Point(13, 352);
            this.kryptonButton3.Name = "kryptonButton3";
            this.kryptonButton3.Size = new Size(90, 25);
            this.kryptonButton3.TabIndex = 5;
            this.kryptonButton3.Values.Text = "全选";
            this.kryptonButton3.Click += new EventHandler(this.kryptonButton3_Click);
            // 
            // GetSiteColumn
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(354, 393);
            this.Controls.Add(this.kryptonButton3);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.kryptonButton2);
            this.Controls.Add(this.kryptonButton1);
            this.Controls.Add(this.kryptonCheckedListBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetSiteColumn";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择需要发布的栏目";
            this.Load += new EventHandler(this.GetSiteColumn_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
