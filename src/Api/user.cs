/*
 * Both methods POST an empty body to hello under Apiconfig.baseurl, with credentials in the query,
 * and parse a Models.User.Root; updateUserinfo reuses and updates Models.LoinUser, so its
 * credentials must be set first.
 */
using App.Tools;
using Newtonsoft.Json;
using System;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;

namespace App.Api
{
    class User
    {

        public static void updateUserinfo()
        {
            // Null credentials become empty strings, and escaping keeps & or = in a password from
            // splitting the query.
            string url = Apiconfig.baseurl + string.Format("hello?user={0}&pw={1}", Uri.EscapeDataString(Models.LoinUser.user ?? ""), Uri.EscapeDataString(Models.LoinUser.pw ?? ""));
            string res = NetHelper.PostWebRequestApi(url, "");
            Models.User.Root model = JsonConvert.DeserializeObject<Models.User.Root>(res);
            // An empty reply parses to null; as in Login, the reply text becomes the error and the
            // user info stays as it was.
            if (model == null)
            {
                throw new Exception(res);
            }
            Models.LoinUser.userinfo = model;
            // Logging runs on its own thread so the caller does not wait on it.
            new Thread(() =>
            {
                Nlogger.Default.Info(string.Format("更新用户信息成功 用户:{0} 积分余额:{1} ", model.username, model.points));
            }).Start();

        }
        static public Models.User.Root Login(string user, string pw)
        {
            string url = Apiconfig.baseurl + string.Format("hello?user={0}&pw={1}", Uri.EscapeDataString(user ?? ""), Uri.EscapeDataString(pw ?? ""));
            string res = NetHelper.PostWebRequestApi(url, "");
            try
            {
                Models.User.Root model = JsonConvert.DeserializeObject<Models.User.Root>(res);
                return model;
            }
            catch
            {
                // A reply that is not valid JSON surfaces as its raw text, and the parse error
                // itself is dropped.
                throw new Exception(res);
            }
        }

    }
}
