/*
 * Serves the herbal medicine room: stock warnings, lookups by code, ID and type, insert, update
 * and delete of room entries, and data for an Excel export. Almost every call is forwarded to one
 * MdcChsRoomDAL. The methods with logic reshape query results into a one-row table of warning
 * counts, a next ID and a typed view of one entry. A cleanup removes the batch records of each
 * unsold entry through MdcChsBatchBLL. Many queries come in pairs, one of them also taking a
 * typeCode, and both pass their text to the DAL as given.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.DAL;

namespace CalmeVik.BRIMETEC.BLL
{
    public class MdcChsRoomBLL
    {
        /// <summary>
        /// The DAL instance every method here uses.
        /// </summary>
        MdcChsRoomDAL mdcChsRoomDAL = new MdcChsRoomDAL();
        /// <summary>
        /// Used only by AdjustData, to delete batch records.
        /// </summary>
        MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();

        #region 药品导出Excel
        /// <summary>
        /// 查找药品库药品
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable ToMdcRoomExcel(string where)
        {
            // The where text goes to the DAL unchanged, so the caller builds the whole filter.
            return mdcChsRoomDAL.ToMdcRoomExcel(where);
        }
        #endregion

        #region Z用中--药品警示
        /// <summary>
        /// 药品库存过少
        /// </summary>
        /// <returns></returns>
        public DataTable GetZLittleMdc()
        {
            return mdcChsRoomDAL.GetZLittleMdc();
        }
        /// <summary>
        /// 药品库存已出完
        /// </summary>
        /// <returns></returns>
        public DataTable GetZNotInStorage()
        {
            return mdcChsRoomDAL.GetZNotInStorage();
        }
        /// <summary>
        /// 药品价格未设置
        /// </summary>
        /// <returns></returns>
        public DataTable GetZNoPrice()
        {
            return mdcChsRoomDAL.GetZNoPrice();
        }
        /// <summary>
        /// 药品库存超值
        /// </summary>
        /// <returns></returns>
        public DataTable GetZNoMinStorage()
        {
            return mdcChsRoomDAL.GetZNoMinStorage();
        }
        /// <summary>
        ///药品已停用
        /// </summary>
        /// <returns></returns>
        public DataTable GetZStop()
        {
            return mdcChsRoomDAL.GetZStop();
        }
        /// <summary>
        /// 中心药品基本信息警示
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsMsgInfo()
        {
            // Builds one row of five warning counts. Each count is the first cell of its count
            // query, or "0" when that query returns no rows. The columns are added without a type,
            // so they are string columns and each count is stored as text. Cells are set by name,
            // so filling them in a different order than the columns were declared has no effect.
            DataTable counts;
            DataTable result = new DataTable();
            result.Columns.Add("ZLittleMdc");
            result.Columns.Add("ZNotInStorage");
            result.Columns.Add("ZNoPrice");
            result.Columns.Add("ZNoMinStorage");
            result.Columns.Add("ZStop");
            DataRow drNew = result.NewRow();
            counts = mdcChsRoomDAL.GetZNoMinStorageCount();
            if (counts.Rows.Count > 0)
            {
                // A database null in the first cell stays null in the row rather than becoming
                // "0".
                drNew["ZNoMinStorage"] = counts.Rows[0][0];
            }
            else
            {
                drNew["ZNoMinStorage"] = "0";
            }
            counts = mdcChsRoomDAL.GetZNoPriceCount();
            if (counts.Rows.Count > 0)
            {
                drNew["ZNoPrice"] = counts.Rows[0][0];
            }
            else
            {
                drNew["ZNoPrice"] = "0";
            }
            counts = mdcChsRoomDAL.GetZNotInStorageCount();
            if (counts.Rows.Count > 0)
            {
                drNew["ZNotInStorage"] = counts.Rows[0][0];
            }
            else
            {
                drNew["ZNotInStorage"] = "0";
            }
            counts = mdcChsRoomDAL.GetZLittleMdcCount();
            if (counts.Rows.Count > 0)
            {
                drNew["ZLittleMdc"] = counts.Rows[0][0];
            }
            else
            {
                drNew["ZLittleMdc"] = "0";
            }
            // The ZStop column takes its value from GetStopCount.
            counts = mdcChsRoomDAL.GetStopCount();
            if (counts.Rows.Count > 0)
            {
                drNew["ZStop"] = counts.Rows[0][0];
            }
            else
            {
                drNew["ZStop"] = "0";
            }

            // Without this Add the filled row would not be part of the returned table.
            result.Rows.Add(drNew);
            return result;
        }
        #endregion

        public DataTable GetInStorageByChsCode(string chsCode)
        {
            return mdcChsRoomDAL.GetInStorageByChsCode(chsCode);
        }

        public DataTable GetInStorageByID(string id)
        {
            return mdcChsRoomDAL.GetInStorageByID(id);
        }

        public int Update_BatchMng(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomDAL.Update_BatchMng(mdcRoom);
        }

        #region 获取无库存无零头出售的药品(返回代码)
        public DataTable GetNoStorageRange(string typeCode, string where)
        {
            return mdcChsRoomDAL.GetNoStorageRange(typeCode, where);
        }
        public DataTable GetNoStorageRange(string where)
        {
            return mdcChsRoomDAL.GetNoStorageRange(where);
        }
        #endregion

        #region 获取未声明拆零药品(返回ID, 避免和getMdcTable重复 简化GetBarCodeByID(string id, string where)刷新程序)
        public DataTable GetNoFraction(string typeCode, string where)
        {
            return mdcChsRoomDAL.GetNoFraction(typeCode, where);
        }
        public DataTable GetNoFraction(string where)
        {
            return mdcChsRoomDAL.GetNoFraction(where);
        }
        #endregion

        #region 未设置出售价格的药品 (返回ID)
        public DataTable GetNoOutPrice(string typeCode, string where)
        {
            return mdcChsRoomDAL.GetNoOutPrice(typeCode, where);
        }
        public DataTable GetNoOutPrice(string where)
        {
            return mdcChsRoomDAL.GetNoOutPrice(where);
        }
        #endregion

        #region 未声明出售药品(返回ID)
        public DataTable GetUnSell(string typeCode, string where)
        {
            return mdcChsRoomDAL.GetUnSell(typeCode, where);
        }
        public DataTable GetUnSell(string where)
        {
            return mdcChsRoomDAL.GetUnSell(where);
        }
        #endregion

        /// <summary>
        /// 去除已入未分药品
        /// </summary>
        public void AdjustData()
        {
            // Asks for the unsold entries with an empty where text, then deletes the batch records
            // for each returned ID one by one. The room entries themselves are not deleted here,
            // and an empty result does nothing.
            DataTable table = mdcChsRoomDAL.GetUnSell("");
            foreach (DataRow row in table.Rows)
            {
                string id = row["ID"].ToString();
                // The count returned by each delete is not checked.
                mdcChsBatchBLL.Delete(id);
            }
        }

        /// <summary>
        /// 获取新ID
        /// </summary>
        /// <returns></returns>
        public int GetNewID()
        {
            // Returns the largest stored ID plus one, or 1 when there is no row or MaxID is empty;
            // a MaxID of 57 gives 58. MaxID must parse as an int.
            int no = 0;
            DataTable table = mdcChsRoomDAL.GetMaxID();
            if (table.Rows.Count > 0 && table.Rows[0]["MaxID"].ToString() != "")
            {
                no = int.Parse(table.Rows[0]["MaxID"].ToString());
            }
            no++;
            return no;
        }

        #region 药品库表操作
        /// <summary>
        /// 获取中药药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsRoom(string where)
        {
            // The where text reaches the DAL as given.
            return mdcChsRoomDAL.GetMdcChsRoom(where);
        }
       
        /// <summary>
        /// 获取出售量
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns></returns>
        public DataTable GetSell(string id)
        {
            return mdcChsRoomDAL.GetSell(id);
        }

        /// <summary>
        /// 获取出售量
        /// </summary>
        /// <param name="id"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public DataTable GetBatchSell(string id, DateTime inDate)
        {
            return mdcChsRoomDAL.GetBatchSell(id,inDate);
        }

        /// <summary>
        /// 根据药品代码得药品
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetMdcChsRoomByChsCode(string chsCode)
        {
            return mdcChsRoomDAL.GetMdcChsRoomByChsCode(chsCode);
        }

        /// <summary>
        /// 获取库存药品
        /// </summary>
        /// <param name="typeCode"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetMdcChsRoom(string typeCode, string where)
        {
            // Both typeCode and where reach the DAL as given.
            return mdcChsRoomDAL.GetMdcChsRoom(typeCode, where);
        }

        /// <summary>
        /// 增加药品
        /// </summary>
        /// <param name="mdcRoom"></param>
        /// <returns></returns>
        public int Insert(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomDAL.Insert(mdcRoom);
        }

        /// <summary>
        /// 修改药品
        /// </summary>
        /// <param name="mdcRoom"></param>
        /// <returns></returns>
        public int Update(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomDAL.Update(mdcRoom);
        }

        /// <summary>
        /// 修改药品
        /// </summary>
        /// <param name="mdcRoom"></param>
        /// <returns></returns>
        public int UpdateInfo(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomDAL.UpdateInfo(mdcRoom);
        }

        /// <summary>
        /// 删除药品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            return mdcChsRoomDAL.Delete(id);
        }
        /// <summary>
        /// 删除药品
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return mdcChsRoomDAL.Delete();
        }
        /// <summary>
        /// 确认药品是否存在
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsExistID(string id)
        {
            // Runs the same query as GetMdcChsRoomByCode, so an entry exists when that lookup
            // returns at least one row.
            DataTable table = mdcChsRoomDAL.GetMdcChsRoomByCode(id);
            if (table.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据代码获取药品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MdcChsRoomView GetMdcChsRoomByCode(string id)
        {
            // When nothing matches, the result is a new, unfilled view rather than null, so the
            // object alone does not show a miss.
            MdcChsRoomView mdcR = new MdcChsRoomView();
            DataTable table = mdcChsRoomDAL.GetMdcChsRoomByCode(id);
            if (table.Rows.Count > 0)
            {
                // Only the first row is read if several match.
                DataRow row = table.Rows[0];
                mdcR.ID = row["ID"].ToString();
                mdcR.ChsCode = row["ChsCode"].ToString();
                // bool.Parse accepts only True or False text, so a null or numeric value throws
                // here; int.Parse on the two storage limits throws the same way on non-numbers.
                mdcR.IsDiscount = bool.Parse(row["IsDiscount"].ToString());
                mdcR.IsFraction = bool.Parse(row["IsFraction"].ToString());
                mdcR.IsUnSell = bool.Parse(row["IsUnSell"].ToString());
                mdcR.MaxStorage = int.Parse(row["MaxStorage"].ToString());
                mdcR.MinStorage = int.Parse(row["MinStorage"].ToString());
                mdcR.Name = row["Name"].ToString();
                // The ProductionFactoryCode and ProductionFactory columns fill the view's
                // ProductionAreaCode and ProductionArea properties.
                mdcR.ProductionAreaCode = row["ProductionFactoryCode"].ToString();
                mdcR.Standards = row["Standards"].ToString();
                mdcR.TypeCode = row["TypeCode"].ToString();
                mdcR.UnitCode = row["UnitCode"].ToString();
                mdcR.ProductionArea = row["ProductionFactory"].ToString();
                mdcR.Unit = row["Unit"].ToString();
                mdcR.Type = row["Type"].ToString();
            }
            return mdcR;
        }

        /// <summary>
        /// 入库计划药品信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetInPlanRoom()
        {
            return mdcChsRoomDAL.GetInPlanRoom();
        }
        public DataTable GetInPlanRoom(string typeCode)
        {
            return mdcChsRoomDAL.GetInPlanRoom(typeCode);
        }
        #endregion
    }
}
