/*
 * Upgrades the Access database file that sits beside the program, one stage at a time, and seeds
 * some starting rows. Each stage adds any missing tables and columns and then rebuilds the views
 * that read them. Every UpdateData method builds a list of SQL statements. It uses BiaoExit to
 * test whether a marker column or table already exists, so only missing objects are queued, then
 * hands the list to DbHelperSQL.ExecuteOleDbTran and treats a result of zero or less as failure.
 * All database calls share the static DbHelperSQL.connectionString, which each UpdateData method
 * and every BiaoExit call overwrite and which JibenData uses without setting. Later stages
 * reference tables, columns and views that earlier stages create, so UpdateData35, 45, 56 and 67
 * depend on running in that order.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace WinMeifaDataShengji
{
    /// <summary>
    /// Holds no fields of its own. Its only shared state is the static connection string and
    /// helpers in DbHelperSQL, so instances are interchangeable.
    /// </summary>
    public class ShujukuHelp
    {
        //判断表中的字段是否存在
        private bool BiaoExit(string shujuku, string lieName, string biaoming)
        {

            // BiaoExit runs a select of the named column from the named table, to learn whether
            // that column exists. When "1" is passed as the column, it only tests whether the
            // table or view itself exists. Both names are joined into the SQL unquoted, so they
            // must be plain identifiers with no spaces.
            string strsql = "select " + lieName + " from " + biaoming;
            // Builds the same Jet 4.0 connection string, with the database password, that the
            // callers build for this file.
            string connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + shujuku + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
            // As a side effect, this repoints the shared connection string. Any DbHelperSQL call
            // the caller makes afterwards runs against this file.
            DbHelperSQL.connectionString = connstr;
            try
            {

                // The returned value is thrown away. The answer depends only on whether GetSingle
                // throws.
                DbHelperSQL.GetSingle(strsql);
            }
            catch
            {
                // Any exception counts as "not present", whether the column is missing, the table
                // is missing or the query fails for another reason. In every such case the caller
                // queues the DDL for that block.
                return false;
            }
            // Reached only when the select ran without an exception, for example when the column
            // is already in the table.
            return true;
        }
        /// <summary>
        /// 数据库升级
        /// </summary>
        public bool UpdateData35(out string message)
        {
            // Statements are kept in the order they must run. After the schema batch, this same
            // list is cleared and reused for the view batch.
            List<string> strSqlList = new List<string>();
            // The database is always resolved against the application's base directory, not the
            // current working directory.
            string dirPath = AppDomain.CurrentDomain.BaseDirectory;
            // This is the default failure text. Only the missing-file branch replaces it, and a
            // successful run never clears it, so callers should read message only when false comes
            // back.
            message = "升级失败！";
            string datapath = System.IO.Path.Combine(dirPath, "MrmfDB.mdb");
            // Returns before the shared connection string is touched, so a missing file leaves
            // DbHelperSQL pointing wherever it pointed before.
            if (!System.IO.File.Exists(datapath))
            {
                message = "数据库不存在！";
                return false;
            }
            // Reused by every probe below. Each probe overwrites it before it is read.
            bool exit = false;

            // Points DbHelperSQL at this file before any probe runs. BiaoExit sets the same string
            // again on every call.
            string conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + datapath + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
            DbHelperSQL.connectionString = conn;
            #region *****添加新字段*****
            // Each block is gated by one marker column. When that column is missing, every
            // statement of the block is queued. The block's columns are assumed to appear
            // together, so a database that already has the marker gets none of them.
            exit = BiaoExit(datapath, "MeiRongRebate", "DiscountCard");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                // These DiscountCard columns are added with the same Integer and varchar(255)
                // types that the new PackageCard table below gives its matching columns.
                string sqlstr = "alter table [DiscountCard] add column [MeiRongRebate] Integer";
                string sqlstr1 = "alter table [DiscountCard] add column [TangRanRebate] Integer";
                string sqlstr2 = "alter table [DiscountCard] add column [QiTaRebate] Integer";
                string sqlstr3 = "alter table [DiscountCard] add column [DingJiaRebate] Integer";
                string sqlstr4 = "alter table [DiscountCard] add column [Remark] varchar(255)";

                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
                strSqlList.Add(sqlstr2);
                strSqlList.Add(sqlstr3);
                strSqlList.Add(sqlstr4);
            }
            // The new GoodsSort.GoodsType column feeds V_Goods_SortInfo, which the second batch
            // rebuilds.
            exit = BiaoExit(datapath, "GoodsType", "GoodsSort");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [GoodsSort] add column [GoodsType] Integer";
                string sqlstr4 = "alter table [GoodsSort] add column [Remark] varchar(255)";
                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr4);

            }
            // GrantCard gets the same four rebate columns and Remark as DiscountCard. This block
            // also changes the type of an existing column.
            exit = BiaoExit(datapath, "MeiRongRebate", "GrantCard");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [GrantCard] add column [MeiRongRebate] Integer";
                string sqlstr1 = "alter table [GrantCard] add column [TangRanRebate] Integer";
                string sqlstr2 = "alter table [GrantCard] add column [QiTaRebate] Integer";
                string sqlstr3 = "alter table [GrantCard] add column [DingJiaRebate] Integer";
                string sqlstr4 = "alter table [GrantCard] add column [Remark] varchar(255)";
                // Unlike the other statements, this is an alter column: it converts ChongZhiTCzkk
                // to Currency. It runs only when MeiRongRebate is missing from GrantCard, so a
                // database that already has that column keeps the old type.
                string sqlstr5 = "alter table [GrantCard] alter column [ChongZhiTCzkk] Currency";
                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
                strSqlList.Add(sqlstr2);
                strSqlList.Add(sqlstr3);
                strSqlList.Add(sqlstr4);
                strSqlList.Add(sqlstr5);
            }
            // For new tables the probe selects ID, which makes it a test of whether the table
            // exists at all. Counter primary key gives an autonumbered key.
            exit = BiaoExit(datapath, "ID", "GuKeYuYue");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                // Remark is declared Memo here rather than VarChar(255), so it is not bound to the
                // 255-character limit of the short text columns.
                string sqlstr = "Create Table GuKeYuYue(ID Counter primary key,GuKeName VarChar(255),GuKePhone VarChar(255),GuKeCardNum VarChar(255),ShiJian VarChar(255),ShiJian2 VarChar(255),Remark Memo,PaiXuDate DateTime)";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "ID", "JiBenDataSet");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                // This creates the JiBenDataSet table with an ID key and nine VarChar(255)
                // columns. It is skipped if the table already exists.
                string sqlstr = "Create Table JiBenDataSet(ID Counter primary key,FaKaType VarChar(255),PingJiaQi VarChar(255),LaiDianXian VarChar(255),BenDianDaiMa VarChar(255),YunXuWaiDianDaiMa VarChar(255),Remark VarChar(255),Remark1 VarChar(255),Remark2 VarChar(255),Remark3 VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "ID", "KuaiJieDuanXin");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table KuaiJieDuanXin(ID Counter primary key,DuanXinContent Memo,Remark VarChar(255),XuHao Integer)";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "ID", "OldYouXiang");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                // OldYouXiang is the table that JibenData later seeds with its default row.
                // isLaoBan is a BIT column, which JibenData fills with false.
                string sqlstr = "Create Table OldYouXiang(ID Counter primary key,YouXName Memo,YouXAPwd VarChar(255),isLaoBan BIT,Remark VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "ID", "PackageCard");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                // Remark in PackageCard is Integer, whereas the other tables in this method
                // declare Remark as text.
                string sqlstr = "Create Table PackageCard(ID Counter primary key,CardName VarChar(255),CreateMoney Currency,CzDeduct Currency,BcDeduct Currency,GoodsRebate Currency,ServeRebate Currency,PackageNote VarChar(255),CreateID VarChar(255),CreateTime DateTime,MeiRongRebate Integer,TangRanRebate Integer,QiTaRebate Integer,DingJiaRebate Integer,Remark Integer,CreateName VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "ID", "PackageItems");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                // PackageItems stores ValidTime as an Integer. VipTcSub below stores ValidTime as
                // a DateTime.
                string sqlstr = "Create Table PackageItems(ID Counter primary key,PackageNum Integer,ItemsCode VarChar(255),ItemsName VarChar(255),UseTimes Integer,ValidTime Integer,ItemsNote VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            // The SaleMain payment columns added here are selected by the rebuilt
            // V_SaleMain_detail. They must exist before the second batch runs.
            exit = BiaoExit(datapath, "YinLianMoney", "SaleMain");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [SaleMain] add column [YinLianMoney] Currency";
                string sqlstr1 = "alter table [SaleMain] add column [QuanMoney] Currency";
                string sqlstr2 = "alter table [SaleMain] add column [QiTaMoney] Currency";
                string sqlstr3 = "alter table [SaleMain] add column [Remark] varchar(255)";
                string sqlstr4 = "alter table [SaleMain] add column [WaiDianDaiMa] varchar(255)";
                string sqlstr5 = "alter table [SaleMain] add column [XiaoFeiHouYE] varchar(255)";
                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
                strSqlList.Add(sqlstr2);
                strSqlList.Add(sqlstr3);
                strSqlList.Add(sqlstr4);
                strSqlList.Add(sqlstr5);
            }
            // Same pattern as GoodsSort: a type column plus Remark, gated by the first of the two.
            exit = BiaoExit(datapath, "ServerType", "ServeSort");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [ServeSort] add column [ServerType] Integer";
                string sqlstr1 = "alter table [ServeSort] add column [Remark] varchar(255)";
                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
            }
            // This creates the t_PingLun table when it is missing. PingTime is its only DateTime
            // column, and the rest are VarChar(255).
            exit = BiaoExit(datapath, "ID", "t_PingLun");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table t_PingLun(ID Counter primary key,CuID VarChar(255),CuName VarChar(255),CuPhone VarChar(255),UserID VarChar(255),PingTime DateTime,PingContent VarChar(255),Remark VarChar(255),XingJi VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            // The probe checks YinLianMoney, which is the second statement of this block, not the
            // first. The presence of any one column is taken to mean the whole block was applied.
            exit = BiaoExit(datapath, "YinLianMoney", "VipInfo");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [VipInfo] add column [QuanMoney] Currency";
                string sqlstr1 = "alter table [VipInfo] add column [YinLianMoney] Currency";
                string sqlstr2 = "alter table [VipInfo] add column [QiTaMoney] Currency";
                string sqlstr3 = "alter table [VipInfo] add column [KaType] varchar(255)";
                string sqlstr4 = "alter table [VipInfo] add column [XianJinMoney] Currency";
                string sqlstr5 = "alter table [VipInfo] add column [JiFen] Integer";
                string sqlstr6 = "alter table [VipInfo] add column [Remark] varchar(255)";

                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
                strSqlList.Add(sqlstr2);
                strSqlList.Add(sqlstr3);
                strSqlList.Add(sqlstr4);
                strSqlList.Add(sqlstr5);
                strSqlList.Add(sqlstr6);
            }
            // All eleven VipRecharge columns are re-exposed, under aliases, by the rebuilt
            // V_ShowVipRecharge. That view cannot be created until these columns exist.
            exit = BiaoExit(datapath, "YinLianMoney", "VipRecharge");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [VipRecharge] add column [XinJinMoney] Currency";
                string sqlstr1 = "alter table [VipRecharge] add column [YinLianMoney] Currency";
                string sqlstr2 = "alter table [VipRecharge] add column [QiTaMoney] Currency";
                string sqlstr3 = "alter table [VipRecharge] add column [Remark] varchar(255)";
                string sqlstr4 = "alter table [VipRecharge] add column [QuanMoney] Currency";
                string sqlstr5 = "alter table [VipRecharge] add column [WaiDianDaiMa] varchar(255)";
                string sqlstr6 = "alter table [VipRecharge] add column [WaiDianCardType] varchar(255)";
                string sqlstr7 = "alter table [VipRecharge] add column [WaiDianCardName] varchar(255)";
                string sqlstr8 = "alter table [VipRecharge] add column [WaiDianCardNum] varchar(255)";
                string sqlstr9 = "alter table [VipRecharge] add column [WaiDianName] varchar(255)";
                string sqlstr10 = "alter table [VipRecharge] add column [WaiDianPhone] varchar(255)";

                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
                strSqlList.Add(sqlstr2);
                strSqlList.Add(sqlstr3);
                strSqlList.Add(sqlstr4);
                strSqlList.Add(sqlstr5);
                strSqlList.Add(sqlstr6);
                strSqlList.Add(sqlstr7);
                strSqlList.Add(sqlstr8);
                strSqlList.Add(sqlstr9);
                strSqlList.Add(sqlstr10);
            }
            // VipTcSub is joined by the new V_ShowVipTcInfo, V_TcSub_Pckg_vipPrint, V_TCVIP4Print
            // and VipTcSub_Pckg_vipInfo views in the second batch.
            exit = BiaoExit(datapath, "ID", "VipTcSub");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table VipTcSub(ID Counter primary key,VipCode VarChar(255),PackageNum Integer,ItemsCode VarChar(255),ItemsName VarChar(255),Times Integer,ValidTime DateTime,ItemsNote VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            // WaiDianInfo is the right side of the LEFT JOINs in VWaiDianCu and VWaiDianInfo, so
            // it must be created in this first batch.
            exit = BiaoExit(datapath, "ID", "WaiDianInfo");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table WaiDianInfo(ID Counter primary key,WaiDianDaiMa VarChar(255),DianName VarChar(255),LuMing VarChar(255),Remark VarChar(255),Remark1 VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            // This creates XiaoFeiXiangMu with only Remark and XiangMuTitle besides ID. It is not
            // referenced by any view in this method.
            exit = BiaoExit(datapath, "ID", "XiaoFeiXiangMu");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table XiaoFeiXiangMu(ID Counter primary key,Remark VarChar(255),XiangMuTitle VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            #endregion
            // The schema batch has to finish before the views are rebuilt, because the new view
            // definitions select columns added here, such as SaleMain.QuanMoney and
            // VipRecharge.WaiDianPhone.
            if (DbHelperSQL.ExecuteOleDbTran(strSqlList) <= 0)//循环得到的sql语句执行
            {
                // If the schema batch fails, no view is dropped or recreated, and message keeps
                // the default failure text.
                return false;
            }
            else
            {
                //现有的数据库中的字段发生改变时，需要删除原来的临时表，然后根据新的字段发生改变的表创建新的临时表
                strSqlList.Clear();
                // Each replaced view is dropped first and then created under the same name with a
                // wider column list. The DROP is not probed beforehand, so this view must already
                // exist in the file being upgraded.
                string sqlstrvGS = "DROP view V_Goods_SortInfo";
                strSqlList.Add(sqlstrvGS);
                // The view now also exposes GoodsSort.GoodsType, added in the first batch.
                string sqlstrvGS1 = "Create view V_Goods_SortInfo as SELECT GoodsInfo.*, GoodsSort.SortName, GoodsSort.GoodsType\r\nFROM GoodsInfo INNER JOIN GoodsSort ON GoodsInfo.SortCode = GoodsSort.SortCode;";
                strSqlList.Add(sqlstrvGS1);
                // V_SaleMain_detail is dropped and rebuilt here, ahead of the probes below.
                // Several views queued later read it.
                string sqlstrv = "DROP view V_SaleMain_detail";
                strSqlList.Add(sqlstrv);
                // The join matches SaleDetail to SaleMain on both SaleNum and VipCode. ClientTel
                // and ClientName are aliased with a V prefix so they do not clash with same-named
                // columns brought in by SaleDetail.*.
                string sqlstrvSD = "Create view V_SaleMain_detail as SELECT SaleDetail.*, SaleMain.TotalMoney, SaleMain.TotalShould, SaleMain.Rebate, SaleMain.TotalFact, SaleMain.CardPay, SaleMain.CashPay, SaleMain.ClientTel AS VClientTel, SaleMain.CreateName, SaleMain.CreateTime, SaleMain.YinLianMoney, SaleMain.QuanMoney, SaleMain.QiTaMoney, SaleMain.Remark, SaleMain.WaiDianDaiMa, SaleMain.ClientName AS VClientName\r\nFROM SaleDetail INNER JOIN SaleMain ON (SaleDetail.SaleNum = SaleMain.SaleNum) AND (SaleDetail.VipCode = SaleMain.VipCode);";
                strSqlList.Add(sqlstrvSD);
                // Probes in this phase run before the second batch executes, so they see the
                // schema left by the first batch. A view that already exists is left untouched
                // instead of being rebuilt.
                exit = BiaoExit(datapath, "1", "V_ShowVipChangNew");
                if (!exit)//判断某个表里面的字段是否存在 
                {
                    string sqlstrvSVCN = "Create view V_ShowVipChangNew as  SELECT VipChange.OldCardNum AS VOldCardNum, VipInfo.*, VipChange.NewCardNum AS VNewCardNum, VipChange.ShouldMoney AS VShouldMoney, VipChange.FactMoney AS VFactMoney, VipChange.PayWays AS VPayWays, VipChange.IsSend AS VIsSend, VipChange.CreateID AS VCreateID, VipChange.CreateName AS VCreateName, VipChange.CreateTime AS VCreateTime\r\nFROM VipChange INNER JOIN VipInfo ON VipChange.OldCardNum=VipInfo.VipCode;";
                    strSqlList.Add(sqlstrvSVCN);
                }
                // This view is dropped without a probe, so it is expected to exist. VWaiDianCu,
                // queued further down, reads it.
                string sqlstrv4 = "DROP view V_ShowVipRecharge";
                strSqlList.Add(sqlstrv4);
                // The RIGHT JOIN keeps recharge rows that have no matching VipInfo row. Those rows
                // carry nulls in the VipInfo.* columns. Columns that VipRecharge shares with
                // VipInfo, such as FactMoney and CreateTime, get VR-prefixed aliases so the two
                // sets do not collide.
                string sqlstrvSVR1 = "Create view V_ShowVipRecharge as SELECT VipInfo.*, VipRecharge.RechargeMoney, VipRecharge.VipCode AS vrVipCode, VipRecharge.FactMoney AS VRFactMoney, VipRecharge.ShouldMoney AS VRShouldMoney, VipRecharge.CardMoney AS VRCardMoney, VipRecharge.GrantMoney, VipRecharge.GrantTimes, VipRecharge.CreateID AS VRCreateID, VipRecharge.CreateName AS VRCreateName, VipRecharge.CreateTime AS VRCreateTime, VipRecharge.XinJinMoney AS VRXinJinMoney, VipRecharge.YinLianMoney AS VRYinLianMoney, VipRecharge.QuanMoney AS VRQuanMoney, VipRecharge.QiTaMoney AS VRQiTaMoney, VipRecharge.Remark AS VRemark, VipRecharge.WaiDianDaiMa AS WaiDianDaiMa, VipRecharge.WaiDianCardType AS WaiDianCardType, VipRecharge.WaiDianCardName AS WaiDianCardName, VipRecharge.WaiDianCardNum AS WaiDianCardNum, VipRecharge.WaiDianName AS WaiDianName, VipRecharge.WaiDianPhone AS WaiDianPhone\r\nFROM VipInfo RIGHT JOIN VipRecharge ON VipInfo.VipCode=VipRecharge.VipCode;";
                strSqlList.Add(sqlstrvSVR1);

                // V_ShowVipTcInfo reads V_SaleMain_detail through the alias Vsd, so its Create
                // must come after that view's Create in this list.
                exit = BiaoExit(datapath, "1", "V_ShowVipTcInfo");
                if (!exit)//判断某个表里面的字段是否存在 
                {
                    // The join to VipTcSub needs both ItemsCode and VipCode to match, so a sale
                    // row appears only for items in that member's own VipTcSub records.
                    string sqlstrvSTVI = "Create view V_ShowVipTcInfo as SELECT Vsd.SaleNum, Vsd.ItemsCode, Vsd.ItemsName, Vsd.SaleAmount, Vsd.salePrice, Vsd.SaleMoney, Vsd.ItemsRebate, Vsd.ShouldMoney AS ShouldMoney, Vsd.SuppName, Vsd.TotalShould, Vsd.Rebate, Vsd.TotalFact, Vsd.CreateTime AS CreateTime, Vsd.CreateName AS CreateName, Vsd.cardpay, Vsd.CashPay, VipInfo.CardNum AS cardNum, Vsd.TotalMoney AS totalMoney, VipInfo.VipCode, VipInfo.VipName, VipInfo.VipSpell, VipInfo.VipMobile, VipInfo.VipBirth, VipInfo.ExpenseCycle, VipInfo.CardType, VipInfo.CardName, VipInfo.ExpenseTimes, VipInfo.ExpenseMoney, VipInfo.LastTime, VipInfo.CardMoney AS VCardMoney, VipInfo.IsEnable, VipInfo.CardTimes, VipInfo.CardIntegral, VipTcSub.Times, VipTcSub.ValidTime, VipTcSub.ItemsNote\r\nFROM (V_SaleMain_detail AS Vsd INNER JOIN VipInfo ON Vsd.VipCode=VipInfo.VipCode) INNER JOIN VipTcSub ON (Vsd.ItemsCode=VipTcSub.ItemsCode) AND (VipInfo.VipCode=VipTcSub.VipCode);";
                    strSqlList.Add(sqlstrvSTVI);
                }
                exit = BiaoExit(datapath, "1", "V_TcSub_Pckg_vipPrint");
                if (!exit)//判断某个表里面的字段是否存在 
                {
                    // ShopInfo is joined with a comma, not an ON clause. Every result row is
                    // repeated once for each ShopInfo row.
                    string sqlstrvSTPV = "Create view V_TcSub_Pckg_vipPrint as SELECT ShopInfo.*, VipTcSub.*, VipInfo.*, PackageCard.*\r\nFROM ShopInfo, (VipInfo INNER JOIN VipTcSub ON VipInfo.VipCode = VipTcSub.VipCode) INNER JOIN PackageCard ON VipTcSub.PackageNum = PackageCard.ID;";
                    strSqlList.Add(sqlstrvSTPV);
                }
                exit = BiaoExit(datapath, "1", "V_TCVIP4Print");
                if (!exit)//判断某个表里面的字段是否存在 
                {
                    // Like the view above, but PackageCard contributes only four columns. Its
                    // CreateMoney is aliased CCreateMoney.
                    string sqlstrvSTC = "Create view V_TCVIP4Print as SELECT ShopInfo.*, VipTcSub.*, VipInfo.*, PackageCard.CardName AS CardName, PackageCard.CreateTime AS CreateTime, PackageCard.CreateMoney AS CCreateMoney, PackageCard.ID\r\nFROM ShopInfo, (VipInfo INNER JOIN VipTcSub ON VipInfo.VipCode=VipTcSub.VipCode) INNER JOIN PackageCard ON VipTcSub.PackageNum=PackageCard.ID;";
                    strSqlList.Add(sqlstrvSTC);
                }
                // This view is rebuilt after V_SaleMain_detail, because it selects the new
                // YinLianMoney, QuanMoney and QiTaMoney columns through Vsd.
                string sqlstrv5 = "DROP view V_VipExpenseInfo";
                strSqlList.Add(sqlstrv5);
                string sqlstrvSVE = "Create view V_VipExpenseInfo as SELECT Vsd.SaleNum, Vsd.ItemsCode, Vsd.ItemsName, Vsd.SaleAmount, Vsd.salePrice, Vsd.SaleMoney, Vsd.ItemsRebate, Vsd.ShouldMoney AS ShouldMoney, Vsd.SuppName, Vsd.TotalShould, Vsd.Rebate, Vsd.TotalFact, Vsd.CreateTime AS CreateTime, Vsd.CreateName AS CreateName, Vsd.cardpay, Vsd.CashPay, VipInfo.CardNum AS cardNum, Vsd.TotalMoney AS totalMoney, VipInfo.VipCode, VipInfo.VipName, VipInfo.VipSpell, VipInfo.VipMobile, Vsd.QiTaMoney, VipInfo.ExpenseCycle, VipInfo.CardType, VipInfo.CardName, VipInfo.ExpenseTimes, VipInfo.ExpenseMoney, VipInfo.LastTime, VipInfo.CardMoney AS VCardMoney, VipInfo.IsEnable, VipInfo.CardTimes, VipInfo.CardIntegral, Vsd.YinLianMoney, Vsd.QuanMoney\r\nFROM V_SaleMain_detail AS Vsd INNER JOIN VipInfo ON Vsd.VipCode=VipInfo.VipCode;";
                strSqlList.Add(sqlstrvSVE);
                exit = BiaoExit(datapath, "1", "VipTcSub_Pckg_vipInfo");
                if (!exit)//判断某个表里面的字段是否存在 
                {
                    // PackageCard is joined only to restrict rows to packages that still exist.
                    // None of its columns are selected.
                    string sqlstrvV = "Create view VipTcSub_Pckg_vipInfo as SELECT VipTcSub.ID, VipTcSub.VipCode, VipTcSub.PackageNum, VipTcSub.ItemsCode, VipTcSub.ItemsName, VipTcSub.Times, VipTcSub.ValidTime, VipTcSub.ItemsNote, VipInfo.CardType, VipInfo.CardName, VipInfo.CardNum, VipInfo.VipName, VipInfo.VipMobile, VipInfo.IsLoss\r\nFROM (VipTcSub INNER JOIN VipInfo ON VipTcSub.VipCode = VipInfo.VipCode) INNER JOIN PackageCard ON VipTcSub.PackageNum = PackageCard.ID;";
                    strSqlList.Add(sqlstrvV);
                }
                exit = BiaoExit(datapath, "1", "VWaiDianCu");
                if (!exit)//判断某个表里面的字段是否存在 
                {
                    // VWaiDianCu depends on V_ShowVipRecharge, queued earlier in this list, and on
                    // WaiDianInfo from the first batch. The LEFT JOIN keeps recharge rows whose
                    // WaiDianDaiMa has no match.
                    string sqlstrvW = "Create view VWaiDianCu as SELECT V_ShowVipRecharge.*, WaiDianInfo.DianName AS wDianName, WaiDianInfo.LuMing AS wLuMing, WaiDianInfo.Remark AS wRemark\r\nFROM V_ShowVipRecharge LEFT JOIN WaiDianInfo ON V_ShowVipRecharge.WaiDianDaiMa=WaiDianInfo.WaiDianDaiMa;";
                    strSqlList.Add(sqlstrvW);
                }
                exit = BiaoExit(datapath, "1", "VWaiDianInfo");
                if (!exit)//判断某个表里面的字段是否存在 
                {
                    // This is the same LEFT JOIN pattern, laid over sale detail rows instead of
                    // recharges.
                    string sqlstrvW = "Create view VWaiDianInfo as SELECT V_SaleMain_detail.*, WaiDianInfo.DianName AS wDianName, WaiDianInfo.LuMing AS wLuMing, WaiDianInfo.Remark AS wRemark\r\nFROM V_SaleMain_detail LEFT JOIN WaiDianInfo ON V_SaleMain_detail.WaiDianDaiMa=WaiDianInfo.WaiDianDaiMa;";
                    strSqlList.Add(sqlstrvW);
                }
                // The view batch's outcome becomes the method's result. A true return does not
                // change message.
                if (DbHelperSQL.ExecuteOleDbTran(strSqlList) <= 0)
                {
                    return false;
                }
                else
                    return true;
            }
        }
        /// <summary>
        /// 数据库升级
        /// </summary>
        public bool UpdateData45(out string message)
        {
            // Same shape as UpdateData35: probe, queue the schema changes, run them, then rebuild
            // the affected views in a second batch.
            List<string> strSqlList = new List<string>();
            string dirPath = AppDomain.CurrentDomain.BaseDirectory;
            message = "升级失败！";
            // The database is looked up in the same place as in UpdateData35: MrmfDB.mdb in the
            // application's base directory.
            string datapath = System.IO.Path.Combine(dirPath, "MrmfDB.mdb");
            if (!System.IO.File.Exists(datapath))
            {
                message = "数据库不存在！";
                return false;
            }
            bool exit = false;

            string conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + datapath + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
            DbHelperSQL.connectionString = conn;
            #region *****添加新字段*****
            // FanliSet holds four BanCard and four Chongzhi Currency amounts in one row layout.
            exit = BiaoExit(datapath, "ID", "FanliSet");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table FanliSet(ID Counter primary key,BanCard1 Currency,BanCard2 Currency,BanCard3 Currency,BanCard4 Currency,Chongzhi1 Currency,Chongzhi2 Currency,Chongzhi3 Currency,Chongzhi4 Currency,Remark VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            // GuadanDetail copies the SaleDetail-style columns, along with client and card fields.
            // UpdateData67 later adds Danjuremark to this table.
            exit = BiaoExit(datapath, "ID", "GuadanDetail");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table GuadanDetail(ID Counter primary key,SaleNum VarChar(255),DetailNum VarChar(255),ItemsCode VarChar(255),GoodsBuyNum VarChar(255),SuppName VarChar(255),ItemsName VarChar(255),SaleAmount Integer,SalePrice Integer,SaleMoney Integer,ItemsRebate Integer,ShouldMoney Integer,SgNum VarChar(255),ZlSer VarChar(255),zlSerName VarChar(255),SfDeduct Currency,ZlDeduct Currency,TotalDeduct Integer,ItemsNote VarChar(255),AppointPerson VarChar(255),AppointName VarChar(255),VipCode VarChar(255),ClientName VarChar(255),ClientTel VarChar(255),CardNum VarChar(255),Remark VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            // KoubeibiBill and KoubeibiBillDetail share the Danhao column, which appears to be the
            // link between header and detail rows. No view here joins them.
            exit = BiaoExit(datapath, "ID", "KoubeibiBill");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table KoubeibiBill(ID Counter primary key,Danhao VarChar(255),Kahao VarChar(255),Jiaoyikoubeibi Currency,VipName VarChar(255),Vipphone VarChar(255),CreateTime DateTime,Jiaoyiqian Currency,Jiaoyihou Currency,Remark VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "ID", "KoubeibiBillDetail");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table KoubeibiBillDetail(ID Counter primary key,GoodName VarChar(255),Danhao VarChar(255),ShuLiang Integer,Zongkoubeibi Currency,Remark VarChar(255),CreateTime DateTime)";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "ID", "KoubeibiSet");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table KoubeibiSet(ID Counter primary key,Goodname VarChar(255),Xukoubeibi Currency,CreateTime DateTime,TianjieMan VarChar(255),CurrentKucun Integer,Xiaofeishuliang Integer,Remark VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            // SaleMain.Sex must exist before the rebuilt V_SaleMain_detail below, which selects
            // it.
            exit = BiaoExit(datapath, "Sex", "SaleMain");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [SaleMain] add column [Sex] varchar(255)";
                strSqlList.Add(sqlstr);
            }
            // The VipInfo block is gated on Sex, which is queued last. The four Tuijianman
            // columns, Tuijianmanremark and Koubeibi go in with it or not at all.
            exit = BiaoExit(datapath, "Sex", "VipInfo");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [VipInfo] add column [Tuijianman1] Integer";
                string sqlstr1 = "alter table [VipInfo] add column [Tuijianman2] Integer";
                string sqlstr2 = "alter table [VipInfo] add column [Tuijianman3] Integer";
                string sqlstrremark = "alter table [VipInfo] add column [Tuijianmanremark] varchar(255)";
                string sqlstr3 = "alter table [VipInfo] add column [Tuijianman4] Integer";
                string sqlstr4 = "alter table [VipInfo] add column [Koubeibi] Currency";
                string sqlstr5 = "alter table [VipInfo] add column [Sex] varchar(255)";
                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
                strSqlList.Add(sqlstr2);
                strSqlList.Add(sqlstrremark);
                strSqlList.Add(sqlstr3);
                strSqlList.Add(sqlstr4);
                strSqlList.Add(sqlstr5);
            }
            // Vipkoubeibijilv keeps its before and after Koubeibi values as VarChar(255), while
            // VipInfo.Koubeibi is Currency.
            exit = BiaoExit(datapath, "ID", "Vipkoubeibijilv");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table Vipkoubeibijilv(ID Counter primary key,Vipkahao VarChar(255),Vipname VarChar(255),Vipphone VarChar(255),JiaoyiType VarChar(255),Remark VarChar(255),CreateTime DateTime,Koubeibi VarChar(255),Koubeibihou VarChar(255),Koubeibiqian VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            #endregion
            // As in UpdateData35, the view rebuild waits on this batch because it selects
            // SaleMain.Sex.
            if (DbHelperSQL.ExecuteOleDbTran(strSqlList) <= 0)//循环得到的sql语句执行
            {
                return false;
            }
            else
            {
                //现有的数据库中的字段发生改变时，需要删除原来的临时表，然后根据新的字段发生改变的表创建新的临时表
                strSqlList.Clear();
                // Dropped without a probe, so this view must exist. UpdateData35 recreates it.
                string sqlstrv = "DROP view V_SaleMain_detail";
                strSqlList.Add(sqlstrv);
                // Adds SaleMain.Sex and exposes SaleMain.sgNum as NsgNum. The join conditions are
                // the same as before, only written in the other order.
                string sqlstrvSD = "Create view V_SaleMain_detail as SELECT SaleDetail.*, SaleMain.TotalMoney, SaleMain.TotalShould, SaleMain.Sex, SaleMain.Rebate, SaleMain.TotalFact, SaleMain.CardPay, SaleMain.CashPay, SaleMain.ClientTel AS VClientTel, SaleMain.CreateName, SaleMain.CreateTime, SaleMain.YinLianMoney, SaleMain.QuanMoney, SaleMain.QiTaMoney, SaleMain.Remark, SaleMain.WaiDianDaiMa, SaleMain.ClientName AS VClientName, SaleMain.sgNum AS NsgNum\r\nFROM SaleDetail INNER JOIN SaleMain ON (SaleDetail.VipCode=SaleMain.VipCode) AND (SaleDetail.SaleNum=SaleMain.SaleNum);";
                strSqlList.Add(sqlstrvSD);

                string sqlstrv5 = "DROP view V_VipExpenseInfo";
                strSqlList.Add(sqlstrv5);
                // Recreated after V_SaleMain_detail because it selects Vsd.NsgNum, which only the
                // new definition provides.
                string sqlstrvSVE = "Create view V_VipExpenseInfo as SELECT Vsd.SaleNum, Vsd.ItemsCode, Vsd.ItemsName, Vsd.SaleAmount, Vsd.salePrice, Vsd.SaleMoney, Vsd.ItemsRebate, Vsd.ShouldMoney AS ShouldMoney, Vsd.SuppName, Vsd.TotalShould, Vsd.Rebate, Vsd.TotalFact, Vsd.CreateTime AS CreateTime, Vsd.CreateName AS CreateName, Vsd.cardpay, Vsd.CashPay, VipInfo.CardNum AS cardNum, Vsd.TotalMoney AS totalMoney, VipInfo.VipCode, VipInfo.VipName, VipInfo.VipSpell, VipInfo.VipMobile, Vsd.QiTaMoney, VipInfo.ExpenseCycle, VipInfo.CardType, VipInfo.CardName, VipInfo.ExpenseTimes, VipInfo.ExpenseMoney, VipInfo.LastTime, VipInfo.CardMoney AS VCardMoney, VipInfo.IsEnable, VipInfo.CardTimes, VipInfo.CardIntegral, Vsd.YinLianMoney, Vsd.QuanMoney, Vsd.NsgNum\r\nFROM V_SaleMain_detail AS Vsd INNER JOIN VipInfo ON Vsd.VipCode = VipInfo.VipCode;";
                strSqlList.Add(sqlstrvSVE);
                if (DbHelperSQL.ExecuteOleDbTran(strSqlList) <= 0)
                {
                    return false;
                }
                else
                    return true;
            }
        }
        /// <summary>
        /// 数据库升级
        /// </summary>
        public bool UpdateData56(out string message)
        {
            // Single-batch variant: views are rebuilt in the same list as the schema changes. Only
            // the order of entries in the list keeps the dependencies right.
            List<string> strSqlList = new List<string>();
            string dirPath = AppDomain.CurrentDomain.BaseDirectory;
            message = "升级失败！";
            string datapath = System.IO.Path.Combine(dirPath, "MrmfDB.mdb");
            if (!System.IO.File.Exists(datapath))
            {
                message = "数据库不存在！";
                return false;
            }
            bool exit = false;

            string conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + datapath + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
            DbHelperSQL.connectionString = conn;
            #region *****添加新字段*****
            exit = BiaoExit(datapath, "ID", "t_regite");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                // t_regite stores all of its time values as VarChar(255), not DateTime.
                string sqlstr = "Create Table t_regite(ID Counter primary key,Createtime VarChar(255),Zhucetime VarChar(255),Daoqitime VarChar(255),CurrentTime VarChar(255),Jihuoma VarChar(255),Remark VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "ID", "Tbkeyvalues");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                // Tbkeyvalues is a generic key/value table: Mkey, Mvalue and Remark.
                string sqlstr = "Create Table Tbkeyvalues(ID Counter primary key,Mkey VarChar(255),Mvalue VarChar(255),Remark VarChar(255))";
                strSqlList.Add(sqlstr);
            }

            exit = BiaoExit(datapath, "ID", "DianBill");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                // This creates the DianBill table. Apart from eight text and DateTime fields at
                // the end, all its columns are Currency. The extra spaces between some names and
                // types are ignored by the SQL parser. UpdateData67 adds two more Currency columns
                // to it.
                string sqlstr = "Create Table DianBill(ID Counter primary key,Gukejiezhang Currency,jiezhangxianjin Currency,jiezhangkanei Currency,jiezhangyinlian Currency,jiezhangquan Currency,jiezhangqita Currency,Jicixiaofei    Currency,Taocaixiaofei   Currency,Kuaijiexiaofei   Currency,sankekuaijie    Currency,huiyuankuaijie   Currency,jicikuaijie    Currency,Kuaijietuikuai   Currency,sanketuikuai    Currency,huiyuantuikuai   Currency,Bankayingye    Currency,bankaxianjin    Currency,bankayinlian    Currency,bankaquan     Currency,bankaqita  Currency,Chongzhiyingye   Currency,chongzhixianjin  Currency,chongzhiyinlian  Currency,chonghziquan    Currency,chonogzhiqita   Currency,Bukayingye     Currency,Tuikayingye   Currency,Shangpincaigou   Currency,Caigoutuihuo    Currency,Xianjinsshouru   Currency,sankexiaofei    Currency,huiyuanxiaofei   Currency,huiyanbanka    Currency,huiyuanchongzhi  Currency,huiyuanbuka    Currency,xianjincaigoutuhuo Currency,xianjinkuaijiexiaofei Currency,Xianjinzhichu   Currency,tuikaxianjin    Currency,zhichushangpincai Currency,zhifukuaijietuikuai  Currency,Dianma VarChar(255),Dianming VarChar(255),Luming VarChar(255),Remark VarChar(255),Createtime DateTime,Shuoming VarChar(255),BillTime DateTime,State VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "ID", "Zidongfaduanxin");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table Zidongfaduanxin(ID Counter primary key,Shengrishijian Integer,Shengrizidong VarChar(255),Shengricontent VarChar(255),Yuyieshijian Integer,Yuyuezidong VarChar(255),Remark VarChar(255),Yuyuecontent VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "ID", "SoftBanben");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "Create Table SoftBanben(ID Counter primary key,Banben VarChar(255),Remark VarChar(255))";
                strSqlList.Add(sqlstr);
            }
            // VipInfo gets two separately gated blocks. One may be applied while the other is
            // skipped, depending on which marker is already present.
            exit = BiaoExit(datapath, "Zidongfaduanxin", "VipInfo");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [VipInfo] add column [Zidongfaduanxin] varchar(255)";
                string sqlstr1 = "alter table [VipInfo] add column [Zidongfashijian] DateTime";
                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
            }
            exit = BiaoExit(datapath, "Dianming", "VipInfo");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [VipInfo] add column [Dianming] varchar(255)";
                string sqlstr1 = "alter table [VipInfo] add column [Luming] varchar(255)";
                string sqlstr2 = "alter table [VipInfo] add column [Dianma] varchar(255)";
                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
                strSqlList.Add(sqlstr2);
            }
            // GuKeYuYue is created by UpdateData35, so this ALTER needs that stage to have run.
            exit = BiaoExit(datapath, "Zidongfaduanxin", "GuKeYuYue");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [GuKeYuYue] add column [Zidongfaduanxin] varchar(255)";
                string sqlstr1 = "alter table [GuKeYuYue] add column [Zidongfashijian] DateTime";
                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
            }
            // This is queued on every call, whatever the schema already holds. It changes the type
            // of SendList.AccepterPhone to Text.
            string sqlstr3 = "alter table [SendList] alter column [AccepterPhone] Text";
            strSqlList.Add(sqlstr3);
            // StockInfo.State, added just below, is selected by the recreated V_Goods_Stock.
            // GoodsChange.State is not used by any view here.
            exit = BiaoExit(datapath, "State", "GoodsChange");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [GoodsChange] add column [State] varchar(255)";
                strSqlList.Add(sqlstr);
            }
            exit = BiaoExit(datapath, "State", "StockInfo");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [StockInfo] add column [State] varchar(255)";
                strSqlList.Add(sqlstr);
            }
           
            // Also unconditional: V_Goods_Stock is dropped and recreated on every call, so the
            // view must exist beforehand.
            string sqlstrvGS = "DROP view V_Goods_Stock";
            strSqlList.Add(sqlstrvGS);
            // Selects StockInfo.State, so it must come after the StockInfo ALTER queued above. It
            // also reads V_Goods_SortInfo, which UpdateData35 rebuilds with GoodsSort.GoodsType.
            string sqlstrvGS1 = "Create view V_Goods_Stock as SELECT StockInfo.GoodsCode, StockInfo.GoodsAmount, StockInfo.SuppName AS SuppCode, V_Goods_SortInfo.SortCode, V_Goods_SortInfo.GoodsCode AS vgoodsCode, V_Goods_SortInfo.GoodsName, V_Goods_SortInfo.GoodsSpell, V_Goods_SortInfo.SortName, V_Goods_SortInfo.SalePrice, SuppInfo.SuppName, StockInfo.State, StockInfo.ID\r\nFROM (StockInfo INNER JOIN V_Goods_SortInfo ON StockInfo.GoodsCode = V_Goods_SortInfo.GoodsCode) INNER JOIN SuppInfo ON StockInfo.SuppName = SuppInfo.SuppCode;";
            strSqlList.Add(sqlstrvGS1);
            // Unlike the Integer Tuijianman1 to Tuijianman4 columns from UpdateData45, these four
            // recommender columns are text.
            exit = BiaoExit(datapath, "Tuijianmanyi", "VipInfo");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [VipInfo] add column [Tuijianmanyi] varchar(255)";
                string sqlstr1 = "alter table [VipInfo] add column [Tuijianmaner] varchar(255)";
                string sqlstr2 = "alter table [VipInfo] add column [Tuijianmansan] varchar(255)";
                string sqlstrRe= "alter table [VipInfo] add column [Tuijianmansi] varchar(255)";
                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
                strSqlList.Add(sqlstr2);
                strSqlList.Add(sqlstrRe);
            }
            #endregion
            // Because the SendList and V_Goods_Stock statements are always queued, this list is
            // never empty when it is executed.
            if (DbHelperSQL.ExecuteOleDbTran(strSqlList) <= 0)//循环得到的sql语句执行
            {
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// 数据库升级
        /// </summary>
        public bool UpdateData67(out string message)
        {
            // Follows the same checks as the other stages. Every statement that follows, however,
            // sits under a single probe.
            List<string> strSqlList = new List<string>();
            string dirPath = AppDomain.CurrentDomain.BaseDirectory;
            message = "升级失败！";
            string datapath = System.IO.Path.Combine(dirPath, "MrmfDB.mdb");
            if (!System.IO.File.Exists(datapath))
            {
                message = "数据库不存在！";
                return false;
            }
            bool exit = false;

            string conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + datapath + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
            DbHelperSQL.connectionString = conn;
            #region *****添加新字段*****
            // One probe gates everything in this method. If SaleMain.Danjuremark already exists,
            // nothing is queued, including the unrelated tables, ShopInfo columns and EmpDeduct
            // columns.
            exit = BiaoExit(datapath, "Danjuremark", "SaleMain");
            if (!exit)//判断某个表里面的字段是否存在 
            {
                string sqlstr = "alter table [SaleMain] add column [Danjuremark] varchar(255)";
                // GuadanDetail is created by UpdateData45, so this stage depends on that one
                // having run.
                string sqlstr1 = "alter table [GuadanDetail] add column [Danjuremark]  varchar(255)";
                strSqlList.Add(sqlstr);
                strSqlList.Add(sqlstr1);
                // Dianneishouzhi is created without its own existence probe. It relies on the
                // Danjuremark gate to avoid a second creation.
                string sqlstretzhichu = "Create Table Dianneishouzhi(ID Counter primary key,Createtime DateTime,Updatetime DateTime,Caozuotime DateTime,Ranwu VarChar(255),shenmeshi VarChar(255),Duoshaomoney Currency,Reamrk VarChar(255),Caozuoreamrk VarChar(255),Caozuotype VarChar(255),YgName VarChar(255))";
                strSqlList.Add(sqlstretzhichu);
                // ShopInfo is read with ShopInfo.* by the print views from UpdateData35, so these
                // columns also show up there.
                string sqlstrkahao = "alter table [ShopInfo] add column [Kahaomoren] varchar(255)";
                string sqlstrkahaor = "alter table [ShopInfo] add column [Remark]  varchar(255)";
                strSqlList.Add(sqlstrkahao);
                strSqlList.Add(sqlstrkahaor);

                string sqlstrdkc4 = "alter table [EmpDeduct] add column [Shuoming] varchar(255)";
                string sqlstrdkcd4 = "alter table [EmpDeduct] add column [Remark]  varchar(255)";
                strSqlList.Add(sqlstrdkc4);
                strSqlList.Add(sqlstrdkcd4);
                // EmpDeduct.BillTime is added as varchar(255), whereas DianBill.BillTime is a
                // DateTime.
                string sqlstrdkcre4 = "alter table [EmpDeduct] add column [BillTime] varchar(255)";
                string sqlstrdkcw4 = "alter table [EmpDeduct] add column [State]  varchar(255)";
                strSqlList.Add(sqlstrdkcre4);
                strSqlList.Add(sqlstrdkcw4);

                // Adds to the table that UpdateData56 creates as DianBill.
                string sqlstrreDanBill = "alter table [Dianbill] add column [Dianneishouru] Currency";
                string sqlstretzhirere = "alter table [Dianbill] add column [Dianneizhichu] Currency";
                strSqlList.Add(sqlstrreDanBill);
                strSqlList.Add(sqlstretzhirere);

                //现有的数据库中的字段发生改变时，需要删除原来的临时表，然后根据新的字段发生改变的表创建新的临时表
               
                string sqlstrv = "DROP view V_SaleMain_detail";
                // The view is rebuilt in the same batch, after the SaleMain ALTER queued at the
                // top of this block, because it selects SaleMain.Danjuremark.
                strSqlList.Add(sqlstrv);
                // Extends the UpdateData45 definition with SaleMain.Danjuremark. All the other
                // columns are unchanged.
                string sqlstrvSD = "Create view V_SaleMain_detail as SELECT SaleDetail.*, SaleMain.TotalMoney, SaleMain.TotalShould, SaleMain.Sex, SaleMain.Rebate, SaleMain.TotalFact, SaleMain.CardPay, SaleMain.CashPay, SaleMain.ClientTel AS VClientTel, SaleMain.CreateName, SaleMain.CreateTime, SaleMain.YinLianMoney, SaleMain.QuanMoney, SaleMain.QiTaMoney, SaleMain.Remark, SaleMain.WaiDianDaiMa, SaleMain.ClientName AS VClientName, SaleMain.sgNum AS NsgNum, SaleMain.Danjuremark\r\nFROM SaleDetail INNER JOIN SaleMain ON (SaleDetail.SaleNum=SaleMain.SaleNum) AND (SaleDetail.VipCode=SaleMain.VipCode);";
                strSqlList.Add(sqlstrvSD);


                // FukuaiWay is created here, under the same Danjuremark gate as the rest of this
                // stage.
                string sqlstrd = "Create Table FukuaiWay(ID Counter primary key,xiaofeitime DateTime,Fromnali VarChar(255),Fumoney VarChar(255),Way VarChar(255),Kahao VarChar(255),xingming VarChar(255),Phone VarChar(255),Remark VarChar(255))";
                strSqlList.Add(sqlstrd);
               
            }
            #endregion
           
            
            // Unlike JibenData, the list is passed even when empty. On an already-upgraded file,
            // the result is whatever ExecuteOleDbTran returns for no statements.
            if (DbHelperSQL.ExecuteOleDbTran(strSqlList) <= 0)//循环得到的sql语句执行
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Seeds rows rather than changing the schema. It sets no connection string, so it runs
        /// against whatever DbHelperSQL.connectionString last pointed to, normally after one of the
        /// UpdateData methods has run.
        /// </summary>
        public bool JibenData()
        {
            List<string> strSqlList = new List<string>();
            // The default mailbox row is inserted only when no row with that YouXName exists, so
            // repeated calls do not duplicate it. An exception from the lookup, for example when
            // OldYouXiang is missing, is not caught here.
            bool exit = IsExist("select YouXName from OldYouXiang where YouXName ='notify@mail.example'");
            if (!exit)
            {
                string sqlstr = "insert into OldYouXiang (YouXName, YouXAPwd, isLaoBan, Remark)values('notify@mail.example','YOUR_MAIL_PASSWORD', false, ' ')";//添加邮箱信息
                strSqlList.Add(sqlstr);
            }
            // Reads the permission string of employee 001. If that employee is missing, or the
            // value is null or blank, no update is queued.
            string sql = "select EmpLimits from EmpInfo where EmpCode ='001'";
            object s = DbHelperSQL.GetSingle(sql);
            if (s != null && s.ToString().Trim() != "")
            {
                // Finding the first token is taken as proof that both are present, since the
                // update below always appends them together.
                exit = s.ToString().Contains("返利设置");
                if (!exit)
                {
                    // Appends both tokens with slash separators. For example, "A/B" becomes
                    // "A/B/返利设置/口碑兑换". Single quotes already in the value are doubled so the SQL
                    // literal stays intact.
                    sql = "update EmpInfo set EmpLimits = '" + s.ToString().Replace("'", "''") + "/返利设置/口碑兑换' where EmpCode='001'";
                    strSqlList.Add(sql);
                }
            }
          
             
           
            // An empty list skips the database call entirely and counts as success.
            if (strSqlList.Count > 0)
                if (DbHelperSQL.ExecuteOleDbTran(strSqlList) <= 0)//循环得到的sql语句执行
                {
                    return false;
                }
                else
                    return true;
            else

                return true;
        }
        /// <summary>
        /// Turns a scalar query into a yes/no answer.
        /// </summary>
        private bool IsExist(string sql)
        {
            // Exceptions from GetSingle are not caught here; they reach JibenData's caller.
            object obj = DbHelperSQL.GetSingle(sql);
            // A null result, or text that is empty after trimming, counts as absent. A row whose
            // value is only spaces therefore reads as not existing.
            if (obj == null || obj.ToString().Trim() == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
