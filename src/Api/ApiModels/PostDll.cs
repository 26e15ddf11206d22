/*
 * Models a JSON reply with a code and a list of entries, each holding a name, version and download
 * address; status() on an entry gives a label from its local DLL.
 */
using App.Tools;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace App.Api.ApiModels
{
    public class PostDll
    {
        public PostDll() { }
        public class DataItem
        {
            public int id { get; set; }
            public string name { get; set; }
            public string intro { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public string downurl { get; set; }
            public string ver { get; set; }

            public string status()
            {
                // The path is relative to the working directory, so the name "x" checks
                // post/x/Post.dll there.
                string path = "post/" + name + "/Post.dll";
                if (!File.Exists(path))
                {
                    return "未下载";
                }
                // This is plain string equality, so "1.0" and "1.00" count as different and give
                // the update label.
                if (DllHelper.getVer(name) == ver)
                {
                    return "正常";
                }
                else
                {
                    return "有更新";
                }
            }

        }

        public class Root
        {
            public int code { get; set; }
            public List<DataItem> data { get; set; }
        }
    }
}
