/*
 * Queries and updates the drug catalogue in MdcRoom. Stock is never stored there; StockCount sums
 * MdcBatch rows on every query. Reusable SQL fragments are combined. RoomSelect gives one row per
 * drug, with names looked up in BaseInfo and prices taken from the latest batch. BatchSelect and
 * SellSelect join MdcBatch to give rows per batch. The ...Where constants select the drugs or
 * batches for each warning list. Each warning list has a ...Count method built on the same
 * condition, so the count matches the rows of its list.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DAL.Properties;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 药品小药房(MdcRoom)数据访问，库存数量是药品各批次(MdcBatch)数量的合计
    /// </summary>
    public class MdcRoomDAL
    {
        /// <summary>
        /// 药品库存数量
        /// </summary>
        internal const string StockCount = "(select iif(IsNull(sum([Count])),0,sum([Count])) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)";

        private const string NameColumns = "MdcRoom.*,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as DrugForm";

        /// <summary>
        /// 药品资料及名称、库存数量，进价、售价、入库日期、供应厂商取最近入库的批次
        /// </summary>
        private const string RoomSelect = "select " + NameColumns + "," + StockCount + " as [Count],"
            + "(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InPrice,"
            + "(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as OutPrice,"
            + "(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InStorageDate,"
            + "(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as SupplyFactoryCode,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory"
            + " from MdcRoom";

        private const string BatchFrom = " from MdcRoom inner join MdcBatch on MdcRoom.BarCode=MdcBatch.BarCode";

        /// <summary>
        /// 药品的每个批次一行
        /// </summary>
        private const string BatchSelect = "select " + NameColumns + ","
            + "MdcBatch.InPrice,MdcBatch.OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,"
            + "InStorageDate,MdcBatch.[Count],InCount,PriceCode,Location" + BatchFrom;

        /// <summary>
        /// 出售用：药品资料、库存合计及一个批次的价格等
        /// </summary>
        private const string SellSelect = "select " + NameColumns + "," + StockCount + " as [Count],"
            + "MdcBatch.InPrice,MdcBatch.OutPrice,InStorageDate,BatchNumber,PriceCode,ProductionDate,EffectiveDate,Location,SupplyFactoryCode" + BatchFrom;

        /// <summary>
        /// 有库存的批次已过效期(1753-01-01为未填效期)
        /// </summary>
        private const string EffectedWhere = " where IsUnSell=0 and MdcBatch.[Count]>0 and EffectiveDate>? and EffectiveDate<?";

        /// <summary>
        /// 有库存的批次效期在两日期之间
        /// </summary>
        private const string EffectingWhere = " where IsUnSell=0 and MdcBatch.[Count]>0 and EffectiveDate>=? and EffectiveDate<=?";

        /// <summary>
        /// Low stock: only drugs with MinStorage above 0 whose summed stock is below it. With
        /// MinStorage 10 and batches of 4 and 3, the stock is 7, so the drug is listed. MinStorage
        /// 0 never lists a drug.
        /// </summary>
        private const string LittleWhere = " where IsUnSell=0 and MinStorage>0 and " + StockCount + "<MinStorage";
        /// <summary>
        /// Counts batch rows of any quantity, so a drug whose batches have all dropped to 0 is not
        /// reported here.
        /// </summary>
        private const string NotInStorageWhere = " where IsUnSell=0 and (select count(*) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)=0";
        /// <summary>
        /// A drug whose price rows are all 0 or below is listed, the same as one with no price
        /// rows.
        /// </summary>
        private const string NoPriceWhere = " where IsUnSell=0 and (select count(*) from MdcPrice where MdcPrice.BarCode=MdcRoom.BarCode and PriceValue>0)=0";
        /// <summary>
        /// Zero or negative minimums both count as unset.
        /// </summary>
        private const string NoMinStorageWhere = " where IsUnSell=0 and MinStorage<=0";
        /// <summary>
        /// Any nonzero IsUnSell marks a stopped drug, matching the IsUnSell=0 tests used elsewhere.
        /// </summary>
        private const string StopWhere = " where IsUnSell<>0";
        /// <summary>
        /// Lists saleable drugs with stock that have no Retail row dated on or after the single
        /// date mark.
        /// </summary>
        private const string UnSelledWhere = " where IsUnSell=0 and " + StockCount + ">0 and (select count(*) from Retail where Retail.BarCode=MdcRoom.BarCode and RetailDate>=?)=0";
        /// <summary>
        /// Has no IsUnSell test, so stopped drugs without stock are included. A negative summed
        /// stock also matches.
        /// </summary>
        private const string UnSellWhere = " where " + StockCount + "<=0";

        private static OleDbParameter DateParam(string name, DateTime value)
        {
            OleDbParameter param = new OleDbParameter(name, OleDbType.Date);
            param.Value = value;
            return param;
        }

        /// <summary>
        /// 调用者给出的条件(不带where、and)，空串时不加
        /// </summary>
        private static string And(string where)
        {
            // Trim treats a condition of only spaces as no condition. A null condition throws
            // NullReferenceException here.
            if (where.Trim() == "")
            {
                return "";
            }
            // The parentheses keep an or in the caller's text from escaping: "A or B" becomes "
            // and (A or B)", so the fixed conditions still apply to both sides. The text goes into
            // the SQL as given, after the method's own marks.
            return " and (" + where + ")";
        }

        /// <summary>
        /// Supplies the lower bound for EffectedWhere. Because of the strict &gt;, batches whose
        /// expiry is the 1753-01-01 unfilled value are skipped.
        /// </summary>
        private static OleDbParameter NoDate()
        {
            return DateParam("@NoDate", new DateTime(1753, 1, 1));
        }

        #region 药品提示信息

        public DataTable GetXUnSelledDetail(string retailDate)
        {
            // DateTime.Parse reads the string in the current culture. An unreadable string throws
            // FormatException before the query runs.
            return SQLHelper.ExecuteDataTable(RoomSelect + UnSelledWhere + " order by MdcRoom.BarCode",
                DateParam("@RetailDate", DateTime.Parse(retailDate)));
        }

        public DataTable GetXUnSelledDetailCount(string unSelledDate)
        {
            // Uses the same condition as GetXUnSelledDetail and returns one row holding the count.
            return SQLHelper.ExecuteDataTable("select count(*) from MdcRoom" + UnSelledWhere,
                DateParam("@RetailDate", DateTime.Parse(unSelledDate)));
        }

        public DataTable GetXLittleMdc()
        {
            // Drugs below their minimum stock, in bar code order.
            return SQLHelper.ExecuteDataTable(RoomSelect + LittleWhere + " order by MdcRoom.BarCode");
        }

        public DataTable GetXLittleMdcCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*) from MdcRoom" + LittleWhere);
        }

        /// <summary>
        /// 查询未入库药品(没有批次)
        /// </summary>
        public DataTable GetXNotInStorage()
        {
            return SQLHelper.ExecuteDataTable(RoomSelect + NotInStorageWhere + " order by MdcRoom.BarCode");
        }

        public DataTable GetXNotInStorageCount()
        {
            // Counts drugs with no batch rows, using the same condition as GetXNotInStorage.
            return SQLHelper.ExecuteDataTable("select count(*) from MdcRoom" + NotInStorageWhere);
        }

        /// <summary>
        /// 没有价格维护(MdcPrice)的药品
        /// </summary>
        public DataTable GetXNoPrice()
        {
            // Drugs with no positive price in MdcPrice.
            return SQLHelper.ExecuteDataTable(RoomSelect + NoPriceWhere + " order by MdcRoom.BarCode");
        }

        public DataTable GetXNoPriceCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*) from MdcRoom" + NoPriceWhere);
        }

        public DataTable GetXNoMinStorage()
        {
            return SQLHelper.ExecuteDataTable(RoomSelect + NoMinStorageWhere + " order by MdcRoom.BarCode");
        }

        public DataTable GetXNoMinStorageCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*) from MdcRoom" + NoMinStorageWhere);
        }

        public DataTable GetXStop()
        {
            // Stopped drugs, with no stock condition.
            return SQLHelper.ExecuteDataTable(RoomSelect + StopWhere + " order by MdcRoom.BarCode");
        }

        public DataTable GetXStopCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*) from MdcRoom" + StopWhere);
        }

        public DataTable GetXEffecting(string nowDate, string laterDate)
        {
            // Both ends are inclusive. Returns one row per batch with stock, earliest expiry
            // first.
            return SQLHelper.ExecuteDataTable(BatchSelect + EffectingWhere + " order by EffectiveDate",
                DateParam("@NowDate", DateTime.Parse(nowDate)), DateParam("@LaterDate", DateTime.Parse(laterDate)));
        }

        public DataTable GetXEffectingCount(string nowDate, string lateDate)
        {
            // Counts batches, because BatchFrom joins MdcBatch, not drugs. A drug with two
            // expiring batches counts twice.
            return SQLHelper.ExecuteDataTable("select count(*)" + BatchFrom + EffectingWhere,
                DateParam("@NowDate", DateTime.Parse(nowDate)), DateParam("@LaterDate", DateTime.Parse(lateDate)));
        }

        public DataTable GetXEffected(string nowDate)
        {
            // NoDate must be the first parameter because EffectedWhere's lower-bound mark comes
            // first. The upper bound is strict, so a batch expiring on nowDate is not yet listed.
            return SQLHelper.ExecuteDataTable(BatchSelect + EffectedWhere + " order by EffectiveDate",
                NoDate(), DateParam("@NowDate", DateTime.Parse(nowDate)));
        }

        public DataTable GetXEffectedCount(string nowDate)
        {
            return SQLHelper.ExecuteDataTable("select count(*)" + BatchFrom + EffectedWhere,
                NoDate(), DateParam("@NowDate", DateTime.Parse(nowDate)));
        }

        #endregion

        public DataTable ToMdcRoomExcel(string where)
        {
            // Applies the MdcRoomTime setting through SQLHelper.SetOpenDBTime before the query, as
            // the other full-list reads do.
            SQLHelper.SetOpenDBTime(Settings.Default.MdcRoomTime);
            // where 1=1 gives And a where clause to attach to, so the SQL stays valid with or
            // without a caller condition.
            return SQLHelper.ExecuteDataTable(RoomSelect + " where 1=1" + And(where) + " order by TypeCode,MdcRoom.BarCode");
        }

        public DataTable GetInStorageByChsCode(string chsCode)
        {
            // One row per batch of each drug whose ChsCode starts with chsCode, oldest batch first
            // within each bar code. The inner join leaves out drugs without batches.
            return SQLHelper.ExecuteDataTable(BatchSelect + " where ChsCode like ? order by MdcRoom.BarCode,InStorageDate",
                new OleDbParameter("@ChsCode", chsCode + "%"));
        }

        public DataTable GetInStorageByBarCode(string barCode)
        {
            return SQLHelper.ExecuteDataTable(BatchSelect + " where MdcRoom.BarCode=? order by InStorageDate",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 更新药品库存中的批次管理(库存上下限、拆零、折扣、停售等管理项)
        /// </summary>
        public int Update_BatchMng(MdcRoom mdcRoom)
        {
            // Sets only the stock limits and the fraction, discount, stop and WorkMoney fields.
            // UpdateInfo sets the catalogue fields instead, and Update sets both groups.
            string sql = "update MdcRoom set MinStorage=?,MaxStorage=?,IsFraction=?,IsDiscount=?,IsUnSell=?,FractionBase=?,Discount=?,WorkMoney=? where BarCode=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@MinStorage", mdcRoom.MinStorage),
                new OleDbParameter("@MaxStorage", mdcRoom.MaxStorage),
                new OleDbParameter("@IsFraction", mdcRoom.IsFraction),
                new OleDbParameter("@IsDiscount", mdcRoom.IsDiscount),
                new OleDbParameter("@IsUnSell", mdcRoom.IsUnSell),
                new OleDbParameter("@FractionBase", mdcRoom.FractionBase),
                new OleDbParameter("@Discount", mdcRoom.Discount),
                new OleDbParameter("@WorkMoney", mdcRoom.WorkMoney),
                new OleDbParameter("@BarCode", mdcRoom.BarCode));
        }

        /// <summary>
        /// 有库存的批次在day天内到效期
        /// </summary>
        public DataTable GetEffectiving(string typeCode, int day, string where)
        {
            // The window runs from today at midnight to day days later, both ends inclusive, so
            // day 30 covers today through the 30th day after. A negative day puts the end before
            // the start and nothing matches. TypeCode is the third parameter, after the two dates.
            return SQLHelper.ExecuteDataTable(BatchSelect + EffectingWhere + " and TypeCode=?" + And(where) + " order by EffectiveDate",
                DateParam("@NowDate", DateTime.Now.Date), DateParam("@LaterDate", DateTime.Now.Date.AddDays(day)),
                new OleDbParameter("@TypeCode", typeCode));
        }

        public DataTable GetEffectiving(int day, string where)
        {
            // Same window as the category overload, across all categories.
            return SQLHelper.ExecuteDataTable(BatchSelect + EffectingWhere + And(where) + " order by EffectiveDate",
                DateParam("@NowDate", DateTime.Now.Date), DateParam("@LaterDate", DateTime.Now.Date.AddDays(day)));
        }

        /// <summary>
        /// 有库存的批次已过效期
        /// </summary>
        public DataTable GetEffectived(string typeCode, string where)
        {
            // Today at midnight is the strict upper bound, so a batch expiring today is not yet
            // listed. Parameter order is NoDate, today, then category.
            return SQLHelper.ExecuteDataTable(BatchSelect + EffectedWhere + " and TypeCode=?" + And(where) + " order by EffectiveDate",
                NoDate(), DateParam("@NowDate", DateTime.Now.Date), new OleDbParameter("@TypeCode", typeCode));
        }

        public DataTable GetEffectived(string where)
        {
            return SQLHelper.ExecuteDataTable(BatchSelect + EffectedWhere + And(where) + " order by EffectiveDate",
                NoDate(), DateParam("@NowDate", DateTime.Now.Date));
        }

        /// <summary>
        /// 库存上下限(货位)未设置
        /// </summary>
        public DataTable GetNoStorageRange(string typeCode, string where)
        {
            // A drug is listed if either limit is 0 or below.
            return SQLHelper.ExecuteDataTable(RoomSelect + " where IsUnSell=0 and (MinStorage<=0 or MaxStorage<=0) and TypeCode=?" + And(where) + " order by MdcRoom.BarCode",
                new OleDbParameter("@TypeCode", typeCode));
        }

        public DataTable GetNoStorageRange(string where)
        {
            return SQLHelper.ExecuteDataTable(RoomSelect + " where IsUnSell=0 and (MinStorage<=0 or MaxStorage<=0)" + And(where) + " order by MdcRoom.BarCode");
        }

        /// <summary>
        /// 拆零药品未设置拆零比例
        /// </summary>
        public DataTable GetNoFraction(string typeCode, string where)
        {
            // Drugs sold in fractions (any nonzero IsFraction) whose FractionBase is 0 or below.
            return SQLHelper.ExecuteDataTable(RoomSelect + " where IsUnSell=0 and IsFraction<>0 and FractionBase<=0 and TypeCode=?" + And(where) + " order by MdcRoom.BarCode",
                new OleDbParameter("@TypeCode", typeCode));
        }

        public DataTable GetNoFraction(string where)
        {
            return SQLHelper.ExecuteDataTable(RoomSelect + " where IsUnSell=0 and IsFraction<>0 and FractionBase<=0" + And(where) + " order by MdcRoom.BarCode");
        }

        /// <summary>
        /// 最近入库批次的售价为0
        /// </summary>
        public DataTable GetNoOutPrice(string typeCode, string where)
        {
            // Only the latest batch is checked. A drug whose newest batch sells at 0 is listed
            // even if older batches carry a price. For a drug with no batches the subquery is
            // null, and null=0 is not true, so the drug is left out.
            return SQLHelper.ExecuteDataTable(RoomSelect + " where IsUnSell=0 and (select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)=0 and TypeCode=?" + And(where) + " order by MdcRoom.BarCode",
                new OleDbParameter("@TypeCode", typeCode));
        }

        public DataTable GetNoOutPrice(string where)
        {
            return SQLHelper.ExecuteDataTable(RoomSelect + " where IsUnSell=0 and (select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)=0" + And(where) + " order by MdcRoom.BarCode");
        }

        /// <summary>
        /// 指定长度、前缀的最大系统条码(列MaxCode)
        /// </summary>
        public DataTable GetMaxSysBarCode(int length, string preHead)
        {
            // Length comes first and the prefix second, matching the mark order. With no match,
            // the single returned row holds a null MaxCode. At a fixed length, the text max equals
            // the numeric max.
            return SQLHelper.ExecuteDataTable("select max(BarCode) as MaxCode from MdcRoom where len(BarCode)=? and BarCode like ?",
                new OleDbParameter("@Length", length),
                new OleDbParameter("@BarCode", preHead + "%"));
        }

        public DataTable GetMdcRoom(string where)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.MdcRoomTime);
            return SQLHelper.ExecuteDataTable(RoomSelect + " where 1=1" + And(where) + " order by TypeCode,MdcRoom.BarCode");
        }

        public DataTable GetMdcRoom(string typeCode, string where)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.MdcRoomTime);
            // Filters on TypeCode alone before the caller's condition and sorts by bar code only.
            return SQLHelper.ExecuteDataTable(RoomSelect + " where TypeCode=?" + And(where) + " order by MdcRoom.BarCode",
                new OleDbParameter("@TypeCode", typeCode));
        }

        /// <summary>
        /// 不可销售(库存为0)的药品
        /// </summary>
        public DataTable GetUnSell(string typeCode, string where)
        {
            // Drugs with no stock in one category. Stopped drugs are included because UnSellWhere
            // has no IsUnSell test.
            return SQLHelper.ExecuteDataTable(RoomSelect + UnSellWhere + " and TypeCode=?" + And(where) + " order by MdcRoom.BarCode",
                new OleDbParameter("@TypeCode", typeCode));
        }

        public DataTable GetUnSell(string where)
        {
            return SQLHelper.ExecuteDataTable(RoomSelect + UnSellWhere + And(where) + " order by MdcRoom.BarCode");
        }

        /// <summary>
        /// 出售药品：库存合计，价格等取最先入库(先出售)的批次
        /// </summary>
        public DataTable GetSell(string barCode)
        {
            // Returns the batch or batches whose InStorageDate equals the drug's earliest one; two
            // batches sharing that date give two rows. Count is the drug's total, while prices
            // come from that batch. A drug without batches returns no rows.
            return SQLHelper.ExecuteDataTable(SellSelect + " where MdcRoom.BarCode=? and InStorageDate=(select min(InStorageDate) from MdcBatch b where b.BarCode=MdcRoom.BarCode)",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 批价出售：指定批次，数量为该批次的库存
        /// </summary>
        public DataTable GetBatchSell(string barCode, DateTime inDate)
        {
            // Count here is MdcBatch.[Count], the stock of the chosen batch alone, not the
            // StockCount total.
            string sql = "select " + NameColumns + ",MdcBatch.[Count],"
                + "MdcBatch.InPrice,MdcBatch.OutPrice,InStorageDate,BatchNumber,PriceCode,ProductionDate,EffectiveDate,Location,SupplyFactoryCode" + BatchFrom
                + " where MdcRoom.BarCode=? and InStorageDate=?";
            // The batch is found by an exact InStorageDate match, so inDate must carry the same
            // time of day as the stored date.
            return SQLHelper.ExecuteDataTable(sql,
                new OleDbParameter("@BarCode", barCode),
                DateParam("@InStorageDate", inDate));
        }

        public DataTable GetMdcRoomByChsCode(string chsCode, string where)
        {
            return SQLHelper.ExecuteDataTable(RoomSelect + " where ChsCode like ?" + And(where) + " order by MdcRoom.BarCode",
                new OleDbParameter("@ChsCode", chsCode + "%"));
        }

        public int Insert(MdcRoom mdcRoom)
        {
            // Seventeen marks, filled in the order of the column list.
            string sql = "insert into MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,MinStorage,MaxStorage,IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,DrugFormCode,WorkMoney) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@BarCode", mdcRoom.BarCode),
                new OleDbParameter("@TypeCode", mdcRoom.TypeCode),
                new OleDbParameter("@Name", mdcRoom.Name),
                new OleDbParameter("@ChsCode", mdcRoom.ChsCode),
                new OleDbParameter("@UnitCode", mdcRoom.UnitCode),
                new OleDbParameter("@LicenseTitle", mdcRoom.LicenseTitle),
                new OleDbParameter("@Standards", mdcRoom.Standards),
                new OleDbParameter("@ProductionFactoryCode", mdcRoom.ProductionFactoryCode),
                new OleDbParameter("@MinStorage", mdcRoom.MinStorage),
                new OleDbParameter("@MaxStorage", mdcRoom.MaxStorage),
                new OleDbParameter("@IsFraction", mdcRoom.IsFraction),
                new OleDbParameter("@IsDiscount", mdcRoom.IsDiscount),
                new OleDbParameter("@IsUnSell", mdcRoom.IsUnSell),
                new OleDbParameter("@FractionBase", mdcRoom.FractionBase),
                new OleDbParameter("@Discount", mdcRoom.Discount),
                new OleDbParameter("@DrugFormCode", mdcRoom.DrugFormCode),
                new OleDbParameter("@WorkMoney", mdcRoom.WorkMoney));
        }

        public int Update(MdcRoom mdcRoom)
        {
            // BarCode is the key and the last parameter. It cannot be changed here; UpdateBarCode
            // changes it.
            string sql = "update MdcRoom set TypeCode=?,Name=?,ChsCode=?,UnitCode=?,LicenseTitle=?,Standards=?,ProductionFactoryCode=?,MinStorage=?,MaxStorage=?,IsFraction=?,IsDiscount=?,IsUnSell=?,FractionBase=?,Discount=?,DrugFormCode=?,WorkMoney=? where BarCode=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@TypeCode", mdcRoom.TypeCode),
                new OleDbParameter("@Name", mdcRoom.Name),
                new OleDbParameter("@ChsCode", mdcRoom.ChsCode),
                new OleDbParameter("@UnitCode", mdcRoom.UnitCode),
                new OleDbParameter("@LicenseTitle", mdcRoom.LicenseTitle),
                new OleDbParameter("@Standards", mdcRoom.Standards),
                new OleDbParameter("@ProductionFactoryCode", mdcRoom.ProductionFactoryCode),
                new OleDbParameter("@MinStorage", mdcRoom.MinStorage),
                new OleDbParameter("@MaxStorage", mdcRoom.MaxStorage),
                new OleDbParameter("@IsFraction", mdcRoom.IsFraction),
                new OleDbParameter("@IsDiscount", mdcRoom.IsDiscount),
                new OleDbParameter("@IsUnSell", mdcRoom.IsUnSell),
                new OleDbParameter("@FractionBase", mdcRoom.FractionBase),
                new OleDbParameter("@Discount", mdcRoom.Discount),
                new OleDbParameter("@DrugFormCode", mdcRoom.DrugFormCode),
                new OleDbParameter("@WorkMoney", mdcRoom.WorkMoney),
                new OleDbParameter("@BarCode", mdcRoom.BarCode));
        }

        /// <summary>
        /// 更新药品信息(资料项：分类、名称、编码、单位、批准文号、规格、生产厂商、剂型)
        /// </summary>
        public int UpdateInfo(MdcRoom mdcRoom)
        {
            // Changes catalogue fields only and leaves stock limits and flags untouched.
            string sql = "update MdcRoom set TypeCode=?,Name=?,ChsCode=?,UnitCode=?,LicenseTitle=?,Standards=?,ProductionFactoryCode=?,DrugFormCode=? where BarCode=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@TypeCode", mdcRoom.TypeCode),
                new OleDbParameter("@Name", mdcRoom.Name),
                new OleDbParameter("@ChsCode", mdcRoom.ChsCode),
                new OleDbParameter("@UnitCode", mdcRoom.UnitCode),
                new OleDbParameter("@LicenseTitle", mdcRoom.LicenseTitle),
                new OleDbParameter("@Standards", mdcRoom.Standards),
                new OleDbParameter("@ProductionFactoryCode", mdcRoom.ProductionFactoryCode),
                new OleDbParameter("@DrugFormCode", mdcRoom.DrugFormCode),
                new OleDbParameter("@BarCode", mdcRoom.BarCode));
        }

        public int Delete(string barCode)
        {
            // Deletes only the MdcRoom row. This statement does not touch batches or prices with
            // the same bar code.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcRoom where BarCode=?",
                new OleDbParameter("@BarCode", barCode));
        }

        public int Delete()
        {
            // Removes every drug row.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcRoom");
        }

        public DataTable GetMdcRoomByCode(string barCode)
        {
            // Exact bar code match on RoomSelect. Returns an empty table when nothing matches.
            return SQLHelper.ExecuteDataTable(RoomSelect + " where MdcRoom.BarCode=?",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 进货计划用：可销售药品的资料、库存及最近进价、供应厂商
        /// </summary>
        public DataTable GetInPlanRoom()
        {
            SQLHelper.SetOpenDBTime(Settings.Default.MdcRoomTime);
            // Saleable drugs only, sorted by category and then bar code.
            return SQLHelper.ExecuteDataTable(RoomSelect + " where IsUnSell=0 order by TypeCode,MdcRoom.BarCode");
        }

        public DataTable GetInPlanRoom(string typeCode)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.MdcRoomTime);
            return SQLHelper.ExecuteDataTable(RoomSelect + " where IsUnSell=0 and TypeCode=? order by MdcRoom.BarCode",
                new OleDbParameter("@TypeCode", typeCode));
        }

        /// <summary>
        /// 修改药品条码，药品的批次和价格随之改过去
        /// </summary>
        public int UpdateBarCode(string oldBarCode, string newBarCode)
        {
            // The new value is passed first and the old one second, matching "set BarCode=? where
            // BarCode=?".
            int ret = SQLHelper.ExecuteNonQuery(CommandType.Text, "update MdcRoom set BarCode=? where BarCode=?",
                new OleDbParameter("@NewBarCode", newBarCode),
                new OleDbParameter("@OldBarCode", oldBarCode));
            // Batches and prices are moved by separate statements, and their row counts are not
            // kept.
            SQLHelper.ExecuteNonQuery(CommandType.Text, "update MdcBatch set BarCode=? where BarCode=?",
                new OleDbParameter("@NewBarCode", newBarCode),
                new OleDbParameter("@OldBarCode", oldBarCode));
            SQLHelper.ExecuteNonQuery(CommandType.Text, "update MdcPrice set BarCode=? where BarCode=?",
                new OleDbParameter("@NewBarCode", newBarCode),
                new OleDbParameter("@OldBarCode", oldBarCode));
            // Returns only the MdcRoom count. A result of 0 means no drug had oldBarCode, even
            // though the batch and price updates still ran.
            return ret;
        }
    }
}
