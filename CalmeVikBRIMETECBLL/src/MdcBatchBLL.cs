/*
 * Manages drug batch stock rows, identified by bar code and in-storage date, and records sales
 * through a RetailDAL. Queries, inserts, updates and deletes go straight to one MdcBatchDAL field.
 * ToMdcBatchView turns a DataRow into an MdcBatchView for the view getters. OutSell spreads a sale
 * over the batch rows returned by GetOutSellGetMdcBatch, lowering or deleting each one and
 * inserting a retail row per batch touched. OutBatchSell and OutBatchStorage change a single batch
 * chosen by date. OutSell keeps the last row it visits, and OutBatchStorage keeps a drug's only
 * row; both set the count instead of deleting.
 */
using System;
using System.Data;

using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
namespace CalmeVik.BRIMETEC.BLL
{
   public  class MdcBatchBLL
    {
       /// <summary>
       /// Both DAL objects are created with the BLL and used by all of its methods. retailDAL is
       /// used only when stock is sold.
       /// </summary>
       MdcBatchDAL mdcBatchDAL = new MdcBatchDAL();
       RetailDAL retailDAL = new RetailDAL();
       /// <summary>
       /// 取药品批价信息(指定时间段的批价)
        /// </summary>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        /// <returns></returns>
       public DataTable GetBatchPriceInfoInStr(System.DateTime start ,System.DateTime end)
        {
           // start and end go to the DAL unchanged. Whether the range is inclusive is decided
           // there.
           return mdcBatchDAL.GetBatchPriceInfoInStr(start, end);
       }
        /// <summary>
       /// 批量批价前备份
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
       public DataTable GetBatchPriceInfo(System.DateTime start, System.DateTime end)
       {
           return mdcBatchDAL.GetBatchPriceInfo(start, end);
       }

       /// <summary>
       /// 药品分布情况取药品批信息
        /// </summary>
        /// <param name="chs"></param>
        /// <returns></returns>
       public DataTable GetBatchPriceInfoByChs(string chs)
       {
           return mdcBatchDAL.GetBatchPriceInfoByChs(chs);
       }
       
