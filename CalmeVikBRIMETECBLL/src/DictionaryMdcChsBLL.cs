/*
 * Gives access to DictionaryMdcChs records through one DictionaryMdcChsDAL field. Listing,
 * incremental fetch, insert, update, delete and lookup by code are forwarded unchanged. Two
 * methods add logic. GetDictionaryMdcChsMaxNo turns the MaxNo column of the first row into an int.
 * IsExistDictionaryMdcChs reduces a query on four fields to true or false.
 */
using System;
using System.Data;

using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    public class DictionaryMdcChsBLL
    {
        /// <summary>
        /// Created with each DictionaryMdcChsBLL and used by all of its methods.
        /// </summary>
        DictionaryMdcChsDAL dictionaryMdcChsDAL = new DictionaryMdcChsDAL();

        /// <summary>
        /// 获取字典中药数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDictionaryMdcChs()
        {
            return dictionaryMdcChsDAL.GetDictionaryMdcChs();
        }
        /// <summary>
        /// 增量取最新药品字典数据。
        /// </summary>
        /// <returns></returns>
        public DataTable GetNewDictionaryMdcChs()
        {
            // Only forwards to the DAL. Which rows count as new is decided by the DAL query.
            return dictionaryMdcChsDAL.GetNewDictionaryMdcChs();
        }

        public int Update(DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcChsDAL.Update(dictionaryMdc);
        }
        public int Insert(DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcChsDAL.Insert(dictionaryMdc);
        }
        public int Delete(int id)
        {
            return dictionaryMdcChsDAL.Delete(id);
        }
        public DataTable GetGetDictionaryMdcChsByChsCode(string chsCode)
        {
            return dictionaryMdcChsDAL.GetGetDictionaryMdcChsByChsCode(chsCode);
        }
        /// <summary>
        /// 取药品字典最大编码值
        /// </summary>
        /// <returns></returns>
        public int GetDictionaryMdcChsMaxNo()
        {
            DataTable dt = dictionaryMdcChsDAL.GetDictionaryMdcChsMaxNo();
            // Row 0 is read without a count check, so the query must return at least one row. A
            // DBNull MaxNo makes Convert.ToInt32 throw InvalidCastException.
            return System.Convert.ToInt32(dt.Rows[0]["MaxNo"]);
        }
        /// <summary>
        /// 判断药品是否存在 通过药品名称、规格、生产地、生产厂家单位来判断
        /// </summary>
        /// <param name="name"></param>
        /// <param name="standards"></param>
        /// <param name="productionAreaCode"></param>
        /// <param name="unitCode"></param>
        /// <returns></returns>
        public bool IsExistDictionaryMdcChs(string name, string standards, string productionAreaCode, string unitCode)
        {
            DataTable dt = dictionaryMdcChsDAL.IsExistDictionaryMdcChs(name, standards, productionAreaCode, unitCode);
            // All four values are matched together, so a record differing only in unit code is not
            // found. Any number of matching rows, including duplicates, gives true.
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else {
                return false;
            
            }
           
        }
    }
}
