using App.Api.ApiModels;
using Krypton.Toolkit;
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
namespace App
{
    public class PostDllManager : KryptonForm
    {
        private KryptonDataGridView dataGridView1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private KryptonButton kryptonButton1;
        private System.ComponentModel.IContainer components = null;
        public PostDllManager()
        {
            InitializeComponent();
            // Column 1 is the intro column, which takes up the remaining width.
            dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void loadPostdlls()
        {
            dataGridView1.Rows.Clear();
            // data is null when the service cannot be reached, and the grid then stays empty.
            var list = Api.Postdlls.GetPostdlls().data;
            if (list == null)
            {
                return;
            }
            foreach (var item in list)
            {
                var index = dataGridView1.Rows.Add(new object[] { item.name, item.intro, item.ver, item.status() });
                dataGridView1.Rows[index].Tag = item;
            }
        }

        private void PostDllManager_Load(object sender, EventArgs e)
        {
            loadPostdlls();
        }

        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0)
            {
                KryptonMessageBox.Show("请选择一个接口", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
            var item = (PostDll.DataItem)dataGridView1.SelectedRows[0].Tag;
            try
            {
                Directory.CreateDirectory("post/" + item.name);
                using (var client = new WebClient())
                {
                    client.DownloadFile(item.downurl, "post/" + item.name + "/Post.dll");
                }
                KryptonMessageBox.Show("下载成功", "成功", MessageBoxButtons.OK, KryptonMessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                KryptonMessageBox.Show("下载失败!\n" + ex.Message, "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
            }
            loadPostdlls();
        }

        private void PostDllManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Always OK, so the caller reloads its plug-in list after any visit.
            this.DialogResult = DialogResult.OK;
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
            this.dataGridView1 = new KryptonDataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.kryptonButton1 = new KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeight = 28;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Margin = new Padding(2);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 62;
            this.dataGridView1.RowTemplate.Height = 30;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(600, 360);
            this.dataGridView1.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "名称";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 120;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "介绍";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "版本";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 80;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "状态";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 80;
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.kryptonButton1.Location = new Point(458, 368);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new Size(130, 25);
            this.kryptonButton1.TabIndex = 1;
            this.kryptonButton1.Values.Text = "下载/更新选中接口";
            this.kryptonButton1.Click += new EventHandler(this.kryptonButton1_Click);
            // 
            // PostDllManager
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.kryptonButton1);
            this.Controls.Add(this.dataGridView1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PostDllManager";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "发布接口管理";
            this.FormClosing += new FormClosingEventHandler(this.PostDllManager_FormClosing);
            this.Load += new EventHandler(this.PostDllManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
