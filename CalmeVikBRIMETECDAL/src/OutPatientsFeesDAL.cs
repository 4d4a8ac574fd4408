/*
 * Reads and writes the outpatient fee item table through SQLHelper, using OLE DB parameters. Every
 * read reuses one SELECT string, which adds the department name and the category name from
 * BaseInfo. Insert and Update share one parameter array, so both statements list their columns in
 * the same order with Code last. Nulls are sent as DBNull through P. GetOutPatientsFeesMaxCode
 * gives the largest existing code, from which a caller can derive the next one.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    ///<summary>
    ///门诊收费项目OutPatientsFees的数据访问，带科室、类别名称（OutPatientsFeeView）
    ///</summary>
    public class OutPatientsFeesDAL
    {
        /// <summary>
        /// Maps a C# null to DBNull.Value, so a missing field is stored as SQL NULL rather than
        /// failing. OLE DB binds "?" markers by position, so the name is only a label.
        /// </summary>
        private static OleDbParameter P(string name, object value)
        {
            return new OleDbParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// The two correlated subqueries look up names in BaseInfo: NodeType 'KS' gives the
        /// department and 'LB' gives the category. Each yields NULL when no BaseInfo row matches
        /// the code. The trailing space lets callers append "where ..." or "order by ..." directly.
        /// </summary>
        private const string SELECT = "select Code,Name,ChsCode,Price,Unit,SubjectStudioCode,"
            + "(select Name from BaseInfo where MdsType='M' and NodeType='KS' and BaseInfo.Code=OutPatientsFees.SubjectStudioCode) as SubjectStudio,TypeCode,"
            + "(select Name from BaseInfo where MdsType='M' and NodeType='LB' and BaseInfo.Code=OutPatientsFees.TypeCode) as Type,IsMemberDiscount "
            + "from OutPatientsFees ";

        ///<summary>
        /// 按名称查询（包含匹配）
        ///</summary>
        public DataTable GetOutPatientsFees(string name)
        {
            // The pattern is "%" + name + "%". A null name concatenates as empty, giving "%%",
            // which matches every non-null Name.
            return SQLHelper.ExecuteDataTable(SELECT + "where Name like ? order by Code", P("@Name", "%" + name + "%"));
        }

        ///<summary>
        /// 按编号查询
        ///</summary>
        public DataTable GetOutPatientsFeesByCode(string code)
        {
            return SQLHelper.ExecuteDataTable(SELECT + "where Code=?", P("@Code", code));
        }

        ///<summary>
        /// 插入
        ///</summary>
        public int Insert(OutPatientsFees outPatientsFees)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into OutPatientsFees(Name,ChsCode,Price,Unit,SubjectStudioCode,TypeCode,IsMemberDiscount,Code) values(?,?,?,?,?,?,?,?)",
                Parameters(outPatientsFees));
        }

        ///<summary>
        /// 按编号修改
        ///</summary>
        public int Update(OutPatientsFees outPatientsFees)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update OutPatientsFees set Name=?,ChsCode=?,Price=?,Unit=?,SubjectStudioCode=?,TypeCode=?,IsMemberDiscount=? where Code=?",
                Parameters(outPatientsFees));
        }

        /// <summary>
        /// The order must match the "?" order in both Insert and Update, since binding is
        /// positional. Moving Code away from last place would shift every value into the wrong
        /// column.
        /// </summary>
        private static OleDbParameter[] Parameters(OutPatientsFees f)
        {
            return new OleDbParameter[] { P("@Name", f.Name), P("@ChsCode", f.ChsCode), P("@Price", f.Price), P("@Unit", f.Unit),
                P("@SubjectStudioCode", f.SubjectStudioCode), P("@TypeCode", f.TypeCode), P("@IsMemberDiscount", f.IsMemberDiscount), P("@Code", f.Code) };
        }

        ///<summary>
        /// 按编号删除
        ///</summary>
        public int Delete(string code)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from OutPatientsFees where Code=?", P("@Code", code));
        }

        ///<summary>
        /// 全部收费项目
        ///</summary>
        public DataTable GetOutPatientsFees()
        {
            // Passes null for the parameters because the statement has no "?" markers.
            return SQLHelper.ExecuteDataTable(SELECT + "order by Code", null);
        }

        ///<summary>
        /// 按拼音码查询（前缀匹配）
        ///</summary>
        public DataTable GetOutPatientsFeesByChs(string chsCode)
        {
            // Only a trailing "%" is added, so "ab" matches "abc" but not "xab". A null chsCode
            // becomes "%" and matches every non-null ChsCode.
            return SQLHelper.ExecuteDataTable(SELECT + "where ChsCode like ? order by Code", P("@ChsCode", chsCode + "%"));
        }

        ///<summary>
        /// 最大编号，列MaxNo（编号是三位数字文本），没有项目时为0
        ///</summary>
        public DataTable GetOutPatientsFeesMaxCode()
        {
            // max() over text compares strings, which orders correctly only while codes have the
            // same width. For example, "009" and "010" give "010". On an empty table, max is NULL,
            // and iif turns it into the text '0'.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(max(Code)),'0',max(Code)) as MaxNo from OutPatientsFees", null);
        }
    }
}
