/*
 * Sits between callers and MdcRoomDAL for the pharmacy room stock, and most methods forward their
 * arguments and return the DAL's DataTable or int unchanged. Some do more. GetMdcMsgInfo runs
 * eight count queries and folds their first cells into a one-row summary table. GetMdcRoomByCode
 * maps the first matching row onto an MdcRoomView, which IsExistBarCode reuses as its existence
 * test. AdjustData walks the rows from GetUnSell and calls a batch delete through MdcBatchBLL for
 * each bar code. Both helper objects are fields created with this object and shared by all its
 * calls.
 */
using System;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;

namespace CalmeVik.BRIMETEC.BLL
{
    public class MdcRoomBLL
    {
        //创建DAL对象
        private MdcRoomDAL mdcRoomDAL = new MdcRoomDAL();
        /// <summary>
        /// Only AdjustData uses this helper, calling its Delete once per row it reads.
        /// </summary>
        MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();

        #region 数据库业务操作

        /// <summary>
        /// 查询超过14天未动销的药品信息
        /// </summary>
        /// <param name="retailDate">销售日期</param>
        /// <returns>超过14天未动销的药品信息</returns>
        public DataTable GetXUnSelledDetail(string retailDate)
        {
            // Detail counterpart of the XUnSelled figure in GetMdcMsgInfo, which uses
            // GetXUnSelledDetailCount instead. The date stays a string here and is handed to the
            // DAL unparsed.
            return mdcRoomDAL.GetXUnSelledDetail(retailDate);
        }

        /// <summary>
        /// 查询药品小药房药库查询结果
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>药品小药房药库查询结果</returns>
        public DataTable ToMdcRoomExcel(string where)
        {
            // The condition text is forwarded unchanged, with no checking or quoting at this
            // layer.
            return mdcRoomDAL.ToMdcRoomExcel(where);
        }

        /// <summary>
        /// 查询药品小药房库中库存小于最小存量的药品信息
        /// </summary>
        /// <returns>药品小药房库中库存小于最小存量的药品信息</returns>
        public DataTable GetXLittleMdc()
        {
            // Detail counterpart of the XLittleMdc figure, which GetMdcMsgInfo takes from
            // GetXLittleMdcCount.
            return mdcRoomDAL.GetXLittleMdc();
        }

        /// <summary>
        /// 查询未入库药品信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetXNotInStorage()
        {
            // Detail counterpart of the XNotInStorage figure, which GetMdcMsgInfo takes from
            // GetXNotInStorageCount.
            return mdcRoomDAL.GetXNotInStorage();
        }

        /// <summary>
        /// 查询药品小药房药库中没有价格维护的药品信息
        /// </summary>
        /// <returns>药品小药房药库中没有价格维护的药品信息</returns>
        public DataTable GetXNoPrice()
        {
            // Detail counterpart of the XNoPrice figure, which GetMdcMsgInfo takes from
            // GetXNoPriceCount.
            return mdcRoomDAL.GetXNoPrice();
        }

        /// <summary>
        /// 查询药品小药房药库中没有设置最小库存信息
        /// </summary>
        /// <returns>药品小药房药库中没有设置最小库存信息</returns>
        public DataTable GetXNoMinStorage()
        {
            // Detail counterpart of the XNoMinStorage figure, which GetMdcMsgInfo takes from
            // GetXNoMinStorageCount.
            return mdcRoomDAL.GetXNoMinStorage();
        }


        /// <summary>
        /// 查询药品小药房药库中停用药品
        /// </summary>
        /// <returns>药品小药房药库中停用药品信息</returns>
        public DataTable GetXStop()
        {
            // Detail counterpart of the XStop figure, which GetMdcMsgInfo takes from
            // GetXStopCount.
            return mdcRoomDAL.GetXStop();
        }

        /// <summary>
        /// 查询药品小药房药品效期内药品信息（即效期在当前日期与指定日期之间的药品信息）
        /// </summary>
        /// <param name="nowDate">当前日期</param>
        /// <param name="laterDate">后续日期</param>
        /// <returns>效期药品信息</returns>
        public DataTable GetXEffecting(string nowDate, string laterDate)
        {
            // Detail counterpart of the XEffecting figure. Both dates are strings passed to the
            // DAL as given, in the same order that GetMdcMsgInfo uses for its count.
            return mdcRoomDAL.GetXEffecting(nowDate, laterDate);
        }

