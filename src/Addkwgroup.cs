/*
 * Creates a keyword group from the entered name, imports the box's lines into it through Kws, then
 * reports how many were imported. The result of the insert is not used, so the new group's id is
 * found afterwards by searching all groups for that name. The dialog closes with OK only after the
 * import has run.
 */
using App.Db;
using Krypton.Toolkit;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace App
{
    public class Addkwgroup : KryptonForm
    {
        private KryptonLabel kryptonLabel1;
        private KryptonTextBox kryptonTextBox1;
        private KryptonLabel kryptonLabel2;
        private KryptonTextBox kryptonTextBox2;
        private KryptonButton kryptonButton1;
        private System.ComponentModel.IContainer components = null;
        public Addkwgroup()
        {
            InitializeComponent();
        }

        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            // Trimmed first, so a name of only spaces is rejected before anything is written.
            var name = kryptonTextBox1.Text.Trim();
            if (name == "")
            {
                KryptonMessageBox.Show("请输入分组名称", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
            // An existing group of the same name is kept, and its id is looked up by name.
            Kws.addkwgroup(name);
            // First throws InvalidOperationException when no group has exactly the trimmed name,
            // and in that case no keywords are imported.
            var id = Kws.getkwgroups().First(g => g.name == name).id;
            // insertkws skips blank lines and keywords the group already has.
            var count = Kws.insertkws(kryptonTextBox2.Lines.ToList(), id);
            KryptonMessageBox.Show("导入完成 共导入" + count + "个关键词", "成功", MessageBoxButtons.OK, KryptonMessageBoxIcon.Information);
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
            this.kryptonLabel1 = new KryptonLabel();
            this.kryptonTextBox1 = new KryptonTextBox();
            this.kryptonLabel2 = new KryptonLabel();
            this.kryptonTextBox2 = new KryptonTextBox();
            this.kryptonButton1 = new KryptonButton();
            this.SuspendLayout();
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new Point(12, 15);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new Size(60, 20);
            this.kryptonLabel1.TabIndex = 0;
            this.kryptonLabel1.Values.Text = "分组名称";
            // 
            // kryptonTextBox1
            // 
            this.kryptonTextBox1.Location = new Point(78, 13);
            this.kryptonTextBox1.Name = "kryptonTextBox1";
            this.kryptonTextBox1.Size = new Size(331, 23);
            this.kryptonTextBox1.TabIndex = 1;
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new Point(12, 45);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new Size(112, 20);
            this.kryptonLabel2.TabIndex = 2;
            this.kryptonLabel2.Values.Text = "关键词 一行一个";
            // 
            // kryptonTextBox2
            // 
            this.kryptonTextBox2.Location = new Point(12, 70);
            this.kryptonTextBox2.Multiline = true;
            this.kryptonTextBox2.Name = "kryptonTextBox2";
            this.kryptonTextBox2.ScrollBars = ScrollBars.Both;
            this.kryptonTextBox2.Size = new Size(397, 330);
            this.kryptonTextBox2.TabIndex = 3;
            this.kryptonTextBox2.WordWrap = false;
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new Point(319, 410);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new Size(90, 25);
            this.kryptonButton1.TabIndex = 4;
            this.kryptonButton1.Values.Text = "保存";
            this.kryptonButton1.Click += new EventHandler(this.kryptonButton1_Click);
            // 
            // Addkwgroup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(421, 447);
            this.Controls.Add(this.kryptonButton1);
            this.Controls.Add(this.kryptonTextBox2);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.kryptonTextBox1);
            this.Controls.Add(this.kryptonLabel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Addkwgroup";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加关键词分组";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
