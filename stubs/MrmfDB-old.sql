-- 替身：美容美发管理软件旧版本留下的数据库 MrmfDB.mdb（那个软件不在本项目里），
-- 按 stubs/System.Data.OleDb 保存它的样子写成 SQLite 脚本。用法：sqlite3 MrmfDB.mdb < MrmfDB-old.sql
Create Table DiscountCard(ID integer primary key,CardName VarChar(255),GoodsRebate Integer,ServeRebate Integer);
Create Table GoodsSort(ID integer primary key,SortCode VarChar(255),SortName VarChar(255));
Create Table GrantCard(ID integer primary key,CardName VarChar(255),ChongZhiTCzkk Integer);
Create Table ServeSort(ID integer primary key,SortCode VarChar(255),SortName VarChar(255));
Create Table GoodsInfo(ID integer primary key,GoodsCode VarChar(255),GoodsName VarChar(255),GoodsSpell VarChar(255),SortCode VarChar(255),SalePrice Currency);
Create Table SaleMain(ID integer primary key,SaleNum VarChar(255),VipCode VarChar(255),ClientName VarChar(255),ClientTel VarChar(255),TotalMoney Currency,TotalShould Currency,Rebate Integer,TotalFact Currency,CardPay Currency,CashPay Currency,sgNum VarChar(255),CreateName VarChar(255),CreateTime DateTime);
Create Table SaleDetail(ID integer primary key,SaleNum VarChar(255),DetailNum VarChar(255),ItemsCode VarChar(255),SuppName VarChar(255),ItemsName VarChar(255),SaleAmount Integer,SalePrice Currency,SaleMoney Currency,ItemsRebate Integer,ShouldMoney Currency,VipCode VarChar(255));
Create Table VipInfo(ID integer primary key,VipCode VarChar(255),CardNum VarChar(255),VipName VarChar(255),VipSpell VarChar(255),VipMobile VarChar(255),VipBirth DateTime,ExpenseCycle Integer,CardType VarChar(255),CardName VarChar(255),ExpenseTimes Integer,ExpenseMoney Currency,LastTime DateTime,CardMoney Currency,IsEnable BIT,CardTimes Integer,CardIntegral Integer,IsLoss BIT);
Create Table VipRecharge(ID integer primary key,VipCode VarChar(255),RechargeMoney Currency,FactMoney Currency,ShouldMoney Currency,CardMoney Currency,GrantMoney Currency,GrantTimes Integer,CreateID VarChar(255),CreateName VarChar(255),CreateTime DateTime);
Create Table VipChange(ID integer primary key,OldCardNum VarChar(255),NewCardNum VarChar(255),ShouldMoney Currency,FactMoney Currency,PayWays VarChar(255),IsSend BIT,CreateID VarChar(255),CreateName VarChar(255),CreateTime DateTime);
Create Table ShopInfo(ID integer primary key,ShopName VarChar(255),ShopTel VarChar(255));
Create Table SuppInfo(ID integer primary key,SuppCode VarChar(255),SuppName VarChar(255));
Create Table StockInfo(ID integer primary key,GoodsCode VarChar(255),GoodsAmount Integer,SuppName VarChar(255));
Create Table GoodsChange(ID integer primary key,GoodsCode VarChar(255),ChangeAmount Integer,CreateTime DateTime);
Create Table EmpInfo(ID integer primary key,EmpCode VarChar(255),EmpName VarChar(255),EmpLimits Memo);
Create Table EmpDeduct(ID integer primary key,EmpCode VarChar(255),DeductMoney Currency);
Create Table SendList(ID integer primary key,AccepterName VarChar(255),AccepterPhone VarChar(20),SendContent Memo);

Create view V_Goods_SortInfo as SELECT GoodsInfo.*, GoodsSort.SortName FROM GoodsInfo INNER JOIN GoodsSort ON GoodsInfo.SortCode = GoodsSort.SortCode;
Create view V_SaleMain_detail as SELECT SaleDetail.*, SaleMain.TotalMoney, SaleMain.TotalShould, SaleMain.Rebate, SaleMain.TotalFact, SaleMain.CardPay, SaleMain.CashPay, SaleMain.CreateName, SaleMain.CreateTime FROM SaleDetail INNER JOIN SaleMain ON SaleDetail.SaleNum = SaleMain.SaleNum;
Create view V_ShowVipRecharge as SELECT VipInfo.*, VipRecharge.RechargeMoney, VipRecharge.CreateTime AS VRCreateTime FROM VipInfo INNER JOIN VipRecharge ON VipInfo.VipCode = VipRecharge.VipCode;
Create view V_VipExpenseInfo as SELECT Vsd.SaleNum, Vsd.ItemsName, Vsd.SaleMoney, Vsd.CreateTime, VipInfo.VipCode, VipInfo.VipName FROM V_SaleMain_detail AS Vsd INNER JOIN VipInfo ON Vsd.VipCode = VipInfo.VipCode;
Create view V_Goods_Stock as SELECT StockInfo.GoodsCode, StockInfo.GoodsAmount, V_Goods_SortInfo.GoodsName, SuppInfo.SuppName FROM (StockInfo INNER JOIN V_Goods_SortInfo ON StockInfo.GoodsCode = V_Goods_SortInfo.GoodsCode) INNER JOIN SuppInfo ON StockInfo.SuppName = SuppInfo.SuppCode;

insert into EmpInfo (EmpCode, EmpName, EmpLimits) values ('001', '店长', '会员管理/商品管理/销售管理');
insert into VipInfo (VipCode, CardNum, VipName, VipMobile, CardType, CardName, CardMoney, IsEnable, IsLoss) values ('V0001', '8001', '王芳', '13800000000', '1', '金卡', 500, 1, 0);
insert into SaleMain (SaleNum, VipCode, ClientName, TotalMoney, TotalShould, Rebate, TotalFact, CardPay, CashPay, CreateName, CreateTime) values ('XS0001', 'V0001', '王芳', 80, 80, 100, 80, 80, 0, '店长', '2026-12-01 10:00:00');
insert into SaleDetail (SaleNum, DetailNum, ItemsCode, ItemsName, SaleAmount, SalePrice, SaleMoney, ItemsRebate, ShouldMoney, VipCode) values ('XS0001', '1', 'F01', '洗剪吹', 1, 80, 80, 100, 80, 'V0001');
