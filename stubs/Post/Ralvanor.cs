// Stand-in for the publishing plug-in: posts articles to the target website stand-in
// (stubs/Server, under /site/) with HTTP form posts. Not a real plug-in.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Ralvanor.Post
{
    public class Ralvanor
    {
        private const int DefaultTimeout = 10;
        private static readonly Random random = new Random();
        private TextBox txtTimeout;

        public string ver()
        {
            return "1.0.0";
        }

        public string intro()
        {
            return "测试网站发布模块：通过 HTTP 表单提交把文章发布到测试网站的栏目";
        }

        /// <summary>
        /// The settings text is "timeout=N" (seconds for each HTTP request). An empty text gives the
        /// default.
        /// </summary>
        public Control extControl(string ext)
        {
            Panel panel = new Panel();
            panel.Size = new Size(300, 30);
            Label label = new Label();
            label.Text = "请求超时(秒)：";
            label.Location = new Point(0, 6);
            label.AutoSize = true;
            txtTimeout = new TextBox();
            txtTimeout.Location = new Point(100, 3);
            txtTimeout.Width = 80;
            txtTimeout.Text = GetTimeout(ext).ToString();
            panel.Controls.Add(label);
            panel.Controls.Add(txtTimeout);
            return panel;
        }

        public string getExtconfig()
        {
            int seconds = DefaultTimeout;
            if (txtTimeout != null)
            {
                int value;
                if (int.TryParse(txtTimeout.Text.Trim(), out value) && value > 0)
                {
                    seconds = value;
                }
            }
            return "timeout=" + seconds;
        }

        /// <summary>
        /// Sends the article to one of the site's columns, picked at random, and returns the site's
        /// answer, which contains 成功 only when the site stored it.
        /// </summary>
        public string Post(string json)
        {
            JObject root = JObject.Parse(json);
            JObject article = (JObject)root["Article"];
            JObject site = (JObject)root["Site"];

            string column = "";
            string[] ids = ((string)site["columnids"] ?? "").Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            if (ids.Length > 0)
            {
                lock (random)
                {
                    column = ids[random.Next(ids.Length)].Trim();
                }
            }

            Dictionary<string, string> form = new Dictionary<string, string>();
            form["user"] = (string)site["adminuser"] ?? "";
            form["pw"] = (string)site["adminpw"] ?? "";
            form["column"] = column;
            form["title"] = (string)article["name"] ?? "";
            form["content"] = (string)article["content"] ?? "";
            form["keyword"] = (string)article["keyword"] ?? "";
            form["description"] = (string)article["description"] ?? "";
            return Send(site, "post", form);
        }

        /// <summary>
        /// Reads the site's columns. A refusal from the site is thrown with the site's text.
        /// </summary>
        public List<object> GetColumns(string json)
        {
            JObject root = JObject.Parse(json);
            JObject site = (JObject)root["Site"];

            Dictionary<string, string> form = new Dictionary<string, string>();
            form["user"] = (string)site["adminuser"] ?? "";
            form["pw"] = (string)site["adminpw"] ?? "";
            string text = Send(site, "columns", form);
            if (!text.TrimStart().StartsWith("["))
            {
                throw new Exception(text);
            }

            List<object> list = new List<object>();
            foreach (JToken item in JArray.Parse(text))
            {
                list.Add(new { id = (string)item["id"], name = (string)item["name"] });
            }
            return list;
        }

        private static int GetTimeout(string ext)
        {
            foreach (string line in (ext ?? "").Split(new char[] { '\r', '\n', ';', '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = line.Split(new char[] { '=' }, 2);
                int value;
                if (pair.Length == 2 && pair[0].Trim() == "timeout" && int.TryParse(pair[1].Trim(), out value) && value > 0)
                {
                    return value;
                }
            }
            return DefaultTimeout;
        }

        private static string Send(JObject site, string path, Dictionary<string, string> form)
        {
            string url = ((string)site["adminurl"] ?? "").Trim().TrimEnd('/') + "/" + path;
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in form)
            {
                if (body.Length > 0)
                {
                    body.Append('&');
                }
                body.Append(WebUtility.UrlEncode(pair.Key)).Append('=').Append(WebUtility.UrlEncode(pair.Value));
            }
            byte[] data = Encoding.UTF8.GetBytes(body.ToString());

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
            request.Timeout = GetTimeout((string)site["ext"]) * 1000;
            request.ReadWriteTimeout = request.Timeout;
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
