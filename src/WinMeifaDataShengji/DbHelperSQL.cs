/*
 * Runs SQL over OLE DB against the database named by the shared static connectionString, which
 * must be set before any call. GetSingle opens a fresh connection for each call and returns a
 * scalar, turning DBNull into null. ExecuteOleDbTran runs a list of statements in order on one
 * connection under one transaction, so either all of them apply or none do.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace WinMeifaDataShengji
{
    public class DbHelperSQL
    {
        //数据库连接字符串，使用前设置
        public static string connectionString;

        /// <summary>
        /// 执行查询，返回第一行第一列；没有结果时返回 null，语句出错时抛出异常
        /// </summary>
        public static object GetSingle(string SQLString)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                OleDbCommand cmd = new OleDbCommand(SQLString, connection);
                object obj = cmd.ExecuteScalar();
                if (obj == null || obj == DBNull.Value)
                {
                    return null;
                }
                return obj;
            }
        }

        /// <summary>
        /// 在一个事务中执行多条语句，全部成功返回执行的条数，有一条失败就回滚并返回 0
        /// </summary>
        public static int ExecuteOleDbTran(List<string> SQLStringList)
        {
            // A result of 0 means either a rollback or an empty list, which commits nothing;
            // callers cannot tell these apart.
            int count = 0;
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                OleDbTransaction tx = connection.BeginTransaction();
                try
                {
                    foreach (string strsql in SQLStringList)
                    {
                        OleDbCommand cmd = new OleDbCommand(strsql, connection, tx);
                        cmd.ExecuteNonQuery();
                        count++;
                    }
                    tx.Commit();
                    return count;
                }
                catch
                {
                    tx.Rollback();
                    return 0;
                }
            }
        }
    }
}
