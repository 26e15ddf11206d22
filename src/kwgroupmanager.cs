/*
 * Lists keyword groups in a checked list and runs bulk actions on the checked groups through
 * Db.Kws: clear their keywords, delete them, add a group via the Addkwgroup dialog, or export
 * their keywords to text files. loadkwgroup rebuilds the list from Kws.getkwgroups and runs again
 * after a delete or a confirmed add. Clear and delete each need at least one checked item and a
 * Yes in a confirmation box before touching data. Export writes its files on a background thread.
 */
using Krypton.Toolkit;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Models;
using App.Db;

namespace App{
    public class KwgroupManager : KryptonForm
    {
        /// <summary>
        /// List entry holding a group's id and name. The list displays its ToString, which shows
        /// the name, the id and the group's keyword total, queried with Kws.getKwsCount on each
        /// call.
        /// </summary>
        public class ColumnItemObject
        {
            public string Name { get; set; }

            public int Id { get; set; }

            public override string ToString()
            {
                return Name+"(ID:"+Id+")(总:"+Db.Kws.getKwsCount(Id,"")+")";
            }
        }

        private KryptonButton kryptonButton3;
        private KryptonCheckedListBox kryptonCheckedListBox1;
        private KryptonLabel kryptonLabel1;
        private KryptonButton kryptonButton1;
        private KryptonButton kryptonButton2;
        private KryptonButton kryptonButton4;
        private System.ComponentModel.IContainer components = null;

        public KwgroupManager()
        {
            InitializeComponent();
        }

       

        private void KwgroupManager_Load(object sender, EventArgs e)
        {
            loadkwgroup();
        }

        /// <summary>
        /// Clears and refills the list, so every check mark is lost on each reload.
        /// </summary>
        private void loadkwgroup() {
            var kwgroups = Kws.getkwgroups();
            kryptonCheckedListBox1.Items.Clear();
            foreach (var item in kwgroups) {
                kryptonCheckedListBox1.Items.Add(new ColumnItemObject() { Id = item.id, Name = item.name });
            }
        }

