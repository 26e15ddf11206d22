/*
 * Names a site group and saves it, closing with OK so the caller can reload. The constructor keeps
 * the passed group and fills the box with its name. The save handler trims the text, rejects an
 * empty name, then inserts a new Sitegroup or updates the kept one.
 */
using App.Models;
using Krypton.Toolkit;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace App
{
    public class Addsitegroup : KryptonForm
    {
        /// <summary>
        /// Null in add mode; otherwise the caller's own object, whose name is changed in place
        /// before update().
        /// </summary>
        private Sitegroup group;
        private KryptonLabel kryptonLabel1;
        private KryptonTextBox kryptonTextBox1;
        private KryptonButton kryptonButton1;
        private System.ComponentModel.IContainer components = null;
        public Addsitegroup(Sitegroup group)
        {
            InitializeComponent();
            this.group = group;
            // With a group the dialog renames it, without one it adds a new group.
            if (group != null)
            {
                this.Text = "修改站点分组";
                kryptonTextBox1.Text = group.name;
            }
        }

        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            // Trimmed, so surrounding spaces are dropped and spaces alone count as empty.
            var name = kryptonTextBox1.Text.Trim();
            if (name == "")
            {
                KryptonMessageBox.Show("请输入分组名称", "错误", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
            if (group == null)
            {
                new Sitegroup() { name = name }.insert();
            }
            else
            {
                group.name = name;
                group.update();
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
            this.kryptonLabel1 = new KryptonLabel();
            this.kryptonTextBox1 = new KryptonTextBox();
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
            this.kryptonTextBox1.Size = new Size(200, 23);
            this.kryptonTextBox1.TabIndex = 1;
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new Point(188, 48);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new Size(90, 25);
            this.kryptonButton1.TabIndex = 2;
            this.kryptonButton1.Values.Text = "保存";
            this.kryptonButton1.Click += new EventHandler(this.kryptonButton1_Click);
            // 
            // Addsitegroup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 85);
            this.Controls.Add(this.kryptonButton1);
            this.Controls.Add(this.kryptonTextBox1);
            this.Controls.Add(this.kryptonLabel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Addsitegroup";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加站点分组";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
