/*
 * Keeps the logged-in user's details in static fields and shows them in a window title, next to
 * the nested user model. showuserinfo puts the username, points and Form1.ver into a given
 * control's text. updateuserinfo first calls Api.User.updateUserinfo and then writes the same text
 * to mainWindow, so mainWindow must be set beforehand for the title to change.
 */
using System.Windows.Forms;
using App.Api;

namespace App.Models
{
   public class LoinUser
    {
        /// <summary>
        /// Shared by all callers and not assigned anywhere in this class, so it must be set
        /// elsewhere before either method can show anything.
        /// </summary>
        public static User.Root userinfo;
       public static string user;
       public static string pw;
       public static Control mainWindow;

       public static void showuserinfo(Control c)
       {
           // Any exception, such as userinfo or one of its values being null, is swallowed and the
           // text stays as it was.
           try
           {
               c.Text = string.Format("AI666云站群V{2}  用户名：{0}   积分：{1}", userinfo.username.ToString(),userinfo.points.ToString(),Form1.ver);
           }
           catch
           {
           }
       }
       public static void updateuserinfo()
       {
           Api.User.updateUserinfo();
           // Only the title update is guarded; an exception from Api.User.updateUserinfo above
           // reaches the caller.
           try
           {
               mainWindow.Text = string.Format("AI666云站群V{2}  用户名：{0}   积分：{1}", userinfo.username.ToString(), userinfo.points.ToString(),Form1.ver);
           }
           catch
           {
           }
       }
    }
    /// <summary>
    ///     登录返回的用户数据模型
    /// </summary>
    public class User
    {
        public class Root
        {
            public int id { get; set; }
            public string username { get; set; }
            public string nickname { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public int points { get; set; }
            public int level { get; set; }
            public int state { get; set; }
            public string login_ip { get; set; }
            public int show_kp { get; set; }
            public string callback_url { get; set; }
            public int show_cq { get; set; }
            public string login_time { get; set; }
            public int is_agent { get; set; }
            public string agent_code { get; set; }
            public int agent_id { get; set; }
            public int agent_type { get; set; }
            public string agent_commission { get; set; }
            public string total_commission { get; set; }
            public string access_id { get; set; }
            public string access_key { get; set; }
            public int group_id { get; set; }
            public string mobile { get; set; }
            public string qq { get; set; }
        }

    }
}
