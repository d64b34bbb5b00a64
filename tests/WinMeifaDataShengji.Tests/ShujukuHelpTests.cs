using System;
using System.IO;
using WinMeifaDataShengji;
using Xunit;

namespace WinMeifaDataShengji.Tests
{
    //所有测试共用一个数据库文件和 DbHelperSQL 的连接字符串，放在一个类里依次执行
    public class ShujukuHelpTests
    {
        private static readonly string datapath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MrmfDB.mdb");
        private readonly ShujukuHelp help = new ShujukuHelp();
        private string message;

        [Fact]
        public void ShujukuBuCunzai()
        {
            File.Delete(datapath);
            Assert.False(help.UpdateData35(out message));
            Assert.Equal("数据库不存在！", message);
        }
    }
}
