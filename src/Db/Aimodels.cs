/*
 * Reads and clears rows of the aimodels table through the sqlite helper, mapping each row onto an
 * Aimodel. Both readers close their reader and connection on success. On any exception they log
 * the message on a new background thread and return an empty list or a default-constructed Aimodel
 * instead of throwing, so callers cannot tell a failure from a table with no matching rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using App.Db;
using App.Tools;
using App.Models;


namespace App.Db
{
    public class Aimodels
    {
        /// <summary>
        /// 清除所有AI模型
        /// </summary>
      public static  void Clear()
      {
          // Deletes every row, then resets the table's sqlite_sequence counter to 0 so the next
          // inserted model starts numbering from 1 again. A fresh sqlite object is created for the
          // second statement.
          var sqlite = new sqlite();
          sqlite.execute("DELETE FROM aimodels;");
          sqlite = new sqlite();
          sqlite.execute("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'aimodels';");
      }

      /// <summary>
      /// 获取可用的AI模型列表
      /// </summary>
       public static List<Models.Aimodel> GetModels()
        {
            try
            {
                var list = new List<Models.Aimodel>();
                var sqlite = new sqlite();
                // Only rows with state=1 are listed, and type_id is not read here, unlike in
                // GetModel, so list entries do not carry it.
                var reader = sqlite.query("SELECT * from aimodels where state=1");
                while (reader.Read())
                {
                    list.Add(new Models.Aimodel
                    {
                        id = int.Parse(reader["id"].ToString()),
                        name = reader["name"].ToString(),

                        points = int.Parse(reader["points"].ToString()),
                        samples = reader["samples"].ToString()

                    });
                }
                reader.Close();
                sqlite.close();
                return list;
            }
            catch (Exception ex)
            {
                // Logging runs on its own thread so the caller gets its fallback value at once;
                // the lambda captures ex for that thread.
                new System.Threading.Thread(() => { Nlogger.Default.Error("获取AI类型出错:" + ex.Message); }).Start();
                return new List<Models.Aimodel>();
            }
        }

       public static Aimodel GetModel(int id)
       {
           try
           {
               var aimodel = new Aimodel();
               var sqlite = new sqlite();
               // The loop keeps the last row it reads; with no match the empty Aimodel created
               // above is returned unchanged.
               var reader = sqlite.query("SELECT * from aimodels where id=" + id.ToString());
               while (reader.Read())
               {
                   aimodel = new Aimodel
                   {
                       id = int.Parse(reader["id"].ToString()),
                       name = reader["name"].ToString(),
                       type_id = int.Parse(reader["type_id"].ToString()),
                       points = int.Parse(reader["points"].ToString()),
                       samples = reader["samples"].ToString()
                       
                   };
               }
               reader.Close();
               sqlite.close();
               return aimodel;
           }
           catch (Exception ex)
           {
               new System.Threading.Thread(() => { Nlogger.Default.Error("获取AI类型出错:" + ex.Message); }).Start();
               return new Aimodel();
           }
       }

    }

}
