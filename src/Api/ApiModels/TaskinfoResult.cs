/*
 * Gives the shape of a JSON reply about one task: Root carries a code, a message and a single Data
 * object of counts, flags, identifiers and text fields.
 */
namespace App.Api.ApiModels
{
    class TaskinfoResult
    {
        public TaskinfoResult() { }

        public class Data
        {
            /// <summary>
            /// Int fields stay 0 when their key is absent, but with Newtonsoft a JSON null for any
            /// of them throws, since int cannot hold null.
            /// </summary>
            public int id { get; set; }
            public int user_id { get; set; }
            public int ai_type { get; set; }
            public int status { get; set; }
            public int num { get; set; }
            public int finish_num { get; set; }
            /// <summary>
            /// Times are kept as the raw text the server sends and are not parsed.
            /// </summary>
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public int group_id { get; set; }
            public string finished_at { get; set; }
            public string response_content { get; set; }
            public int auto_pack { get; set; }
            public string zip_path { get; set; }
            public string callback_url { get; set; }
            public int job_id { get; set; }
            public int keyword_group_id { get; set; }
            public string extra { get; set; }
            public int need_pic { get; set; }
        }

        public class Root
        {
            public int code { get; set; }
            public string msg { get; set; }
            public Data data { get; set; }
        }


    }
}
