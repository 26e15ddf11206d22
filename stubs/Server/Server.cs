// Stand-in for the cloud article service (under /client/) and the target website (under /site/),
// for running and testing the program on this machine; not the real service. State is kept in
// memory only.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Stubs
{
    public class Server
    {
        private class TaskItem
        {
            public int id;
            public int ai_type;
            public int num;
            public int finish_num;
            public int need_pic;
            public string site;
            public List<string> keywords;
            public string created_at;
            public string updated_at;
            public string finished_at = "";
            public List<JObject> articles = new List<JObject>();
        }

        private class SiteArticle
        {
            public int id;
            public string column;
            public string title;
            public string content;
            public string keyword;
            public string description;
            public string time;
        }

        /// <summary>
        /// The target website's own columns: id and name.
        /// </summary>
        private static readonly string[][] columns =
        {
            new string[] { "1", "新闻" },
            new string[] { "2", "教程" },
            new string[] { "3", "评测" }
        };

        private static readonly string[] titles =
        {
            "{0}是什么？一文读懂{0}",
            "{0}怎么选：实用指南",
            "关于{0}的常见问题解答",
            "{0}入门：从零开始了解"
        };

        private readonly string user;
        private readonly string pw;
        private int points;
        private readonly string ver;
        private readonly string siteUser;
        private readonly string sitePw;
        private readonly JArray models;
        private readonly string startTime;
        private readonly HttpListener listener = new HttpListener();
        private readonly object locker = new object();
        private readonly Dictionary<int, TaskItem> tasks = new Dictionary<int, TaskItem>();
        private readonly List<SiteArticle> siteArticles = new List<SiteArticle>();
        private int nextTaskId = 0;
        private int nextArticleId = 0;

        public int Port { get; private set; }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port + "/client/"; }
        }

        public Server(int port, string user, string pw, int points, string ver, string siteUser, string sitePw)
        {
            Port = port;
            this.user = user;
            this.pw = pw;
            this.points = points;
            this.ver = ver;
            this.siteUser = siteUser;
            this.sitePw = sitePw;
            string dir = Path.GetDirectoryName(typeof(Server).Assembly.Location);
            models = JArray.Parse(File.ReadAllText(Path.Combine(dir, "aimodels.json"), Encoding.UTF8));
            startTime = Now();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                string raw = context.Request.RawUrl;
                int q = raw.IndexOf('?');
                string path = q < 0 ? raw : raw.Substring(0, q);
                Dictionary<string, string> query = ParseForm(q < 0 ? "" : raw.Substring(q + 1));
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                Dictionary<string, string> form = ParseForm(body);

                if (path == "/download/Post.dll")
                {
                    byte[] file = File.ReadAllBytes(typeof(global::Ralvanor.Post.Ralvanor).Assembly.Location);
                    Reply(context, 200, "application/octet-stream", file);
                }
                else if (path.StartsWith("/client/"))
                {
                    string address = context.Request.RemoteEndPoint.Address.ToString();
                    string text = Client(path.Substring("/client/".Length), query, form, address);
                    string type = text.StartsWith("{") || text.StartsWith("[") ? "application/json" : "text/plain";
                    Reply(context, 200, type + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
                }
                else if (path == "/site" || path.StartsWith("/site/"))
                {
                    string text = Site(path.Substring("/site".Length).Trim('/'), form);
                    Reply(context, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));
                }
                else
                {
                    Reply(context, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("not found"));
                }
            }
            catch (Exception e)
            {
                try
                {
                    Reply(context, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(e.Message));
                }
                catch (Exception)
                {
                }
            }
        }

        private string Client(string name, Dictionary<string, string> query, Dictionary<string, string> form, string address)
        {
            bool ok = Get(query, "user") == user && Get(query, "pw") == pw;
            if (name == "hello")
            {
                return ok ? Hello(address) : "用户名或密码错误";
            }
            if (!ok)
            {
                return Refuse(1, "用户名或密码错误");
            }
            switch (name)
            {
                case "aimodel/list":
                    return models.ToString(Formatting.None);
                case "update/ver":
                    return JsonConvert.SerializeObject(new { code = 0, ver = ver });
                case "postdll/list":
                    return PostdllList();
                case "task/add2":
                    return TaskAdd(form);
                case "task/info":
                    return TaskInfo(form);
                case "task/getarticle":
                    return TaskGetArticle(form);
                default:
                    return Refuse(1, "接口不存在");
            }
        }

        private string Hello(string address)
        {
            return JsonConvert.SerializeObject(new
            {
                id = 1,
                username = user,
                nickname = user,
                created_at = startTime,
                updated_at = startTime,
                points = points,
                level = 1,
                state = 1,
                login_ip = address,
                show_kp = 0,
                callback_url = "",
                show_cq = 0,
                login_time = Now(),
                is_agent = 0,
                agent_code = "",
                agent_id = 0,
                agent_type = 0,
                agent_commission = "0.00",
                total_commission = "0.00",
                access_id = "",
                access_key = "",
                group_id = 0,
                mobile = "",
                qq = ""
            });
        }

        private string PostdllList()
        {
            global::Ralvanor.Post.Ralvanor plugin = new global::Ralvanor.Post.Ralvanor();
            string file = typeof(global::Ralvanor.Post.Ralvanor).Assembly.Location;
            string time = File.GetLastWriteTime(file).ToString("yyyy-MM-dd HH:mm:ss");
            var item = new
            {
                id = 1,
                name = "demo",
                intro = plugin.intro(),
                created_at = time,
                updated_at = time,
                downurl = "http://127.0.0.1:" + Port + "/download/Post.dll",
                ver = plugin.ver()
            };
            return JsonConvert.SerializeObject(new { code = 0, data = new[] { item } });
        }

        private string TaskAdd(Dictionary<string, string> form)
        {
            List<string> keywords = Get(form, "keywords").Split('\n').Select(k => k.Trim()).Where(k => k != "").ToList();
            int num;
            int aiType;
            if (keywords.Count == 0)
            {
                return Refuse(2, "关键词不能为空");
            }
            if (!int.TryParse(Get(form, "num"), out num) || num <= 0)
            {
                return Refuse(3, "文章数量错误");
            }
            if (!int.TryParse(Get(form, "ai_type"), out aiType) || ModelName(aiType) == null)
            {
                return Refuse(4, "生成类型不存在");
            }
            int needPic;
            int.TryParse(Get(form, "need_pic"), out needPic);

            int cost = num * (int)Model(aiType)["points"];

            lock (locker)
            {
                if (points < cost)
                {
                    return Refuse(5, "积分不足");
                }
                points -= cost;
                nextTaskId++;
                TaskItem task = new TaskItem();
                task.id = nextTaskId;
                task.ai_type = aiType;
                task.num = num;
                task.need_pic = needPic;
                task.site = Get(form, "site");
                task.keywords = keywords;
                task.created_at = Now();
                task.updated_at = task.created_at;
                tasks[task.id] = task;
                return JsonConvert.SerializeObject(new
                {
                    code = 0,
                    task_id = task.id,
                    count = num,
                    msg = "任务提交成功 任务ID:" + task.id + " 文章数:" + num + " 关键词数:" + keywords.Count
                });
            }
        }

        /// <summary>
        /// Each call finishes one more article, until all num are done.
        /// </summary>
        private string TaskInfo(Dictionary<string, string> form)
        {
            lock (locker)
            {
                TaskItem task = FindTask(form);
                if (task == null)
                {
                    return Refuse(1, "任务不存在");
                }
                if (task.finish_num < task.num)
                {
                    task.articles.Add(MakeArticle(task, task.finish_num));
                    task.finish_num++;
                    task.updated_at = Now();
                    if (task.finish_num == task.num)
                    {
                        task.finished_at = task.updated_at;
                    }
                }
                var data = new
                {
                    id = task.id,
                    user_id = 1,
                    ai_type = task.ai_type,
                    status = task.finish_num == task.num ? 1 : 0,
                    num = task.num,
                    finish_num = task.finish_num,
                    created_at = task.created_at,
                    updated_at = task.updated_at,
                    group_id = 0,
                    finished_at = task.finished_at,
                    response_content = "",
                    auto_pack = 0,
                    zip_path = "",
                    callback_url = "",
                    job_id = 0,
                    keyword_group_id = 0,
                    extra = task.site,
                    need_pic = task.need_pic
                };
                return JsonConvert.SerializeObject(new { code = 0, msg = "", data = data });
            }
        }

        private string TaskGetArticle(Dictionary<string, string> form)
        {
            lock (locker)
            {
                TaskItem task = FindTask(form);
                if (task == null)
                {
                    return Refuse(1, "任务不存在");
                }
                int skip;
                int.TryParse(Get(form, "skip"), out skip);
                JArray data = new JArray(task.articles.Skip(Math.Max(0, skip)));
                return new JObject(new JProperty("code", 0), new JProperty("msg", ""), new JProperty("data", data)).ToString(Formatting.None);
            }
        }

        /// <summary>
        /// Article index uses keyword index (wrapping around); each round over the keywords uses
        /// the next title template, so titles in one task stay distinct.
        /// </summary>
        private JObject MakeArticle(TaskItem task, int index)
        {
            string keyword = task.keywords[index % task.keywords.Count];
            int round = index / task.keywords.Count;
            string title = string.Format(titles[round % titles.Length], keyword);
            if (round >= titles.Length)
            {
                title += " 第" + (round + 1) + "篇";
            }
            string model = ModelName(task.ai_type);
            string now = Now();
            string content =
                "<p>" + keyword + "是很多人关心的话题。本文由" + model + "生成，带你快速了解" + keyword + "。</p>\r\n" +
                "<h3>" + keyword + "的要点</h3>\r\n" +
                "<p>了解" + keyword + "，先要弄清它的用途和适用场景，再根据自己的需要做出选择。</p>\r\n" +
                "<h3>总结</h3>\r\n" +
                "<p>希望这篇关于" + keyword + "的文章对你有帮助。</p>";
            nextArticleId++;
            JObject article = new JObject();
            article["id"] = nextArticleId;
            article["name"] = title;
            article["icon"] = "";
            article["screenshots"] = new JArray();
            article["keyword"] = keyword;
            article["okeyword"] = keyword;
            article["description"] = "本文围绕“" + keyword + "”展开，介绍" + keyword + "的要点。";
            article["content"] = content;
            article["created_at"] = now;
            article["updated_at"] = now;
            article["user_id"] = 1;
            article["task_id"] = task.id;
            article["bucket"] = "";
            return article;
        }

        private string Site(string name, Dictionary<string, string> form)
        {
            bool ok = Get(form, "user") == siteUser && Get(form, "pw") == sitePw;
            if (name == "columns")
            {
                if (!ok)
                {
                    return "用户名或密码错误";
                }
                return JsonConvert.SerializeObject(columns.Select(c => new { id = c[0], name = c[1] }));
            }
            if (name == "post")
            {
                if (!ok)
                {
                    return "发布失败:用户名或密码错误";
                }
                string column = Get(form, "column");
                if (!columns.Any(c => c[0] == column))
                {
                    return "发布失败:栏目不存在";
                }
                if (Get(form, "title").Trim() == "")
                {
                    return "发布失败:标题不能为空";
                }
                lock (locker)
                {
                    SiteArticle article = new SiteArticle();
                    article.id = siteArticles.Count + 1;
                    article.column = column;
                    article.title = Get(form, "title");
                    article.content = Get(form, "content");
                    article.keyword = Get(form, "keyword");
                    article.description = Get(form, "description");
                    article.time = Now();
                    siteArticles.Add(article);
                    return "发布成功 文章ID:" + article.id;
                }
            }
            if (name == "")
            {
                lock (locker)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("测试网站 已发布文章 " + siteArticles.Count + " 篇\n");
                    foreach (SiteArticle a in siteArticles)
                    {
                        string columnName = columns.First(c => c[0] == a.column)[1];
                        sb.Append(a.id + "\t" + a.time + "\t" + columnName + "(" + a.column + ")\t" + a.title + "\n");
                    }
                    return sb.ToString();
                }
            }
            return "页面不存在";
        }

        private TaskItem FindTask(Dictionary<string, string> form)
        {
            int id;
            TaskItem task;
            if (int.TryParse(Get(form, "task_id"), out id) && tasks.TryGetValue(id, out task))
            {
                return task;
            }
            return null;
        }

        private JToken Model(int typeId)
        {
            return models.FirstOrDefault(m => (int)m["type_id"] == typeId);
        }

        private string ModelName(int typeId)
        {
            JToken model = Model(typeId);
            return model == null ? null : (string)model["name"];
        }

        private static string Refuse(int code, string msg)
        {
            return JsonConvert.SerializeObject(new { code = code, msg = msg });
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static string Get(Dictionary<string, string> values, string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        /// <summary>
        /// Parses a=1&b=2 (a query string or a form-encoded body) with UTF-8 decoding.
        /// </summary>
        private static Dictionary<string, string> ParseForm(string text)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string part in text.Split('&'))
            {
                if (part == "")
                {
                    continue;
                }
                int eq = part.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? part : part.Substring(0, eq));
                values[key] = eq < 0 ? "" : WebUtility.UrlDecode(part.Substring(eq + 1));
            }
            return values;
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] data)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.OutputStream.Close();
        }
    }
}
