/*
 * Loads article rows from the articles table and maps every column onto Models.Article, optionally
 * filtered by status and by job. Filters arrive as strings, and an empty string means no filter.
 * Non-empty values go through int.Parse before they reach the SQL, so a non-numeric value throws,
 * is logged on a background thread and yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data.SQLite;
using App.Db;
using App.Tools;
using App.Models;

namespace App.Db
{
    class Article
    {

        /// <summary>
        /// 按状态和任务获取文章列表
        /// </summary>
        public static   List<Models.Article> getArticle(string status,string job_id)
        {
            try
            {
                var list = new List<Models.Article>();
                var sqlite = new sqlite();


                string queryStr = "SELECT articles.* FROM articles ";
                string where = "";
                // Example: status "1" and job_id "7" build "articles.status=1 and
                // articles.job_id=7"; with both empty no WHERE clause is added and every article
                // is returned.
                if (status != "")
                {
                    where += "articles.status=" + int.Parse(status);
                }
                if (job_id != "")
                {
                    where += (where != "" ? " and " : "") + "articles.job_id=" + int.Parse(job_id);
                }

                if (where != "")
                {
                    queryStr = queryStr + " where " + where ;
                }
               // Columns are parsed as they are read. A NULL or non-numeric value in an int column
               // makes int.Parse throw, which drops the whole list and falls through to the catch.
               var reader = sqlite.query(queryStr);
                 while (reader.Read())
                 {
                     list.Add(new Models.Article
                     {
                         id = int.Parse(reader["id"].ToString()),
                         name = reader["name"].ToString(),
                         aid = int.Parse(reader["aid"].ToString()),
                         atime = reader["atime"].ToString(),
                         icon = reader["icon"].ToString(),
                         screenshots= reader["screenshots"].ToString(),
                         keyword = reader["keyword"].ToString(),
                         description = reader["description"].ToString(),
                         content = reader["content"].ToString(),
                         time = int.Parse(reader["time"].ToString()),
                         status = int.Parse(reader["status"].ToString()),
                         job_id = int.Parse(reader["job_id"].ToString()),
                         postresultstr = reader["postresultstr"].ToString(),
                         okeyword = reader["okeyword"].ToString(),
                         site_id = int.Parse(reader["site_id"].ToString())
                     });
                 }
                 reader.Close();
                 sqlite.close();
                 return list;
            }
            catch (Exception ex)
            {
                new System.Threading.Thread(() => { Nlogger.Default.Error("获取文章出错:" + ex.Message); }).Start();
                 return new List<Models.Article>();
            }
        }

    }
}