        /// <summary>
        /// 查询药品小药房已失效药品信息
        /// </summary>
        /// <param name="nowDate">当前日期</param>
        /// <returns>失效药品信息</returns>
        public DataTable GetXEffected(string nowDate)
        {
            // Detail counterpart of the XEffected figure, which GetMdcMsgInfo takes from
            // GetXEffectedCount using only the current date.
            return mdcRoomDAL.GetXEffected(nowDate);
        }

        /// <summary>
        /// 查仙药库药品提示信息
        /// </summary>
        /// <param name="nowDate">当前日期</param>
        /// <param name="lateDate">失效日期</param>
        /// <returns>药品提示信息</returns>
        public DataTable GetMdcMsgInfo(string nowDate, string lateDate)
        {

            // Delegates to the three-argument overload with the fixed string "2000-1-1" as the
            // unsold date. Through this overload, the XUnSelled count is always computed against
            // that string and callers cannot choose the cutoff.
            return GetMdcMsgInfo(nowDate, lateDate, "2000-1-1");
        }



        /// <summary>
        /// 查仙药库药品提示信息
        /// </summary>
        /// <param name="nowDate">当前日期</param>
        /// <param name="lateDate">失效日期</param>
        /// <param name="unSelledDate">未动销日期</param>
        /// <returns>药品提示信息</returns>
        public DataTable GetMdcMsgInfo(string nowDate, string lateDate, string unSelledDate)
        {
            //定义一存储基本信息
            DataTable dt;
            //创建一表格存储提示信息
            DataTable dt_result = new DataTable();
            // Columns added by name only are string-typed, so each count is stored as text and
            // matches the "0" fallback. Callers read all eight figures from row 0 of the returned
            // table, which gets exactly one row.
            dt_result.Columns.Add("XLittleMdc");
            dt_result.Columns.Add("XNotInStorage");
            dt_result.Columns.Add("XNoPrice");
            dt_result.Columns.Add("XNoMinStorage");
            dt_result.Columns.Add("XEffecting");
            dt_result.Columns.Add("XEffected");
            dt_result.Columns.Add("XUnSelled");
            dt_result.Columns.Add("XStop");

            //存储表格的一行记录
            DataRow dr = dt_result.NewRow();

            //查询药品小药房已失效药品
            dt = mdcRoomDAL.GetXEffectedCount(nowDate);
            // Each block copies only the first cell of the first row of its count query, and
            // writes "0" when that query returns no rows. The shared dt variable is overwritten by
            // every query, so the blocks are independent and their order does not change the
            // result.
            if (dt.Rows.Count > 0)
            {
                dr["XEffected"] = dt.Rows[0][0];
            }
            else
            {
                dr["XEffected"] = "0";
            }

            //查询药品小药房效期内药品
            dt = mdcRoomDAL.GetXEffectingCount(nowDate, lateDate);
            // Of the date-dependent counts, XEffected uses nowDate alone while this one uses both
            // nowDate and lateDate.
            if (dt.Rows.Count > 0)
            {
                dr["XEffecting"] = dt.Rows[0][0];
            }
            else
            {
                dr["XEffecting"] = "0";
            }

            //查询药品小药房库存中查询无最小库存药品
            dt = mdcRoomDAL.GetXNoMinStorageCount();
            if (dt.Rows.Count > 0)
            {
                dr["XNoMinStorage"] = dt.Rows[0][0];
            }
            else
            {
                dr["XNoMinStorage"] = "0";
            }

            //查询药品小药房库存中查询无价格药品
            dt = mdcRoomDAL.GetXNoPriceCount();
            if (dt.Rows.Count > 0)
            {
                dr["XNoPrice"] = dt.Rows[0][0];
            }
            else
            {
                dr["XNoPrice"] = "0";
            }

            //查询药品小药房药库未入库药品
            dt = mdcRoomDAL.GetXNotInStorageCount();
            if (dt.Rows.Count > 0)
            {
                dr["XNotInStorage"] = dt.Rows[0][0];
            }
            else
            {
                dr["XNotInStorage"] = "0";
            }

            //查询药品小药房药库中小于最小库存的药品
            dt = mdcRoomDAL.GetXLittleMdcCount();
            if (dt.Rows.Count > 0)
            {
                dr["XLittleMdc"] = dt.Rows[0][0];
            }
            else
            {
                dr["XLittleMdc"] = "0";
            }


            //查询停用药品
            dt = mdcRoomDAL.GetXStopCount();
            if (dt.Rows.Count > 0)
            {
                dr["XStop"] = dt.Rows[0][0];
            }
            else
            {
                dr["XStop"] = "0";
            }
            //查询未动销药品
            dt = mdcRoomDAL.GetXUnSelledDetailCount(unSelledDate);
            // The only count that takes unSelledDate. When reached through the two-argument
            // overload, its value is "2000-1-1".
            if (dt.Rows.Count > 0)
            {
                dr["XUnSelled"] = dt.Rows[0][0];
            }
            else
            {
                dr["XUnSelled"] = "0";
            }

            //添加记录
            dt_result.Rows.Add(dr);

            // The row was added just above. Skipping Rows.Add would return the eight columns with
            // no data row, and callers reading row 0 would fail.
            return dt_result;
        }
        #region 查询药品小药房药品具体信息

