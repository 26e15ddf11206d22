/*
 * Loads posting plug-ins by reading Post.dll into a byte array, loading it with Assembly.Load,
 * creating the plug-in type by reflection and calling one method by name. Because the assembly is
 * loaded from bytes, Post.dll is not held open after loading. getVer, getDlls and getcolumns load
 * a fresh copy on every call, while post reuses copies cached by file hash. getExtControl keeps
 * its loaded type and instance in static fields, so getExtConfig only works after getExtControl
 * has run. Most methods turn failures into "" or null; getcolumns lets exceptions reach the
 * caller.
 */
using App.Models;
using App.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace App.Tools
{
    /// <summary>
    /// Plug-ins live in post/&lt;name&gt;/Post.dll and must expose the type Ralvanor.Post.Ralvanor.
    /// Methods are found by name: ver, intro, extControl, getExtconfig, Post, GetColumns.
    /// </summary>
    public class DllHelper
    {
        /// <summary>
        /// These three fields are set together by getExtControl and read by getExtConfig. Each
        /// getExtControl call replaces them, so the config comes from the plug-in shown most
        /// recently.
        /// </summary>
        private static Assembly ass_ext;
        private static Type tp_ext;
        private static object obj_ext;
        /// <summary>
        /// The plug-in copies loaded by post, by the SHA-256 of the file: posting again reuses the
        /// copy, and only a changed file loads a new one.
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Assembly> ass_post = new System.Collections.Concurrent.ConcurrentDictionary<string, Assembly>();
        /// <summary>
        /// 获取插件版本号
        /// </summary>
        /// <param name="dllname"></param>
        /// <returns></returns>
        public static string getVer(string dllname)
        {
            // Returns the plug-in's ver() text, or "" when anything fails, such as a missing file,
            // type or method, or a result that is not a string.
            try
            {
                byte[] bt;//dll转二进制
                // FileMode.Open throws when the file does not exist, which ends in the catch
                // block.
                using (FileStream fs = new FileStream("post/" + dllname + "/Post.dll", FileMode.Open))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        byte[] bytes = new byte[4096];
                        int len;
                        while ((len = fs.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            ms.Write(bytes, 0, len);
                        }
                        bt = ms.ToArray();
                    }
                }
                // Each call loads another copy of the assembly. Assemblies loaded this way cannot
                // be unloaded on their own, so the copies stay in the process.
                Assembly ass = System.Reflection.Assembly.Load(bt);
                Type tp = ass.GetType("Ralvanor.Post.Ralvanor");
                object obj = Activator.CreateInstance(tp);
                MethodInfo method = tp.GetMethod("ver");
                string res = (string)method.Invoke(obj, new object[] { });
                return res;
            }
            catch {
                return "";
            }
        }

        /// <summary>
        /// 获取自定义extcontrol
        /// </summary>
        /// <param name="dllname"></param>
        /// <returns></returns>
        public static Control getExtControl(string argstr,string dllname)
        {
            // Passes argstr to the plug-in's extControl and returns the control it builds, or null
            // on any failure.
            try
            {
                byte[] bt;//dll转二进制
                using (FileStream fs = new FileStream("post/" + dllname + "/Post.dll", FileMode.Open))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        byte[] bytes = new byte[4096];
                        int len;
                        while ((len = fs.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            ms.Write(bytes, 0, len);
                        }
                        bt = ms.ToArray();
                    }
                }
                ass_ext =System.Reflection.Assembly.Load(bt);
                tp_ext = ass_ext.GetType("Ralvanor.Post.Ralvanor");
                obj_ext = Activator.CreateInstance(tp_ext);
                MethodInfo method = tp_ext.GetMethod("extControl");
                Control res =(Control) method.Invoke(obj_ext, new object[] { argstr });
              
                return res;
            }
            catch
            {
                return null;
            }
        }
        public static string getExtConfig(string dllname)
        {
            try
            {
                
                // Calls getExtconfig on the same instance that built the last extControl, so a
                // control and its config share state. Before any getExtControl call, tp_ext is
                // null and the result is "".
                MethodInfo method = tp_ext.GetMethod("getExtconfig");
                string res = (string)method.Invoke(obj_ext, new object[] { });
                return res;
            }
            catch {
                return "";
            }
        }
        /// <summary>
        /// 获取扩展dll
        /// </summary>
        /// <returns></returns>
        public static List<PostDll> getDlls()
        {
            // Lists each subfolder of post whose Post.dll loads and whose intro() succeeds; any
            // folder that fails is skipped silently. If post itself is missing, GetDirectories
            // throws to the caller.
            List<PostDll> dllslist = new List<PostDll>();
            System.IO.DirectoryInfo dllDir = new DirectoryInfo("post");
            var dllsdirs = dllDir.GetDirectories();
            foreach (var dir in dllsdirs)
            {
                try
                {
                    byte[] bt;//dll转二进制
                    using (FileStream fs = new FileStream(dir.FullName + "/Post.dll", FileMode.Open))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            byte[] bytes = new byte[4096];
                            int len;
                            while ((len = fs.Read(bytes, 0, bytes.Length)) > 0)
                            {
                                ms.Write(bytes, 0, len);
                            }
                            bt = ms.ToArray();
                        }
                    }
                    Assembly ass = System.Reflection.Assembly.Load(bt);
                    Type tp = ass.GetType("Ralvanor.Post.Ralvanor");
                    object obj = Activator.CreateInstance(tp);
                    MethodInfo method = tp.GetMethod("intro");
                    string res = (string)method.Invoke(obj, new object[] { });
                    var p = new PostDll()
                    {
                        name = dir.Name,
                        intro = res,
                        path = dir.FullName + "/Post.dll"
                    };
                    dllslist.Add(p);
                }
                catch
                {

                }
            }

            return dllslist;
        }
        /// <summary>
        /// Checks only that the file is present, not that it loads or exposes the expected type.
        /// </summary>
        public static bool exist(Site site)
        {
            return File.Exists("post/" + site.postdll + "/Post.dll");
        }
        public static string post(Site site, string datajson)
        {
            // Returns the plug-in's Post result. Exceptions are logged and returned as text
            // starting with 接口发布异常 instead of being thrown, and BackGround.postArticle treats that
            // text as a failed post.
            string res = "";
            try
            {
                byte[] bt;//dll转二进制
                using (FileStream fs = new FileStream("post/" + site.postdll + "/Post.dll", FileMode.Open))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        byte[] bytes = new byte[4096];
                        int len;
                        while ((len = fs.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            ms.Write(bytes, 0, len);
                        }
                        bt = ms.ToArray();
                    }
                }
                // The cache key is the Base64 form of the file's SHA-256 hash, so an edited
                // Post.dll is loaded fresh. A new instance of the plug-in type is still created
                // for every post.
                Assembly ass = ass_post.GetOrAdd(Convert.ToBase64String(System.Security.Cryptography.SHA256.Create().ComputeHash(bt)), key => System.Reflection.Assembly.Load(bt));
                Type tp = ass.GetType("Ralvanor.Post.Ralvanor");
                object obj = Activator.CreateInstance(tp);
                MethodInfo method = tp.GetMethod("Post");
                res = (string)method.Invoke(obj, new object[] { datajson });
            }
            catch (System.Exception e)
            {
                new Thread(new ThreadStart(() =>
                {
                    Nlogger.Default.Info("接口发布异常: " + e.Message);

                })).Start();
                {
                    new Thread(new ThreadStart(() =>
                    {
                        Nlogger.Post.Info("接口发布异常: " + e.Message);

                    })).Start();
                }
                res = "接口发布异常：" + e.Message;
            }
            return res;
        }

        public static List<object> getcolumns(Site site)
        {
            // Sends an empty Article together with the site, in the shape postArticle uses, and
            // casts GetColumns' result to List<object>. With no try/catch here, a missing file or
            // plug-in error reaches the caller.
            byte[] bt;//dll转二进制
            using (FileStream fs = new FileStream("post/" + site.postdll + "/Post.dll", FileMode.Open))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] bytes = new byte[4096];
                    int len;
                    while ((len = fs.Read(bytes, 0, bytes.Length)) > 0)
                    {
                        ms.Write(bytes, 0, len);
                    }
                    bt = ms.ToArray();
                }
            }
            var obj = new
            {
                Article = new Article(),
                Site = site
            };
            var postArticleJson = JsonConvert.SerializeObject(obj);
            Assembly ass = System.Reflection.Assembly.Load(bt);
            Type tp = ass.GetType("Ralvanor.Post.Ralvanor");
            object obj2 = Activator.CreateInstance(tp);
            MethodInfo method = tp.GetMethod("GetColumns");
            List<object> res = (List<object>)method.Invoke(obj2, new object[] { postArticleJson });

            return res;
        }
    }
}
