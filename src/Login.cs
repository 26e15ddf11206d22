using App.Models;
using App.Properties;
using Krypton.Toolkit;
using System;
using System.Windows.Forms;

namespace App
{
    public class Login : KryptonForm
    {
        private KryptonLabel kryptonLabel1;
        private KryptonLabel kryptonLabel2;
        private KryptonTextBox kryptonTextBox1;
        private KryptonTextBox kryptonTextBox2;
        private KryptonCheckBox kryptonCheckBox1;
        private KryptonButton kryptonButton1;
        private System.ComponentModel.IContainer components = null;

        public Login()
        {
            InitializeComponent();
        }

        private void Login_Shown(object sender, EventArgs e)
        {
            kryptonTextBox1.Text = Settings.Default.user;
            kryptonTextBox2.Text = Settings.Default.pw;
            kryptonCheckBox1.Checked = Settings.Default.autologin;
            // With auto-login saved, the saved user is logged in at once.
            if (Settings.Default.autologin)
            {
                login();
            }
        }

        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            login();
        }

        /// <summary>
        /// A refused login throws with the server's reply text, which is shown; the window stays
        /// open.
        /// </summary>
        private void login()
        {
            string user = kryptonTextBox1.Text.Trim();
            string pw = kryptonTextBox2.Text;
            try
            {
                LoinUser.userinfo = Api.User.Login(user, pw);
            }
            catch (Exception ex)
            {
                KryptonMessageBox.Show(ex.Message, "登录失败", MessageBoxButtons.OK, KryptonMessageBoxIcon.Error);
                return;
            }
            LoinUser.user = user;
            LoinUser.pw = pw;
            Settings.Default.user = user;
            Settings.Default.pw = pw;
            Settings.Default.autologin = kryptonCheckBox1.Checked;
            Settings.Default.Save();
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
            this.kryptonLabel2 = new KryptonLabel();
            this.kryptonTextBox1 = new KryptonTextBox();
            this.kryptonTextBox2 = new KryptonTextBox();
            this.kryptonCheckBox1 = new KryptonCheckBox();
            this.kryptonButton1 = new KryptonButton();
            this.SuspendLayout();
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(30, 30);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(48, 20);
            this.kryptonLabel1.TabIndex = 0;
            this.kryptonLabel1.Values.Text = "用户名";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(30, 70);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(48, 20);
            this.kryptonLabel2.TabIndex = 1;
            this.kryptonLabel2.Values.Text = "密码";
            // 
            // kryptonTextBox1
            // 
            this.kryptonTextBox1.Location = new System.Drawing.Point(100, 28);
            this.kryptonTextBox1.Name = "kryptonTextBox1";
            this.kryptonTextBox1.Size = new System.Drawing.Size(200, 23);
            this.kryptonTextBox1.TabIndex = 2;
            // 
            // kryptonTextBox2
            // 
            this.kryptonTextBox2.Location = new System.Drawing.Point(100, 68);
            this.kryptonTextBox2.Name = "kryptonTextBox2";
            this.kryptonTextBox2.PasswordChar = '*';
            this.kryptonTextBox2.Size = new System.Drawing.Size(200, 23);
            this.kryptonTextBox2.TabIndex = 3;
            // 
            // kryptonCheckBox1
            // 
            this.kryptonCheckBox1.Location = new System.Drawing.Point(100, 105);
            this.kryptonCheckBox1.Name = "kryptonCheckBox1";
            this.kryptonCheckBox1.Size = new System.Drawing.Size(76, 20);
            this.kryptonCheckBox1.TabIndex = 4;
            this.kryptonCheckBox1.Values.Text = "自动登录";
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new System.Drawing.Point(210, 102);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new System.Drawing.Size(90, 25);
            this.kryptonButton1.TabIndex = 5;
            this.kryptonButton1.Values.Text = "登录";
            this.kryptonButton1.Click += new EventHandler(this.kryptonButton1_Click);
            // 
            // Login
            // 
            this.AcceptButton = this.kryptonButton1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 150);
            this.Controls.Add(this.kryptonButton1);
            this.Controls.Add(this.kryptonCheckBox1);
            this.Controls.Add(this.kryptonTextBox2);
            this.Controls.Add(this.kryptonTextBox1);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.kryptonLabel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.Shown += new EventHandler(this.Login_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