        /// <summary>
        /// 查询药品小药房药库中药品信息
        /// </summary>
        /// <param name="chsCode">药品编码</param>
        /// <returns>药品小药房中药品信息</returns>
        public DataTable GetInStorageByChsCode(string chsCode)
        {
            return mdcRoomDAL.GetInStorageByChsCode(chsCode);
        }

        /// <summary>
        /// 查询药品小药房药库中药品信息
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <returns>药品小药房中药品信息</returns>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            return mdcRoomDAL.GetInStorageByBarCode(barCode);
        }

        /// <summary>
        /// 更新药品库存中的批次管理
        /// </summary>
        /// <param name="mdcRoom">药品实体类</param>
        /// <returns></returns>
        public int Update_BatchMng(MdcRoom mdcRoom)
        {
            return mdcRoomDAL.Update_BatchMng(mdcRoom);
        }


        /// <summary>
        /// 获取指定药品类型且在效期内的药品信息
        /// </summary>
        /// <param name="day">指定天数</param>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">sql条件如（ StorageCode LIKE '" + storageCode + "' " </param>
        /// <returns>药品信息集合</returns>
        public DataTable GetEffectiving(string typeCode, int day, string where)
        {
            // day, typeCode and where are all forwarded unchanged. The parameter doc's StorageCode
            // LIKE example shows that where is expected to be condition text.
            return mdcRoomDAL.GetEffectiving(typeCode, day, where);
        }



        /// <summary>
        /// 获取在效期内的药品信息
        /// </summary>
        /// <param name="day">指定天数</param>
        /// <param name="where">sql条件如（ StorageCode LIKE '" + storageCode + "' " </param>
        /// <returns>药品信息集合</returns>
        public DataTable GetEffectiving(int day, string where)
        {
            // Same as the overload above without the type filter. The condition text is forwarded
            // unchanged.
            return mdcRoomDAL.GetEffectiving(day, where);
        }

        /// <summary>
        /// 获取指定药品类型且超过效期的药品信息
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <returns>药品信息集合</returns>
        public DataTable GetEffectived(string typeCode, string where)
        {
            return mdcRoomDAL.GetEffectived(typeCode, where);
        }

        /// <summary>
        /// 获取超过效期的药品信息
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>药品信息集合</returns>
        public DataTable GetEffectived(string where)
        {
            return mdcRoomDAL.GetEffectived(where);
        }

        /// <summary>
        /// 获取药库中指定药品类型且最小货位未设置的药品信息
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <returns>药品信息集合</returns>
        public DataTable GetNoStorageRange(string typeCode, string where)
        {
            return mdcRoomDAL.GetNoStorageRange(typeCode, where);
        }

        /// <summary>
        /// 获取药库中最小货位未设置的药品信息
        /// </summary>
        /// <returns>药品信息集合</returns>
        public DataTable GetNoStorageRange(string where)
        {
            // Overload pairs like this one differ only in whether typeCode is sent to the DAL. The
            // where text goes through untouched in both.
            return mdcRoomDAL.GetNoStorageRange(where);
        }

