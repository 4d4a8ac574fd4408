/*
 * Records returned medicines in the ReturnedMedicine table. Each row carries the original sale's
 * prices, count, discount, payment method, sale date and cashier, alongside the return date,
 * returning worker, unit and reason. Insert binds 13 positional parameters. The remaining methods
 * clear the table or copy it to ReturnedMedicineBak and back. They follow the same backup, restore
 * and drop order used for the retail tables.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// ReturnedMedicine数据访问类：退货药品
    /// </summary>
    public class ReturnedMedicineDAL
    {
        /// <summary>
        /// Keeps no state. Each call goes through SQLHelper.
        /// </summary>
        public ReturnedMedicineDAL()
        {
        }

        /// <summary>
        /// 新增退货药品
        /// </summary>
        public int Insert(ReturnedMedicine returnedMedicine)
        {
            // The thirteen "?" markers bind strictly in the column order shown. Inserting a column
            // means adding its parameter at the same position. Null strings are stored as empty
            // strings, and numbers and dates are sent as given.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into ReturnedMedicine(ConsumptionID,BarCode,InPrice,OutPrice,[Count],Discount,PayWay,RetailDate,RetailWorker,ReturnDate,ReturnWorker,UnitCode,Reason)"
                + " values(?,?,?,?,?,?,?,?,?,?,?,?,?)",
                new OleDbParameter("@ConsumptionID", returnedMedicine.ConsumptionID ?? string.Empty), new OleDbParameter("@BarCode", returnedMedicine.BarCode ?? string.Empty),
                new OleDbParameter("@InPrice", returnedMedicine.InPrice), new OleDbParameter("@OutPrice", returnedMedicine.OutPrice),
                new OleDbParameter("@Count", returnedMedicine.Count), new OleDbParameter("@Discount", returnedMedicine.Discount),
                new OleDbParameter("@PayWay", returnedMedicine.PayWay ?? string.Empty), new OleDbParameter("@RetailDate", returnedMedicine.RetailDate),
                new OleDbParameter("@RetailWorker", returnedMedicine.RetailWorker ?? string.Empty), new OleDbParameter("@ReturnDate", returnedMedicine.ReturnDate),
                new OleDbParameter("@ReturnWorker", returnedMedicine.ReturnWorker ?? string.Empty), new OleDbParameter("@UnitCode", returnedMedicine.UnitCode ?? string.Empty),
                new OleDbParameter("@Reason", returnedMedicine.Reason ?? string.Empty));
        }

        /// <summary>
        /// 删除所有退货药品
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from ReturnedMedicine");
        }

        /// <summary>
        /// 备份退货药品到临时表ReturnedMedicineBak
        /// </summary>
        public int BackUpCurBatch()
        {
            // "select into" creates ReturnedMedicineBak, so DropCurBatch must run before the next
            // backup.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into ReturnedMedicineBak from ReturnedMedicine");
        }

        /// <summary>
        /// 从临时表ReturnedMedicineBak用INSERT INTO导入ReturnedMedicine
        /// </summary>
        public int RestoreCurBatch()
        {
            // Appends to ReturnedMedicine without clearing it. Delete() first avoids duplicated
            // return rows.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into ReturnedMedicine select * from ReturnedMedicineBak");
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            // Removes the backup table. A restore after this point has nothing to read from.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table ReturnedMedicineBak");
        }
    }
}