        /// <summary>
        /// Empties the keywords of the checked groups but keeps the groups themselves; the list is
        /// not reloaded, so the totals shown keep their old values.
        /// </summary>
        private void kryptonButton3_Click(object sender, EventArgs e)
        {
            if (kryptonCheckedListBox1.CheckedItems.Count == 0) {
                KryptonMessageBox.Show("请至少选择一个项目", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            var res = KryptonMessageBox.Show("即将清空这些分组的关键词 是否继续?", "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res != DialogResult.Yes) {
                return;
            }
            foreach (ColumnItemObject item in kryptonCheckedListBox1.CheckedItems) {
                Db.Kws.clearkwgroup(item.Id);
            }
            KryptonMessageBox.Show("清空完成", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
       
        
        /// <summary>
        /// Unlike clear, delkwgroup removes the groups too, so the list is reloaded afterwards to
        /// drop them.
        /// </summary>
        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            //清空 并且删除关键词分组关系
            if (kryptonCheckedListBox1.CheckedItems.Count == 0)
            {
                KryptonMessageBox.Show("请至少选择一个项目", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            var res = KryptonMessageBox.Show("即将清空这些分组的关键词并且删除这个关键词分组 是否继续?", "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res != DialogResult.Yes)
            {
                return;
            }
            foreach (ColumnItemObject item in kryptonCheckedListBox1.CheckedItems)
            {
                Db.Kws.delkwgroup(item.Id);
            }
            KryptonMessageBox.Show("删除完成", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            loadkwgroup();
        }

        /// <summary>
        /// Only a DialogResult.OK from the add dialog reloads the list.
        /// </summary>
        private void kryptonButton2_Click(object sender, EventArgs e)
        {
            var add = new Addkwgroup();
            var res =  add.ShowDialog();
            if (res == DialogResult.OK) {
                loadkwgroup();
            }
        }

        private void kryptonButton4_Click(object sender, EventArgs e)
        {
            if (kryptonCheckedListBox1.CheckedItems.Count == 0)
            {
                KryptonMessageBox.Show("请至少选择一个项目", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            try
            {
                // Export stops here with an error box if the folder cannot be created.
                Directory.CreateDirectory("导出关键词");
            }
            catch (Exception ex)
            {
                KryptonMessageBox.Show("导出失败!\n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The checked groups are read here, on the form's thread. The form is disabled while
            // the files are written, and enabled again before the completion message; the thread
            // changes it only through Invoke.
            var items = kryptonCheckedListBox1.CheckedItems.Cast<ColumnItemObject>().ToList();
            new System.Threading.Thread(() =>
            {
                this.Invoke((MethodInvoker)(() => this.Enabled = false));
                foreach (ColumnItemObject item in items)
                {
                    // Each group becomes one file named by its id and a timestamp to the second,
                    // with one keyword per line; exporting the same group twice within one second
                    // overwrites the earlier file.
                    var kws = Db.Kws.getKws(item.Id);
                    var content = String.Join("\n", kws);
                    File.WriteAllText("导出关键词/" + item.Id+"-"+DateTime.Now.ToString("yyMMddHHmmss") + ".txt", content);
                }
                this.Invoke((MethodInvoker)delegate
                {
                    this.Enabled = true;
                    KryptonMessageBox.Show("导出完成 保存在[导出关键词]文件夹", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                });
            }
            ).Start();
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
            this.kryptonButton3 = new KryptonButton();
            this.kryptonCheckedListBox1 = new KryptonCheckedListBox();
            this.kryptonLabel1 = new KryptonLabel();
            this.kryptonButton1 = new KryptonButton();
            this.kryptonButton2 = new KryptonButton();
            this.kryptonButton4 = new KryptonButton();
            this.SuspendLayout();
            // 
            // kryptonButton3
            // 
            this.kryptonButton3.Location = new System.Drawing.Point(12, 413);
            this.kryptonButton3.Name = "kryptonButton3";
            this.kryptonButton3.Size = new System.Drawing.Size(90, 25);
            this.kryptonButton3.TabIndex = 7;
            this.kryptonButton3.Values.Text = "清空勾选分组";
            this.kryptonButton3.Click += new EventHandler(this.kryptonButton3_Click);
            // 
            // kryptonCheckedListBox1
            // 
            this.kryptonCheckedListBox1.Location = new System.Drawing.Point(13, 29);
            this.kryptonCheckedListBox1.Name = "kryptonCheckedListBox1";
            this.kryptonCheckedListBox1.Size = new System.Drawing.Size(396, 378);
            this.kryptonCheckedListBox1.TabIndex = 6;
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(13, 6);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(72, 20);
            this.kryptonLabel1.TabIndex = 8;
            this.kryptonLabel1.Values.Text = "关键词分组";
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new System.Drawing.Point(114, 413);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new System.Drawing.Size(90, 25);
            this.kryptonButton1.TabIndex = 9;
            this.kryptonButton1.Values.Text = "删除勾选分组";
            this.kryptonButton1.Click += new EventHandler(this.kryptonButton1_Click);
            // 
            // kryptonButton2
            // 
            this.kryptonButton2.Location = new System.Drawing.Point(318, 413);
            this.kryptonButton2.Name = "kryptonButton2";
            this.kryptonButton2.Size = new System.Drawing.Size(90, 25);
            this.kryptonButton2.TabIndex = 10;
            this.kryptonButton2.Values.Text = "添加分组";
            this.kryptonButton2.Click += new EventHandler(this.kryptonButton2_Click);
            // 
            // kryptonButton4
            // 
            this.kryptonButton4.Location = new System.Drawing.Point(216, 413);
            this.kryptonButton4.Name = "kryptonButton4";
            this.kryptonButton4.Size = new System.Drawing.Size(90, 25);
            this.kryptonButton4.TabIndex = 11;
            this.kryptonButton4.Values.Text = "导出勾选分组";
            this.kryptonButton4.Click += new EventHandler(this.kryptonButton4_Click);
            // 
            // KwgroupManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 450);
            this.Controls.Add(this.kryptonButton4);
            this.Controls.Add(this.kryptonButton2);
            this.Controls.Add(this.kryptonButton1);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.kryptonButton3);
            this.Controls.Add(this.kryptonCheckedListBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KwgroupManager";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关键词分组管理";
            this.Load += new EventHandler(this.KwgroupManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