        /// <summary>
        /// 获取药库中指定药品类型且拆零比例没设置的药品信息
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <returns>药品信息集合</returns>
        public DataTable GetNoFraction(string typeCode, string where)
        {
            return mdcRoomDAL.GetNoFraction(typeCode, where);
        }

        /// <summary>
        /// 获取药库中拆零比例没设置的药品信息
        /// </summary>
        /// <returns>药品信息集合</returns>
        public DataTable GetNoFraction(string where)
        {
            return mdcRoomDAL.GetNoFraction(where);
        }

        /// <summary>
        /// 获取药库中指定药品类型且进价没设置的药品信息
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <returns>药品信息集合</returns>
        public DataTable GetNoOutPrice(string typeCode, string where)
        {
            return mdcRoomDAL.GetNoOutPrice(typeCode, where);
        }

        /// <summary>
        /// 获取药库中进价没设置的药品信息
        /// </summary>
        /// <returns>药品信息集合</returns>
        public DataTable GetNoOutPrice(string where)
        {
            return mdcRoomDAL.GetNoOutPrice(where);
        }

        /// <summary>
        /// 获取SysBarCode最大值
        /// </summary>
        /// <returns></returns>
        public string GetMaxSysBarCode(int length, string preHead)
        {
            // Reads row 0 without checking the row count, so it relies on the DAL query returning
            // at least one row; an empty table throws IndexOutOfRangeException. A DBNull MaxCode
            // comes back as "" through ToString.
            DataTable dt = mdcRoomDAL.GetMaxSysBarCode(length, preHead);
            return dt.Rows[0]["MaxCode"].ToString();
        }

        /// <summary>
        /// 获取mdcroom表的记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcRoom(string where)
        {
            return mdcRoomDAL.GetMdcRoom(where);
        }

        /// <summary>
        /// 在药品批次表中把已经不存在的删除掉
        /// </summary>
        public void AdjustData()
        {
            // GetUnSell is called with an empty condition string, and each returned row's BarCode
            // is passed to MdcBatchBLL.Delete. A bar code that appears in several rows is deleted
            // once per row, and an empty table leads to no deletes.
            DataTable dt = mdcRoomDAL.GetUnSell("");//取已经卖出的药品
            foreach (DataRow dr in dt.Rows)
            {
                string barCode = dr["BarCode"].ToString();
                mdcBatchBLL.Delete(barCode);
            }

        }


        /// <summary>
        /// 查询小药房药品(仍然存在但不可销售的药品，剔除库存药品为0)
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <returns>药品信息集合</returns>
        public DataTable GetUnSell(string typeCode, string where)
        {
            return mdcRoomDAL.GetUnSell(typeCode, where);
        }

        /// <summary>
        /// 查询小药房药品(仍然存在但不可销售的药品，剔除库存药品为0)
        /// </summary>
        /// <returns>药品信息集合</returns>
        public DataTable GetUnSell(string where)
        {
            // This where-only overload is also the one AdjustData calls.
            return mdcRoomDAL.GetUnSell(where);
        }

        /// <summary>
        /// 查询小药房药品(已经销售完的药品)
        /// </summary>
        /// <returns>药品信息集合</returns>
        public DataTable GetSell(string barCode)
        {
            return mdcRoomDAL.GetSell(barCode);
        }

        /// <summary>
        /// Like GetSell, but also sends inDate so the DAL can narrow by entry date. Both values go
        /// through as given.
        /// </summary>
        public DataTable GetBatchSell(string barCode, DateTime inDate)
        {
            return mdcRoomDAL.GetBatchSell(barCode, inDate);
        }

        /// <summary>
        /// 获取药品小药房库中指定编码的药品
        /// </summary>
        /// <param name="chsCode">药品编码</param>
        /// <returns>药品信息集合</returns>
        public DataTable GetMdcRoomByChsCode(string chsCode, string where)
        {
            return mdcRoomDAL.GetMdcRoomByChsCode(chsCode, where);
        }

        /// <summary>
        /// 获取药品小药房库中指定药品类型的药品
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <returns>药品信息集合</returns>
        public DataTable GetMdcRoom(string typeCode, string where)
        {
            return mdcRoomDAL.GetMdcRoom(typeCode, where);
        }

