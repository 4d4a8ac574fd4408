/*
 * Reads and writes the Chinese-medicine drug dictionary DictionaryMdcChs, adding unit and
 * production-area names looked up in BaseInfo. Inserts and updates share one parameter builder
 * whose order fits both statements. Insert relies on the caller to take MaxNo from
 * GetDictionaryMdcChsMaxNo and add one.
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
    ///中药药品字典DictionaryMdcChs的数据访问，带单位、产地名称（DictionaryMdcChsView）
    ///</summary>
    public class DictionaryMdcChsDAL
    {
        private static OleDbParameter P(string name, object value)
        {
            // Unlike ChsParameters.Of, a null value is sent as DBNull, so null fields are stored
            // as database nulls rather than empty text.
            return new OleDbParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// Each name comes from a correlated subquery on BaseInfo with MdsType 'Z'; a code with no
        /// match gives a null name. The trailing space lets callers append "where" or "order by"
        /// directly.
        /// </summary>
        private const string SELECT = "select No,Name,ChsCode,UnitCode,Standards,ProductionAreaCode,IsSysMdc,"
            + "(select Name from BaseInfo where MdsType='Z' and NodeType='DW' and BaseInfo.Code=DictionaryMdcChs.UnitCode) as Unit,"
            + "(select Name from BaseInfo where MdsType='Z' and NodeType='CD' and BaseInfo.Code=DictionaryMdcChs.ProductionAreaCode) as ProductionArea "
            + "from DictionaryMdcChs ";

        ///<summary>
        /// 全部中药字典
        ///</summary>
        public DataTable GetDictionaryMdcChs()
        {
            // Passes the DictionaryMdcChsTime setting to SQLHelper.SetOpenDBTime before the query
            // runs; GetNewDictionaryMdcChs does the same.
            SQLHelper.SetOpenDBTime(Settings.Default.DictionaryMdcChsTime);
            return SQLHelper.ExecuteDataTable(SELECT + "order by No", null);
        }

        ///<summary>
        /// 增量取最新字典：用户在系统字典之外新增的药品（IsSysMdc为否）
        ///</summary>
        public DataTable GetNewDictionaryMdcChs()
        {
            SQLHelper.SetOpenDBTime(Settings.Default.DictionaryMdcChsTime);
            return SQLHelper.ExecuteDataTable(SELECT + "where IsSysMdc=0 order by No", null);
        }

        ///<summary>
        /// 按No修改
        ///</summary>
        public int Update(DictionaryMdcChs dictionaryMdc)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update DictionaryMdcChs set Name=?,ChsCode=?,UnitCode=?,Standards=?,ProductionAreaCode=?,IsSysMdc=? where No=?",
                Parameters(dictionaryMdc));
        }

        ///<summary>
        /// 新增，No由调用者按最大No加一给出
        ///</summary>
        public int Insert(DictionaryMdcChs dictionaryMdc)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into DictionaryMdcChs(Name,ChsCode,UnitCode,Standards,ProductionAreaCode,IsSysMdc,No) values(?,?,?,?,?,?,?)",
                Parameters(dictionaryMdc));
        }

        /// <summary>
        /// The values run from Name through IsSysMdc and then No. That order fits both the update,
        /// whose last ? is in "where No=?", and the insert, whose column list puts No last.
        /// </summary>
        private static OleDbParameter[] Parameters(DictionaryMdcChs d)
        {
            return new OleDbParameter[] { P("@Name", d.Name), P("@ChsCode", d.ChsCode), P("@UnitCode", d.UnitCode), P("@Standards", d.Standards),
                P("@ProductionAreaCode", d.ProductionAreaCode), P("@IsSysMdc", d.IsSysMdc), P("@No", d.No) };
        }

        ///<summary>
        /// 按No删除
        ///</summary>
        public int Delete(int id)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from DictionaryMdcChs where No=?", P("@No", id));
        }

        ///<summary>
        /// 按拼音码查询（前缀匹配）
        ///</summary>
        public DataTable GetGetDictionaryMdcChsByChsCode(string chsCode)
        {
            // A null chsCode becomes "%" and returns the whole dictionary.
            return SQLHelper.ExecuteDataTable(SELECT + "where ChsCode like ? order by No", P("@ChsCode", chsCode + "%"));
        }

        ///<summary>
        /// 最大No，列MaxNo，字典为空时为0
        ///</summary>
        public DataTable GetDictionaryMdcChsMaxNo()
        {
            // On an empty table max(No) is null and iif turns it into 0, so the first new No is 1.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(max(No)),0,max(No)) as MaxNo from DictionaryMdcChs", null);
        }

        ///<summary>
        /// 同名称、规格、产地、单位的字典记录
        ///</summary>
        public DataTable IsExistDictionaryMdcChs(string name, string standards, string productionAreaCode, string unitCode)
        {
            // A null argument is sent as DBNull, and "=" never matches null, so such a call finds
            // no rows even when the stored values are null too.
            return SQLHelper.ExecuteDataTable("select No from DictionaryMdcChs where Name=? and Standards=? and ProductionAreaCode=? and UnitCode=?",
                P("@Name", name), P("@Standards", standards),
                P("@ProductionAreaCode", productionAreaCode), P("@UnitCode", unitCode));
        }
    }
}
