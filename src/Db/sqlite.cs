/*
 * Wraps one SQLite connection to db.db, a path resolved against the current working directory,
 * opened once in the constructor. Reads hand back a live reader on that connection, while execute
 * and transactionInsert close it when they finish and nothing here reopens it, so an instance
 * serves its reads first and then at most one write call.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;

namespace App.Db
{
    class sqlite
    {
        private SQLiteConnection m_dbConnection;
        public sqlite()
        { 
            m_dbConnection = new SQLiteConnection("Data Source=" + "db.db" + @";Version=3;UTF8Encoding=True");
            m_dbConnection.Open(); 
        }

        /// <summary>
        /// The reader stays bound to the open connection, so it must be fully consumed before
        /// execute, transactionInsert or close runs on this instance.
        /// </summary>
        public SQLiteDataReader query(string sqlstr)
        {
            SQLiteCommand cmdSel = new SQLiteCommand(sqlstr, m_dbConnection);
            SQLiteDataReader dataReader = cmdSel.ExecuteReader();
            return dataReader;
        }

        public int insert(string sqlstr)
        {
            return execute(sqlstr);
        }

        public int execute(string sqlstr)
        {
            SQLiteCommand cmd = new SQLiteCommand(sqlstr, m_dbConnection);
            try
            {
                int result = cmd.ExecuteNonQuery();
                return result;
            }
            finally
            {
                cmd.Dispose();
                close();
            }
        }

        /// <summary>
        /// Runs every statement in one transaction and returns the summed affected-row count, so
        /// three single-row inserts give 3; any failure shows its message, rolls back all
        /// statements and returns -1.
        /// </summary>
        public int transactionInsert(List<string> sqllist)
        {
            System.Data.Common.DbCommand cmd = m_dbConnection.CreateCommand();
            System.Data.Common.DbTransaction tran = m_dbConnection.BeginTransaction();
            int total = 0;
            try
            {
                // 循环插入数据
                foreach (string strsql in sqllist)
                {
                    cmd.CommandText = strsql;
                    int result = cmd.ExecuteNonQuery();
                    total += result;
                }
                tran.Commit();
                return total;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                tran.Rollback();
                return -1;
            }
            finally
            {
                m_dbConnection.Close();
            }
        }

        public void close()
        {
            m_dbConnection.Close();
            
        }

    }
}