       /// <summary>
       /// 根据条码取药品批价信息
       /// </summary>
       /// <param name="barCode"></param>
       /// <returns></returns>
       public DataTable GetBatchPriceInfo(string barCode)
       {
           // Bar-code overload of GetBatchPriceInfo, beside the date-range overload above.
           return mdcBatchDAL.GetBatchPriceInfo(barCode);
       }
        /// <summary>
       /// 修改药品批价日期
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <param name="inDate">入库日</param>
        /// <param name="editDate">编辑日</param>
        /// <returns></returns>
       public int UpdatePriceDate(string barCode,DateTime inDate,DateTime editDate)
       {
           return mdcBatchDAL.UpdatePriceDate(barCode, inDate, editDate);
       }
       /// <summary>
       /// 清空批入库
       /// </summary>
       /// <returns></returns>
       public int Delete()
        {
            return mdcBatchDAL.Delete();
        }
       /// <summary>
       /// 药品批入库插入数据
       /// </summary>
       /// <param name="mdcBatch"></param>
       /// <returns></returns>
        public int Intert(MdcBatch mdcBatch)
        {
            // Exposed under the name Intert; it passes the batch unchanged to MdcBatchDAL.Insert.
            return mdcBatchDAL.Insert(mdcBatch);
        }
        public int InStorageDelete(string barCode)
       {
            // Forwards to the DAL's own InStorageDelete, which is separate from the Delete
            // overloads taking a bar code with or without a date.
            return mdcBatchDAL.InStorageDelete(barCode);
       }
       /// <summary>
        /// 批入库修改药品批入库信息    
        /// </summary>
        /// <param name="mdcBatch"></param>
        /// <returns></returns>
        public int Update(MdcBatch mdcBatch)
        {
            return mdcBatchDAL.Update(mdcBatch);
        }
        /// <summary>
        ///  批入库删除药品批入库信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public int Delete(string barCode, DateTime inDate)
        {
            return mdcBatchDAL.Delete(barCode, inDate);
        }
        public int Delete(string barCode)
        {
            // Bar-code-only delete. Delete(barCode, inDate) removes a single batch by its
            // in-storage date.
            return mdcBatchDAL.Delete(barCode);
        }
        /// <summary>
        /// 取药品批数据 
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetMdcBatch(string barCode)
        {
            return mdcBatchDAL.GetMdcBatch(barCode);
        }
        /// <summary>
        /// 字符串转换成药品批数据 
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        public MdcBatchView ToMdcBatchView(DataRow curRow)
        {
            // A new view is filled field by field. A column missing from the row makes the DataRow
            // indexer throw ArgumentException.
            MdcBatchView retDate = new MdcBatchView();
            retDate.BarCode = curRow["BarCode"].ToString();
            retDate.BatchNumber = curRow["BatchNumber"].ToString();
            // Count, both prices, InStorageDate and InCount are parsed with no empty check, so a
            // DBNull in any of them throws FormatException. Parsing uses the current culture.
            retDate.Count = int.Parse(curRow["Count"].ToString());
            // An empty EffectiveDate is not parsed, and the view keeps its default value for that
            // field.
            if (curRow["EffectiveDate"].ToString() != "")
            {
                retDate.EffectiveDate = DateTime.Parse(curRow["EffectiveDate"].ToString());
            }
            retDate.InPrice = float.Parse(curRow["InPrice"].ToString());
            retDate.OutPrice = float.Parse(curRow["OutPrice"].ToString());
            /*
             * 资格 生产日期 允许为空值
             */
            if (curRow["ProductionDate"].ToString() != "")
            {
                retDate.ProductionDate = DateTime.Parse(curRow["ProductionDate"].ToString());
            }
            retDate.SupplyFactory = curRow["SupplyFactory"].ToString();
            retDate.SupplyFactoryCode = curRow["SupplyFactoryCode"].ToString();
            retDate.InStorageDate = DateTime.Parse(curRow["InStorageDate"].ToString());
            retDate.InCount = int.Parse(curRow["InCount"].ToString());
            return retDate;
        }
        /// <summary>
        /// 取药品批数据 
        /// </summary>
        /// <param name="barCode">药品编号</param>
        /// <returns></returns>
        public MdcBatchView GetMdcBatchView(string barCode)
        {
            // Returned as a default object, not null, when no batch exists for the bar code.
            MdcBatchView mdcBatchView = new MdcBatchView();
            DataTable dt= mdcBatchDAL.GetMdcBatch(barCode);
            if (dt.Rows.Count > 0)
            {
                DataRow curRow = dt.Rows[0];
                // When the bar code has several batches, only the first row returned by the DAL is
                // converted.
                mdcBatchView = ToMdcBatchView(curRow);
            }

            return mdcBatchView;
        }
        /// <summary>
        /// 取药品批数据 
        /// </summary>
        /// <param name="barCode">药品编号</param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public MdcBatchView GetMdcBatch(string barCode, DateTime inDate)
        {
            MdcBatchView mdcBatchView = new MdcBatchView();
            // Narrows the lookup to the batch with this in-storage date. An empty result again
            // yields a default view.
            DataTable dt = mdcBatchDAL.GetMdcBatch(barCode, inDate);
            if (dt.Rows.Count > 0)
            {
                DataRow curRow = dt.Rows[0];
                mdcBatchView = ToMdcBatchView(curRow);
            }
            return mdcBatchView;
        }
        public DataTable GetMdcBatch(string barCode, string batchNumber)
        {
            return mdcBatchDAL.GetMdcBatch(barCode, batchNumber);
        }
        public bool IsExistBatch(string barCode ,string batchNumber)
        {
            DataTable dt = mdcBatchDAL.GetMdcBatch(barCode, batchNumber);
            // True when one or more rows share this bar code and batch number.
            return dt.Rows.Count>0;
        }
        /// <summary>
        /// 取得出售价格
        /// </summary>
        /// <param name="barCode">药品条码号</param>
        /// <returns></returns>
        public Single GetOutPrice(string barCode)
        {
            // Stays 0 when the bar code has no batch. With several batches, only the first row's
            // price is used.
            Single price = 0;
            DataTable dt = mdcBatchDAL.GetMdcBatch(barCode);
            if (dt.Rows.Count > 0 && dt.Rows[0]["OutPrice"] != null)
            {
                price = Single.Parse(dt.Rows[0]["OutPrice"].ToString());
            }
            return price;
        }
        /// <summary>
        /// 取得药品存放位置
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public string GetLocation(string barCode)
        {
            DataTable dt = mdcBatchDAL.GetMdcBatch(barCode);
            if (dt.Rows.Count > 0 && dt.Rows[0]["Location"] != null)
            {
                // A DBNull Location becomes an empty string here, the same as the no-row result.
                return dt.Rows[0]["Location"].ToString();
            }
            return "";
        }
       
