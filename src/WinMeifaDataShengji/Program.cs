/*
 * Runs four upgrade steps in a fixed order, then JibenData, printing each outcome. The exit code
 * is 1 only when a step reports a missing database; otherwise it is 0, even if steps fail.
 */
using System;

namespace WinMeifaDataShengji
{
    public delegate bool ShengjiFangfa(out string message);

    public class Program
    {
        public static int Main()
        {
            ShujukuHelp help = new ShujukuHelp();
            string[] mingcheng = { "UpdateData35", "UpdateData45", "UpdateData56", "UpdateData67" };
            // Entries pair by index with mingcheng, so both arrays must keep the same order and
            // length.
            ShengjiFangfa[] shengji = { help.UpdateData35, help.UpdateData45, help.UpdateData56, help.UpdateData67 };
            for (int i = 0; i < shengji.Length; i++)
            {
                string message;
                bool ok = shengji[i](out message);
                if (message == "数据库不存在！")
                {
                    Console.WriteLine(message);
                    return 1;
                }
                //升级方法成功时也留着“升级失败！”，以返回值为准
                Console.WriteLine(mingcheng[i] + " " + (ok ? "升级成功！" : message));
            }
            Console.WriteLine("JibenData " + (help.JibenData() ? "升级成功！" : "升级失败！"));
            return 0;
        }
    }
}
