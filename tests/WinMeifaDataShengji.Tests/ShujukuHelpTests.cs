/*
 * Runs the ShujukuHelp upgrade steps against a SQLite file named MrmfDB.mdb in the test base
 * directory and checks the results through DbHelperSQL.GetSingle. Each test first rebuilds the
 * file with JiuShujuku, then calls UpdateData35, 45, 56 and 67 in that order up to the step under
 * test. Most checks select a new column or table and pass as long as the query does not throw, or
 * read the seeded XS0001 row through a view. Other tests cover a missing database, a JibenData
 * that adds nothing on a second call, Program.Main's output, a rerun that leaves the schema
 * unchanged, and rollback when a step fails.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using WinMeifaDataShengji;
using Xunit;

namespace WinMeifaDataShengji.Tests
{
    //所有测试共用一个数据库文件和 DbHelperSQL 的连接字符串，放在一个类里依次执行
    public class ShujukuHelpTests
    {
        private static readonly string dirPath = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string datapath = Path.Combine(dirPath, "MrmfDB.mdb");
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own ShujukuHelp;
        /// message only receives the out text.
        /// </summary>
        private readonly ShujukuHelp help = new ShujukuHelp();
        private string message;

        //用 stubs/MrmfDB-old.sql 建一个旧版本的数据库，sqlstr 再在上面执行
        private void JiuShujuku(string sqlstr = "")
        {
            // Deleting first makes the script run on an empty file; File.Delete does not throw
            // when the file is absent.
            File.Delete(datapath);
            // Without Pooling=False a pooled connection could keep the file open and block the
            // next delete.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + datapath + ";Pooling=False"))
            {
                conn.Open();
                SqliteCommand cmd = conn.CreateCommand();
                // sqlstr is appended to the script and runs in the same batch, so it acts on the
                // freshly built old schema.
                cmd.CommandText = File.ReadAllText(Path.Combine(dirPath, "MrmfDB-old.sql")) + sqlstr;
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ShujukuBuCunzai()
        {
            File.Delete(datapath);
            Assert.False(help.UpdateData35(out message));
            Assert.Equal("数据库不存在！", message);
        }

        [Fact]
        public void UpdateData35()
        {
            JiuShujuku();
            Assert.True(help.UpdateData35(out message));
            // The result is unused; the call throws and fails the test if the column is missing.
            DbHelperSQL.GetSingle("select MeiRongRebate from DiscountCard");
            DbHelperSQL.GetSingle("select ID from PackageCard");
            Assert.Equal("XS0001", DbHelperSQL.GetSingle("select SaleNum from V_VipExpenseInfo where YinLianMoney is null"));
        }

        [Fact]
        public void UpdateData45()
        {
            JiuShujuku();
            // Earlier steps run only to reach the starting schema; their results are not asserted.
            help.UpdateData35(out message);
            Assert.True(help.UpdateData45(out message));
            DbHelperSQL.GetSingle("select Koubeibi from VipInfo");
            DbHelperSQL.GetSingle("select ID from GuadanDetail");
            Assert.Equal("XS0001", DbHelperSQL.GetSingle("select SaleNum from V_VipExpenseInfo where NsgNum is null"));
        }

        [Fact]
        public void UpdateData56()
        {
            // The row inserted before upgrading must still be readable after UpdateData56.
            JiuShujuku("insert into SendList (AccepterPhone) values ('13800000000');");
            help.UpdateData35(out message);
            help.UpdateData45(out message);
            Assert.True(help.UpdateData56(out message));
            DbHelperSQL.GetSingle("select Tuijianmanyi from VipInfo");
            DbHelperSQL.GetSingle("select ID from DianBill");
            DbHelperSQL.GetSingle("select State from V_Goods_Stock");
            Assert.Equal("13800000000", DbHelperSQL.GetSingle("select AccepterPhone from SendList"));
        }

        [Fact]
        public void UpdateData67()
        {
            JiuShujuku();
            help.UpdateData35(out message);
            help.UpdateData45(out message);
            help.UpdateData56(out message);
            Assert.True(help.UpdateData67(out message));
            DbHelperSQL.GetSingle("select Danjuremark from GuadanDetail");
            DbHelperSQL.GetSingle("select ID from FukuaiWay");
            Assert.Equal("XS0001", DbHelperSQL.GetSingle("select SaleNum from V_SaleMain_detail where Danjuremark is null"));
        }

        [Fact]
        public void JibenDataZhiJiaYiCi()
        {
            JiuShujuku();
            help.UpdateData35(out message);
            Assert.True(help.JibenData());
            Assert.True(help.JibenData());
            // Two calls must leave one row; SQLite returns count(*) as a long, hence 1L.
            Assert.Equal(1L, DbHelperSQL.GetSingle("select count(*) from OldYouXiang where YouXName = 'notify@mail.example'"));
            Assert.Equal("会员管理/商品管理/销售管理/返利设置/口碑兑换", DbHelperSQL.GetSingle("select EmpLimits from EmpInfo where EmpCode = '001'"));
        }

        [Fact]
        public void QiDong()
        {
            JiuShujuku();
            StringWriter writer = new StringWriter();
            // Console output is captured so the exact lines Main prints can be compared.
            Console.SetOut(writer);
            Assert.Equal(0, Program.Main());
            // Carriage returns are removed so the comparison also holds where lines end in \r\n.
            Assert.Equal("UpdateData35 升级成功！\nUpdateData45 升级成功！\nUpdateData56 升级成功！\nUpdateData67 升级成功！\nJibenData 升级成功！\n", writer.ToString().Replace("\r", ""));
            Assert.Equal(1L, DbHelperSQL.GetSingle("select count(*) from OldYouXiang"));
        }

        [Fact]
        public void MeiYouYaoJiaDe()
        {
            JiuShujuku();
            Program.Main();
            // group_concat of every sql text in sqlite_master snapshots the schema after a full
            // upgrade.
            object jiegou = DbHelperSQL.GetSingle("select group_concat(sql) from sqlite_master");
            Assert.False(help.UpdateData35(out message));
            Assert.False(help.UpdateData45(out message));
            Assert.False(help.UpdateData67(out message));
            // A rerun step must return false and change nothing, so the snapshot must match.
            Assert.Equal(jiegou, DbHelperSQL.GetSingle("select group_concat(sql) from sqlite_master"));
        }

        [Fact]
        public void ShibaiHuiGun()
        {
            //旧数据库少了 ServeSort 表，加字段失败，这一步的其它改动都不留
            JiuShujuku("drop table ServeSort;");
            Assert.False(help.UpdateData35(out message));
            // Both the column and the GuKeYuYue table belong to the failed step, so neither query
            // may succeed after the rollback.
            Assert.ThrowsAny<Exception>(() => DbHelperSQL.GetSingle("select MeiRongRebate from DiscountCard"));
            Assert.ThrowsAny<Exception>(() => DbHelperSQL.GetSingle("select ID from GuKeYuYue"));
        }
    }
}