        /// <summary>
        /// 取得批价类型
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public string GetPriceCode(string barCode)
        {
            DataTable dt = mdcBatchDAL.GetMdcBatch(barCode);
            if (dt.Rows.Count > 0 && dt.Rows[0]["PriceCode"] != null)
            {
                return dt.Rows[0]["PriceCode"].ToString();
            }
            // Default price code, returned only when the bar code has no batch rows.
            return "000001";
        }
        /// <summary>
        /// 出售药品修改库存并自动生成零售记录
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="count"></param>
        /// <param name="retail"></param>
        public void OutSell(string barCode, int count, Retail retail)
        {
            // The sale is taken from the rows in the order this sell query returns them.
            DataTable dt = mdcBatchDAL.GetOutSellGetMdcBatch(barCode);
            // Used as the last-row marker: tmpI + 1 == dtCount means no later batch can take the
            // rest.
            int dtCount = dt.Rows.Count;
            foreach (DataRow dr in dt.Rows)
            {
                // The row's position, compared with dtCount to detect the last row.
                int tmpI = dt.Rows.IndexOf(dr);
                DateTime InStorageDate = DateTime.Parse(dr["InStorageDate"].ToString());
                int canSellCount = int.Parse(dr["Count"].ToString());
                // The same retail object is reused. Its InStorageDate and Count are overwritten
                // before each insert, so each retail row names the batch it was taken from.
                retail.InStorageDate = InStorageDate;
                // Case one: the remaining count fits inside this batch, or this is the last row.
                // The batch is updated to canSellCount - count and one retail row for count is
                // added. For example, a batch of 8 and a sale of 3 leaves 5. On the last row this
                // branch runs whatever the count is.
                if (count < canSellCount | dtCount == tmpI + 1)
                {
                    retail.Count = count;
                    mdcBatchDAL.Update(barCode, InStorageDate, canSellCount - count);
                    retailDAL.Insert(retail);
                    break;
                }
                else if (count == canSellCount)
                {
                    if (dt.Rows.Count == tmpI + 1)
                    {
                        mdcBatchDAL.Update(barCode, InStorageDate, 0);
                    }
                    else
                    {
                        mdcBatchDAL.Delete(barCode, InStorageDate);
                    }
                    retail.Count = canSellCount;
                    retailDAL.Insert(retail);
                    break;
                }
                else
                {
                    // Case three: the sale is larger than this batch and later batches exist. The
                    // batch is deleted, a retail row for its full count is added, and the
                    // remainder moves on to the next row. Example: batches of 5 and 3, sale of 7.
                    // The first batch is deleted with a retail row of 5 and count becomes 2. The
                    // second is then updated to 1 with a retail row of 2.
                    if (dt.Rows.Count != tmpI + 1)
                    {
                        count = count - canSellCount;
                        mdcBatchDAL.Delete(barCode, InStorageDate);
                        retail.Count = canSellCount;
                        retailDAL.Insert(retail);
                    }
                }
            }
        }
        /// <summary>
        /// 批价出售产品
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="count">出售数量</param>
        /// <param name="retail">零售单</param>
        public void OutBatchSell(string barCode, int count, Retail retail)
        {
            // The batch is chosen by retail.InStorageDate, so the caller must set that date first.
            // If no row matches, Rows[0] throws IndexOutOfRangeException.
            DataTable dt = mdcBatchDAL.GetMdcBatch(barCode, retail.InStorageDate);
            int tmpCount = Convert.ToInt32(dt.Rows[0]["Count"]);
            // The stored count minus the sold count is written back, for example 10 - 4 = 6. Then
            // one retail row is inserted.
            mdcBatchDAL.Update(barCode, retail.InStorageDate, tmpCount - count);
            retailDAL.Insert(retail);
        }


        /// <summary>
        /// 批价出售 收入库处理。
        /// </summary>
        /// <param name="barCode">药品编号。</param>
        /// <param name="inStorageDate">入库时间。</param>
        /// <param name="count">待处理数量。</param>
        /// <returns></returns>
        public int OutBatchStorage(string barCode, DateTime inStorageDate, int count)
        {
            // count is the new stored amount, not an amount to subtract. A zero count deletes this
            // batch only when the bar code has more than one batch row. Otherwise, or for a
            // non-zero count, the row is updated to count.
            if (count == 0 && mdcBatchDAL.GetMdcBatch(barCode).Rows.Count > 1)
            {
                return mdcBatchDAL.Delete(barCode, inStorageDate);
            }
            else
            {
                return mdcBatchDAL.Update(barCode, inStorageDate, count);
            }
        }
        /// <summary>
        /// 零售药品退回药房
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public int ReturnMdcRoom(string barCode, int count)
        {
            // Returned stock goes to the first row of the sell query. An empty result throws on
            // Rows[0].
            DataTable dt = mdcBatchDAL.GetOutSellGetMdcBatch(barCode);
            int oldCount = int.Parse(dt.Rows[0]["Count"].ToString());
            DateTime InStorageDate = DateTime.Parse(dt.Rows[0]["InStorageDate"].ToString());
            // The new count is the old count plus the returned amount, for example 4 + 2 = 6.
            return mdcBatchDAL.Update(barCode, InStorageDate, count + oldCount);
        }
        /// <summary>
        /// 根据药品条码取药品批价信息
        /// </summary>
        /// <param name="barCode">药品编号</param>
        /// <returns></returns>
        public DataTable GetScrapsMdcBatchByBarCode(string barCode)
        {
            return mdcBatchDAL.GetScrapsMdcBatchByBarCode(barCode);
        }

        /// <summary>
        /// 根据药品名称取药品批价信息
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetScrapsMdcBatchByChsCode(string chsCode)
        {
            return mdcBatchDAL.GetScrapsMdcBatchByChsCode(chsCode);
        }
        /// <summary>
        /// 取得药品批价信息表的所有信息。
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable FindBatch(string where)
        {
            // where is passed to the DAL as given, as condition text.
            return mdcBatchDAL.FindBatch(where);
        }
    }
}