        /// <summary>
        /// 新增药品
        /// </summary>
        /// <param name="mdcRoom">药品实体类</param>
        /// <returns></returns>
        public int Insert(MdcRoom mdcRoom)
        {
            return mdcRoomDAL.Insert(mdcRoom);
        }

        /// <summary>
        /// 更新药品
        /// </summary>
        /// <param name="mdcRoom">药品实体类</param>
        /// <returns></returns>
        public int Update(MdcRoom mdcRoom)
        {
            return mdcRoomDAL.Update(mdcRoom);
        }

        /// <summary>
        /// 更新药品信息
        /// 在删除记录时会修改药品编码都为空
        /// </summary>
        /// <param name="mdcRoom">药品实体</param>
        public int UpdateInfo(MdcRoom mdcRoom)
        {
            return mdcRoomDAL.UpdateInfo(mdcRoom);
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <returns></returns>
        public int Delete(string barCode)
        {
            return mdcRoomDAL.Delete(barCode);
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return mdcRoomDAL.Delete();
        }

        /// <summary>
        ///判断国家监管港是否存在
        /// </summary>
        /// <param name="barCode">国家监管港</param>
        /// <returns></returns>
        public bool IsExistBarCode(string barCode)
        {
            // Reuses the same DAL query as GetMdcRoomByCode and checks for at least one row, so
            // both methods use the same match rule for a bar code.
            return mdcRoomDAL.GetMdcRoomByCode(barCode).Rows.Count > 0;
        }

        /// <summary>
        /// 根据国家监管码获取药品信息
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <returns>药品信息</returns>
        public MdcRoomView GetMdcRoomByCode(string barCode)
        {
            // Created before the lookup, so a bar code with no row still returns this unfilled
            // view and never null. Callers must inspect its fields to detect a miss.
            MdcRoomView mrv = new MdcRoomView();
            DataTable dt = mdcRoomDAL.GetMdcRoomByCode(barCode);
            // Only the first matching row is mapped; any further rows are ignored.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                mrv.BarCode = dr["BarCode"].ToString();
                mrv.ChsCode = dr["ChsCode"].ToString();
                // Boolean.Parse accepts only "True" or "False", in any case and with surrounding
                // spaces. A DBNull cell, whose ToString is "", throws FormatException, and the int
                // and float parses below behave the same way on empty text.
                mrv.IsDiscount = Boolean.Parse(dr["IsDiscount"].ToString());
                mrv.IsFraction = Boolean.Parse(dr["IsFraction"].ToString());
                mrv.IsUnSell = Boolean.Parse(dr["IsUnSell"].ToString());
                mrv.LicenseTitle = dr["LicenseTitle"].ToString();
                mrv.MaxStorage = int.Parse(dr["MaxStorage"].ToString());
                mrv.MinStorage = int.Parse(dr["MinStorage"].ToString());
                mrv.Name = dr["Name"].ToString();
                mrv.ProductionFactoryCode = dr["ProductionFactoryCode"].ToString();
                mrv.Standards = dr["Standards"].ToString();
                mrv.TypeCode = dr["TypeCode"].ToString();
                mrv.UnitCode = dr["UnitCode"].ToString();
                // float.Parse reads the text under the current thread culture, so the decimal
                // separator in FractionBase must match that culture.
                mrv.FractionBase = float.Parse(dr["FractionBase"].ToString());
                mrv.Discount = int.Parse(dr["Discount"].ToString());
                mrv.ProductionFactory = dr["ProductionFactory"].ToString();
                mrv.Unit = dr["Unit"].ToString();
                mrv.Type = dr["Type"].ToString();
            }
            return mrv;
        }


        /// <summary>
        /// 获取进货计划表里的数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetInPlanRoom()
        {
            return mdcRoomDAL.GetInPlanRoom();
        }

        /// <summary>
        /// 获取进货计划表里的数据   typecode表示药品类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetInPlanRoom(string typeCode)
        {
            return mdcRoomDAL.GetInPlanRoom(typeCode);
        }

        /// <summary>
        /// Forwards both bar codes and returns the DAL's int. Nothing here checks that oldBarCode
        /// exists or that newBarCode is unused.
        /// </summary>
        public int UpdateBarCode(string oldBarCode, string newBarCode)
        {
            return mdcRoomDAL.UpdateBarCode(oldBarCode, newBarCode);
        }


        #endregion
        #endregion
    }
}
