/*
 * Gives the shape of a JSON reply carrying a code, a message and a list of article records as
 * DataItem.
 */
using System.Collections.Generic;

namespace App.Api.ApiModels
{
    class ArticleResult
    {
        public ArticleResult() { }
        public class DataItem
        {
            public int id { get; set; }
            public string name { get; set; }
            public string icon { get; set; }
            /// <summary>
            /// Holds a JSON array of strings and stays null when the key is missing, so check it
            /// before iterating.
            /// </summary>
            public List<string> screenshots { get; set; }
            public string keyword { get; set; }
            public string okeyword { get; set; }
            public string description { get; set; }
            public string content { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public int user_id { get; set; }
            public int task_id { get; set; }
            public string bucket { get; set; }
        }

        public class Root
        {
            public int code { get; set; }
            public string msg { get; set; }
            /// <summary>
            /// This is null, not an empty list, when the reply has no data key.
            /// </summary>
            public List<DataItem> data { get; set; }
        }
    }
}
