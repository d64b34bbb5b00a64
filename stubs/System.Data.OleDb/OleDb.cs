// 替身：代替 Windows 上的 Jet 引擎（Microsoft.Jet.OLEDB.4.0）和 System.Data.OleDb，
// 只有 DbHelperSQL 调用的成员；Data Source 指的文件用 Microsoft.Data.Sqlite 作为 SQLite 数据库保存。
using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// The real OleDbConnection passes the whole connection string to the named provider; this stub
    /// reads only Data Source, ignores Provider and any password, and opens that file as SQLite in
    /// ReadWrite mode without pooling.
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
            jet.ConnectionString = connectionString;
            //Jet 的密码在 SQLite 里没有对应，不用；文件不存在时打开出错，和 Jet 一样
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = jet["Data Source"].ToString();
            builder.Mode = SqliteOpenMode.ReadWrite;
            builder.Pooling = false;
            sqlite = new SqliteConnection(builder.ConnectionString);
        }

        public void Open()
        {
            sqlite.Open();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(sqlite.BeginTransaction());
        }

        public void Dispose()
        {
            sqlite.Dispose();
        }
    }

    public class OleDbTransaction
    {
        internal SqliteTransaction sqlite;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            sqlite = transaction;
        }

        public void Commit()
        {
            sqlite.Commit();
        }

        public void Rollback()
        {
            sqlite.Rollback();
        }
    }

    public class OleDbCommand
    {
        private SqliteCommand sqlite;

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction = null)
        {
            sqlite = connection.sqlite.CreateCommand();
            // The real OleDbCommand sends cmdText to the provider unchanged; this stub rewrites it
            // first, so an alter table … alter column statement only reads that column with limit
            // 0 and changes no type.
            sqlite.CommandText = ZhuanHuan(cmdText);
            if (transaction != null)
            {
                sqlite.Transaction = transaction.sqlite;
            }
        }

        public object ExecuteScalar()
        {
            return sqlite.ExecuteScalar();
        }

        public int ExecuteNonQuery()
        {
            return sqlite.ExecuteNonQuery();
        }

        //Jet 的语句换成 SQLite 能执行的
        private static string ZhuanHuan(string sql)
        {
            //自动编号
            sql = sql.Replace("Counter primary key", "integer primary key", StringComparison.OrdinalIgnoreCase);
            //SQLite 没有修改字段类型，字段可存任何类型，只检查表和字段存在
            return Regex.Replace(sql, @"^\s*alter\s+table\s+(\S+)\s+alter\s+column\s+(\S+).*$", "select $2 from $1 limit 0", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
