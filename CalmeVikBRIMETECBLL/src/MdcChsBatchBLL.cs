/*
 * Manages MdcChsBatch stock rows, identified by drug id and in-storage date, and records sales
 * through a RetailChsDAL. Queries, inserts, updates and deletes go straight to one MdcChsBatchDAL
 * field. ToMdcChsBatchView maps a DataRow to a view for the two view getters. OutSell spreads a
 * sale across the rows of GetOutSellGetMdcChsBatch, deleting or lowering each and inserting one
 * retail row per batch used. OutBatchSell and OutBatchStorage work on a single batch selected by
 * date.
 */
using System;
using System.Data;

using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    public class MdcChsBatchBLL
    {
        /// <summary>
        /// Created with the BLL and used by every stock method here.
        /// </summary>
        MdcChsBatchDAL mdcChsBatchDAL = new MdcChsBatchDAL();

        /// <summary>
        /// Used only by OutSell and OutBatchSell to store retail rows.
        /// </summary>
        RetailChsDAL retailChsDAL = new RetailChsDAL();
        /// <summary>
        /// 取药品批价信息(指定时间段的批价)
        /// </summary>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        /// <returns></returns>
        public DataTable GetPriceInfoByInStr(DateTime start, DateTime end)
        {
            return mdcChsBatchDAL.GetPriceInfoByInStr(start, end);
        }
        public DataTable GetPriceInfo(DateTime start, DateTime end)
        {
            // Second date-range query beside GetPriceInfoByInStr. Both pass start and end through
            // unchanged.
            return mdcChsBatchDAL.GetPriceInfo(start, end);
        }
        /// <summary>
        /// 取药品批价信息
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <returns></returns>
        public DataTable GetPriceInfo(string id)
        {
            return mdcChsBatchDAL.GetPriceInfo(id);
        }
        /// <summary>
        /// 药品分布情况取药品批信息
        /// </summary>
        /// <param name="chs"></param>
        /// <returns></returns>
        public DataTable GetPriceInfoByChs(string chs)
        {
            return mdcChsBatchDAL.GetPriceInfoByChs(chs);
        }

        /// <summary>
        /// 修改药品批价日期
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <param name="inDate">入库日</param>
        /// <param name="editDate">编辑日</param>
        /// <returns></returns>
        public int UpdatePriceDate(string id, DateTime inDate, DateTime editDate)
        {
            return mdcChsBatchDAL.UpdatePriceDate(id, inDate, editDate);
        }
        /// <summary>
        /// 药品批入库插入数据
        /// </summary>
        /// <param name="mdcChsBatch"></param>
        /// <returns></returns>
        public int Intert(MdcChsBatch mdcChsBatch)
        {
            // Exposed under the name Intert; it forwards the batch to MdcChsBatchDAL.Insert.
            return mdcChsBatchDAL.Insert(mdcChsBatch);
        }
        /// <summary>
        /// 药品批在批量批价后更新数据   
        /// </summary>
        /// <param name="mdcChsBatch"></param>
        /// <returns></returns>
        public int Update(MdcChsBatch mdcChsBatch)
        {
            return mdcChsBatchDAL.Update(mdcChsBatch);
        }
        /// <summary>
        /// 取得批价类型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetPriceCode(string id)
        {
            // Reads the first batch row for this id. Only an empty result yields the default
            // "000001"; a DBNull PriceCode becomes an empty string.
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id);
            if (dt.Rows.Count > 0 && dt.Rows[0]["PriceCode"] != null)
            {
                return dt.Rows[0]["PriceCode"].ToString();
            }
            return "000001";
        }
        /// <summary>
        /// 取得存放位置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetLocation(string id)
        {
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id);
            if (dt.Rows.Count > 0 && dt.Rows[0]["Location"] != null)
            {
                return dt.Rows[0]["Location"].ToString();
            }
            // Empty string when the id has no batch rows, the same result a DBNull Location gives.
            return "";
        }
        public int Delete(string id, DateTime inDate)
        {
            // Removes the single batch of this id with the given in-storage date.
            return mdcChsBatchDAL.Delete(id, inDate);
        }
        /// <summary>
        /// 清空药品批
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return mdcChsBatchDAL.Delete();
        }
        /// <summary>
        /// 中药药品批入库删除中药药品批信息
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <returns></returns>
        public int InstorageDelete(string id)
        {
            // Forwards to the DAL's InstorageDelete, which is separate from Delete(id) and
            // Delete(id, inDate).
            return mdcChsBatchDAL.InstorageDelete(id);
        }
        /// <summary>
        /// 药品批入库删除药品批
        /// </summary>
        /// <param name="id">药品批信息主键ID</param>
        /// <returns></returns>
        public int Delete(string id)
        {
            return mdcChsBatchDAL.Delete(id);
        }
        /// <summary>
        /// 取药品批数据
        /// </summary>
        /// <param name="id">药品批数据</param>
        /// <returns></returns>
        public DataTable GetMdcChsBatch(string id)
        {
            return mdcChsBatchDAL.GetMdcChsBatch(id);
        }
        /// <summary>
        /// 取药品批数据 
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <returns></returns>
        public MdcChsBatchView GetMdcChsBatchView(string id)
        {
            MdcChsBatchView mdcChsBatchView = new MdcChsBatchView();
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id);
            if (dt.Rows.Count > 0)
            {
                // Only the first returned row is mapped. With no rows, a default view is returned,
                // not null.
                mdcChsBatchView = ToMdcChsBatchView(dt.Rows[0]);
            }
            return mdcChsBatchView;
        }
        public MdcChsBatchView ToMdcChsBatchView(DataRow curRow)
        {
            // This view fills fewer fields than ToMdcBatchView: it sets no batch number and no
            // effective or production date.
            MdcChsBatchView retDate = new MdcChsBatchView();
            retDate.ID = curRow["ID"].ToString();
            // Every field is parsed with no empty check, so a DBNull numeric or date column throws
            // FormatException.
            retDate.Count = int.Parse(curRow["Count"].ToString());
            retDate.InPrice = float.Parse(curRow["InPrice"].ToString());
            retDate.OutPrice = float.Parse(curRow["OutPrice"].ToString());
            retDate.SupplyFactory = curRow["SupplyFactory"].ToString();
            retDate.SupplyFactoryCode = curRow["SupplyFactoryCode"].ToString();
            retDate.InStorageDate = DateTime.Parse(curRow["InStorageDate"].ToString());
            retDate.InCount = int.Parse(curRow["InCount"].ToString());
            return retDate;
        }
        /// <summary>
        /// 取药品批数据 
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public MdcChsBatchView GetMdcChsBatch(string id, DateTime inDate)
        {
            MdcChsBatchView mdcChsBatchView = new MdcChsBatchView();
            // Lookup narrowed to one in-storage date. An empty result gives a default view.
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id, inDate);
            if (dt.Rows.Count > 0)
            {
                mdcChsBatchView = ToMdcChsBatchView(dt.Rows[0]);
            }
            return mdcChsBatchView;
        }



        /// <summary>
        /// 取得出售价格
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <returns></returns>
        public Single GetOutPrice(string id)
        {
            // 0 is returned for an id with no batch. Otherwise the first row's OutPrice is parsed.
            Single price = 0;
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id);
            if (dt.Rows.Count > 0 && dt.Rows[0]["OutPrice"] != null)
            {
                price = Single.Parse(dt.Rows[0]["OutPrice"].ToString());
            }
            return price;
        }
        /// <summary>
        /// 出售药品修改库存并自动生成零售记录
        /// </summary>
        /// <param name="id"></param>
        /// <param name="count"></param>
        /// <param name="retailChs"></param>
        public void OutSell(string id, int count, RetailChs retailChs)
        {
            // Rows are consumed in the order this sell query returns them.
            DataTable dt = mdcChsBatchDAL.GetOutSellGetMdcChsBatch(id);
            // The last-row test below compares tmpI + 1 with this count.
            int dtCount = dt.Rows.Count;
            foreach (DataRow dr in dt.Rows)
            {
                int tmpI = dt.Rows.IndexOf(dr);
                DateTime InStorageDate = DateTime.Parse(dr["InStorageDate"].ToString());
                // The one retailChs object is updated and inserted again for each batch touched,
                // each time with that batch's date and count.
                retailChs.InStorageDate = InStorageDate;
                int canSellCount = int.Parse(dr["Count"].ToString());
                // The rest of the sale fits in this batch, or no later batch exists. The batch is
                // set to canSellCount - count and a retail row for count is added. For example, 6
                // in stock and 4 sold leaves 2.
                if (count < canSellCount | dtCount == tmpI + 1)
                {
                    retailChs.Count = count;
                    mdcChsBatchDAL.Update(id, InStorageDate, canSellCount - count);
                    retailChsDAL.Insert(retailChs);
                    break;
                }
                else if (count == canSellCount)
                {
                    if (dt.Rows.Count == tmpI + 1)
                    {
                        mdcChsBatchDAL.Update(id, InStorageDate, 0);
                    }
                    else
                    {
                        mdcChsBatchDAL.Delete(id, InStorageDate);
                    }
                    retailChs.Count = canSellCount;
                    retailChsDAL.Insert(retailChs);
                    break;
                }
                else
                {
                    // The sale exceeds this batch and more batches follow. The batch is deleted
                    // and the remainder carries forward. Example: batches of 2, 2 and 6, sale of
                    // 4. The first batch is deleted with a retail row of 2 and count becomes 2.
                    // The second matches exactly, is deleted with a retail row of 2, and the loop
                    // stops, leaving the third batch untouched.
                    if (dt.Rows.Count != tmpI + 1)
                    {
                        count = count - canSellCount;
                        mdcChsBatchDAL.Delete(id, InStorageDate);
                        retailChs.Count = canSellCount;
                        retailChsDAL.Insert(retailChs);
                    }
                }
            }
        }
        /// <summary>
        /// 批价药品修改库存并自动生成零售记录
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <param name="count"></param>
        /// <param name="retailChs"></param>
        public void OutBatchSell(string id, int count, RetailChs retailChs)
        {
            // Uses retailChs.InStorageDate to pick the batch, so that date must be set first. A
            // missing batch throws on Rows[0].
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id, retailChs.InStorageDate);
            int tmpCount = Convert.ToInt32(dt.Rows[0]["Count"]);
            // Writes the stored count minus the sold count, for example 9 - 3 = 6, before adding
            // the retail row.
            mdcChsBatchDAL.Update(id, retailChs.InStorageDate, tmpCount - count);
            retailChsDAL.Insert(retailChs);
        }

        /// <summary>
        /// 零售药品退回药房
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <param name="count">退药数量</param>
        /// <returns></returns>
        public int ReturnMdcRoom(string id, int count) {
            // The returned amount is added to the first row of the sell query. No rows means
            // Rows[0] throws.
            DataTable dt = mdcChsBatchDAL.GetOutSellGetMdcChsBatch(id);
            int oldCount = int.Parse(dt.Rows[0]["Count"].ToString());
            DateTime InStorageDate = DateTime.Parse(dt.Rows[0]["InStorageDate"].ToString());
            // The stored count becomes the returned count plus the old count.
            return mdcChsBatchDAL.Update(id, InStorageDate, count + oldCount);
        
        }
        /// <summary>
        /// 按中药ID报废药品批价信息表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetScrapsMdcChsBatchByID(string id)
        {
            return mdcChsBatchDAL.GetScrapsMdcChsBatchByID(id);
        }
        /// <summary>
        /// 按药品名称报废药品批价信息表
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetScrapsMdcChsBatchByChsCode(string chsCode)
        {
            return mdcChsBatchDAL.GetScrapsMdcChsBatchByChsCode(chsCode);
        }
        /// <summary>
        /// 批量价处理中药出库处理
        /// </summary>
        /// <param name="id">药品编号。</param>
        /// <param name="inStorageDate">入库时间。</param>
        /// <param name="count">发药数量。</param>
        /// <returns></returns>
        public int OutBatchStorage(string id, DateTime inStorageDate, int count) {

            // count replaces the stored amount. A batch with count 0 is deleted only while the id
            // has other batch rows. A sole row, or any non-zero count, is updated in place.
            if (count == 0 && mdcChsBatchDAL.GetMdcChsBatch(id).Rows.Count > 1)
            {
                return mdcChsBatchDAL.Delete(id, inStorageDate);
            }
            else
            {
                return mdcChsBatchDAL.Update(id, inStorageDate, count);
            }
        
        }
        /// <summary>
        /// 取得药品批价信息表的所有信息。
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable FindChsBatch(string where) {
            // where is forwarded unchanged as condition text.
            return mdcChsBatchDAL.FindChsBatch(where);
        }
    }
}
