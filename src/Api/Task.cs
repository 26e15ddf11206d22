/*
 * Wraps the remote client task API and submits generation jobs for sites. Each request joins
 * Apiconfig.baseurl, an endpoint path and the logged-in user's credentials as the query string,
 * then posts a form-encoded body through NetHelper.PostWebRequestApi and parses the JSON reply.
 * publishonesite runs in two passes: it first checks that every site's keyword group has enough
 * unused keywords, then draws keywords, submits each site through Add and records the job. Info
 * and GetArticles return an empty Root on failure instead of null.
 */
using App.Api.ApiModels;
using App.Models;
using App.Tools;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace App.Api
{
    class Task
    {
        /// <summary>
        /// Returns one of three things: 0 when the model has no valid type, the parsed reply when
        /// it carries task_id, or null otherwise. Callers must handle all three.
        /// </summary>
        public static dynamic Add(string num,int aimodel_id,string keywords,string site) {

            Models.Aimodel aimodel = Db.Aimodels.GetModel(aimodel_id);

            if (aimodel.type_id < 1) {
                Nlogger.Job.Error("站点生成类型设置错误");
                Nlogger.Default.Error("站点生成类型设置错误");
                return 0;
            }

            // Credentials go in the query string and job parameters go in the body. ai_type is the
            // model's type_id, not aimodel_id, and need_pic is always 1.
            string task_url = Apiconfig.baseurl + string.Format("task/add2?user={0}&pw={1}", UrlEncode(LoinUser.user), UrlEncode(LoinUser.pw));
            string post_data = string.Format("num={0}&ai_type={1}&need_pic=1&keywords={2}&v={3}&site={4}", UrlEncode(num), UrlEncode(Convert.ToString(aimodel.type_id)), UrlEncode(keywords), UrlEncode(Form1.ver), UrlEncode(site));

            string result = NetHelper.PostWebRequestApi(task_url, post_data);

            var json = JsonConvert.DeserializeObject<dynamic>(result);
            // A JSON object read through dynamic yields null for a missing property, so a reply
            // without task_id counts as a failure.
            if (json.task_id != null)
            {
                return json;
            }
            else {
                // If the reply has no msg, json.msg.ToString() throws. The catch keeps that from
                // escaping, so the method still returns null.
                try {
                    Nlogger.Job.Error(result ?? "");
                    Nlogger.Default.Error($"{json.msg.ToString()}");
                }catch(Exception ex) { }


                return null;
            }
            
        }

        public static TaskinfoResult.Root Info(string task_id) {
            try
            {
                string task_url = Apiconfig.baseurl + string.Format("task/info?user={0}&pw={1}", UrlEncode(LoinUser.user), UrlEncode(LoinUser.pw));
                string post_data = string.Format("task_id={0}", UrlEncode(task_id));

                string result = NetHelper.PostWebRequestApi(task_url, post_data);
                TaskinfoResult.Root value = JsonConvert.DeserializeObject<TaskinfoResult.Root>(result);

                // A nonzero code, like a failed request or an empty reply, gives an empty Root
                // (data null) rather than null.
                if (value.code == 0)
                {
                    return value;
                }
                else {
                    Nlogger.Default.Error("查询任务失败" + result);
                    return new TaskinfoResult.Root();
                }
            }
            catch (Exception e)
            {
                Nlogger.Default.Error("查询任务失败" + e.Message);
                return new TaskinfoResult.Root();
            }
        }

        public static ArticleResult.Root GetArticles(string task_id,string skip)
        {

            try
            {
                string task_url = Apiconfig.baseurl + string.Format("task/getarticle?user={0}&pw={1}", UrlEncode(LoinUser.user), UrlEncode(LoinUser.pw));
                string post_data = string.Format("task_id={0}&skip={1}", UrlEncode(task_id), UrlEncode(skip));

                string result = NetHelper.PostWebRequestApi(task_url, post_data);

                // Removes every "-internal" from the raw JSON text before parsing, including any
                // that appear inside article text.
                result = result.Replace("-internal", "");


                ArticleResult.Root value = JsonConvert.DeserializeObject<ArticleResult.Root>(result);

                if (value.code == 0)
                {
                    return value;
                }
                else
                {
                    return new ArticleResult.Root();
                }
            }
            catch (Exception e)
            {
                // Unlike Info, errors are shown in a message box rather than logged.
                System.Windows.Forms.MessageBox.Show(e.Message);
                return new ArticleResult.Root();
            }
        }

        /// <summary>
        /// Escapes the text in chunks of at most 30000 characters, so no single
        /// Uri.EscapeDataString call receives a very long string. For example, 65000 characters are
        /// escaped as pieces of 30000, 30000 and 5000. Null and empty input both give "".
        /// </summary>
        private static string UrlEncode(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < value.Length)
            {
                int len = Math.Min(30000, value.Length - i);
                // If a chunk would end on a high surrogate while more text follows, the chunk is
                // shortened by one. This keeps the surrogate pair together: a high surrogate at
                // index 29999 moves into the next chunk.
                if (i + len < value.Length && char.IsHighSurrogate(value[i + len - 1]))
                {
                    len--;
                }
                sb.Append(Uri.EscapeDataString(value.Substring(i, len)));
                i += len;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Validation covers every site before anything is submitted, so a shortage in any group
        /// cancels the whole batch.
        /// </summary>
        public static void publishonesite(List<int> siteids) {
            //验证关键词
            try
            {
                //全部分组取关键词
                if (siteids.Count==0)
                {
                    return;
                }
                // Tracks, per keyword group, the keywords already claimed by earlier sites in the
                // list. For example, with 15 unused keywords and two sites needing 10 each, the
                // first passes (15 ≥ 10) and the second stops (15 < 20).
                Dictionary<int, int> kcount_dic = new Dictionary<int, int>();
                foreach (int siteid in siteids) {
                    var site = Db.Sites.getSite(siteid);

                    int unused=Db.Kws.getUnusedKwsCount(site.kwgroup_id, site.allowkwrepeat>0, siteid);

                    if (!kcount_dic.ContainsKey(site.kwgroup_id)) {
                        kcount_dic.Add(site.kwgroup_id, 0);
                    }

                    if (unused < site.count + kcount_dic[site.kwgroup_id]) {
                        Krypton.Toolkit.KryptonMessageBox.Show("关键词分组 [" + Db.Kws.getkwgroup(site.kwgroup_id).name + "] 中的关键词不足以生成此次任务，请先添加关键词。", "请注意", System.Windows.Forms.MessageBoxButtons.OK, Krypton.Toolkit.KryptonMessageBoxIcon.Stop);
                        return;
                    }

                    kcount_dic[site.kwgroup_id] += site.count;
                }

                //验证完成提交

                foreach (int siteid in siteids) {
                    var site = Db.Sites.getSite(siteid);

                    int count = site.count;
                    int kwgroup_id = site.kwgroup_id;

                    //读取关键次文本
                    List<string> kwslist=Db.Kws.getRandKws(kwgroup_id,count,siteid);

                    //不允许重复时，修改已使用的关键词
                    foreach (string s in kwslist) {
                        // Keywords are tagged with the site id only when the site disallows
                        // repeats.
                        if (site.allowkwrepeat<=0) {
                            Db.Kws.updatekw(kwgroup_id, s, siteid.ToString());
                        }
                    }

                    var result = Task.Add(site.count.ToString(), site.aimodel_id, string.Join("\n", kwslist), site.adminurl);
                    // A failed submission stops the remaining sites. Sites submitted earlier keep
                    // their jobs, and user info is not refreshed.
                    if (result == null) {
                        return;
                    }

                    // task_id and count come from the reply and are parsed as integers.
                    var task_id = int.Parse(result.task_id.ToString());
                    var task_count = int.Parse(result.count.ToString());

                    if (task_id > 0) {
                        //提交成功，入库
                        Db.Jobs.insert(site.id, task_id, task_count);
                        // The reply message is logged on a separate thread.
                        new System.Threading.Thread(new System.Threading.ThreadStart(()=> {
                            Nlogger.Default.Info(result.msg.ToString());
                        })).Start();
                    }

                }

                //强制更新下账户价格
                LoinUser.updateuserinfo();
            }
            catch (Exception e) {
                // The failure is logged to both loggers, each on its own thread.
                new System.Threading.Thread(new System.Threading.ThreadStart(() => {
                    Nlogger.Default.Error("提交任务失败" + e.Message);
                })).Start();
                new System.Threading.Thread(new System.Threading.ThreadStart(() => {
                    Nlogger.Job.Error("提交任务失败" + e.Message);
                })).Start();
            }
        }
    }
}
