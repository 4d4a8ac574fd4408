/*
 * Reads and writes the western-medicine dictionary DictionaryMdc, which holds a bar code, license
 * title and drug form as well as name, unit and standards. Reads add unit, production-factory and
 * drug-form names from BaseInfo entries with MdsType 'X'. Insert and Update share one parameter
 * builder. New rows get their No from the caller, as MaxNo from GetDictionaryMdcMaxNo plus one.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DAL.Properties;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    ///<summary>
    ///西药药品字典DictionaryMdc的数据访问，带单位、生产厂家、剂型名称（DictionaryMdcView）
    ///</summary>
    public class DictionaryMdcDAL
    {
        private static OleDbParameter P(string name, object value)
        {
            // Null values go to the database as DBNull, not as empty text.
            return new OleDbParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// Each name is a correlated subquery on BaseInfo by NodeType DW, SC or JX; an unmatched
        /// code yields a null name. The trailing space lets callers append "where" or "order by".
        /// </summary>
        private const string SELECT = "select No,BarCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,IsSysMdc,DrugFormCode,"
            + "(select Name from BaseInfo where MdsType='X' and NodeType='DW' and BaseInfo.Code=DictionaryMdc.UnitCode) as Unit,"
            + "(select Name from BaseInfo where MdsType='X' and NodeType='SC' and BaseInfo.Code=DictionaryMdc.ProductionFactoryCode) as ProductionFactory,"
            + "(select Name from BaseInfo where MdsType='X' and NodeType='JX' and BaseInfo.Code=DictionaryMdc.DrugFormCode) as DrugForm "
            + "from DictionaryMdc ";

        ///<summary>
        /// 同名称、规格、生产厂家的字典记录
        ///</summary>
        public DataTable IsExistDictionaryMdc(string name, string standards, string productionFactoryCode)
        {
            // Arguments sent as DBNull never satisfy "=", so a null name, standards or factory
            // code finds no row.
            return SQLHelper.ExecuteDataTable("select No from DictionaryMdc where Name=? and Standards=? and ProductionFactoryCode=?",
                P("@Name", name), P("@Standards", standards),
                P("@ProductionFactoryCode", productionFactoryCode));
        }

        ///<summary>
        /// 最新西药字典：用户在系统字典之外新增的药品（IsSysMdc为否）
        ///</summary>
        public DataTable GetNewDictionaryMdc()
        {
            // Passes the DictionaryMdcTime setting to SQLHelper.SetOpenDBTime before querying;
            // GetDictionaryMdc does the same.
            SQLHelper.SetOpenDBTime(Settings.Default.DictionaryMdcTime);
            return SQLHelper.ExecuteDataTable(SELECT + "where IsSysMdc=0 order by No", null);
        }

        ///<summary>
        /// 全部西药字典
        ///</summary>
        public DataTable GetDictionaryMdc()
        {
            SQLHelper.SetOpenDBTime(Settings.Default.DictionaryMdcTime);
            return SQLHelper.ExecuteDataTable(SELECT + "order by No", null);
        }

        ///<summary>
        /// 按No修改
        ///</summary>
        public int Update(DictionaryMdc dictionaryMdc)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update DictionaryMdc set BarCode=?,Name=?,ChsCode=?,UnitCode=?,LicenseTitle=?,Standards=?,"
                + "ProductionFactoryCode=?,IsSysMdc=?,DrugFormCode=? where No=?", Parameters(dictionaryMdc));
        }

        ///<summary>
        /// 新增，No由调用者按最大No加一给出
        ///</summary>
        public int Insert(DictionaryMdc dictionaryMdc)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into DictionaryMdc(BarCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,"
                + "ProductionFactoryCode,IsSysMdc,DrugFormCode,No) values(?,?,?,?,?,?,?,?,?,?)", Parameters(dictionaryMdc));
        }

        /// <summary>
        /// Ten values with No last, which matches both the final "where No=?" of the update and the
        /// last column of the insert list.
        /// </summary>
        private static OleDbParameter[] Parameters(DictionaryMdc d)
        {
            return new OleDbParameter[] { P("@BarCode", d.BarCode), P("@Name", d.Name), P("@ChsCode", d.ChsCode), P("@UnitCode", d.UnitCode),
                P("@LicenseTitle", d.LicenseTitle), P("@Standards", d.Standards), P("@ProductionFactoryCode", d.ProductionFactoryCode),
                P("@IsSysMdc", d.IsSysMdc), P("@DrugFormCode", d.DrugFormCode), P("@No", d.No) };
        }

        ///<summary>
        /// 按No删除
        ///</summary>
        public int Delete(int id)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from DictionaryMdc where No=?", P("@No", id));
        }

        ///<summary>
        /// 按拼音码查询（前缀匹配）
        ///</summary>
        public DataTable GetDictionaryMdcByChsCode(string chsCode)
        {
            // A null chsCode becomes "%" and so returns every drug.
            return SQLHelper.ExecuteDataTable(SELECT + "where ChsCode like ? order by No", P("@ChsCode", chsCode + "%"));
        }

        ///<summary>
        /// 按条码查询
        ///</summary>
        public DataTable GetDictionaryMdcByBarCode(string barCode)
        {
            // Exact match on the bar code with no ordering; a null barCode is sent as DBNull and
            // returns no rows.
            return SQLHelper.ExecuteDataTable(SELECT + "where BarCode=?", P("@BarCode", barCode));
        }

        ///<summary>
        /// 最大No，列MaxNo，字典为空时为0
        ///</summary>
        public DataTable GetDictionaryMdcMaxNo()
        {
            // iif turns the null max of an empty table into 0, so the first inserted No is 1.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(max(No)),0,max(No)) as MaxNo from DictionaryMdc", null);
        }
    }
}
