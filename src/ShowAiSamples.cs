/*
 * Shows the given text in a read-only, scrollable multiline box that fills a fixed 600×450 dialog
 * centered on its parent. The text is set once, after the controls are built.
 */
using Krypton.Toolkit;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace App
{
    public class ShowAiSamples : KryptonForm
    {
        private KryptonTextBox kryptonTextBox1;
        private System.ComponentModel.IContainer components = null;
        public ShowAiSamples(string samples)
        {
            InitializeComponent();
            kryptonTextBox1.Text = samples;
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
            this.kryptonTextBox1 = new KryptonTextBox();
            this.SuspendLayout();
            // 
            // kryptonTextBox1
            // 
            this.kryptonTextBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.kryptonTextBox1.Location = new Point(12, 12);
            this.kryptonTextBox1.Multiline = true;
            this.kryptonTextBox1.Name = "kryptonTextBox1";
            this.kryptonTextBox1.ReadOnly = true;
            this.kryptonTextBox1.ScrollBars = ScrollBars.Both;
            this.kryptonTextBox1.Size = new Size(576, 426);
            this.kryptonTextBox1.TabIndex = 0;
            // 
            // ShowAiSamples
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 450);
            this.Controls.Add(this.kryptonTextBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowAiSamples";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "文章示例";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
