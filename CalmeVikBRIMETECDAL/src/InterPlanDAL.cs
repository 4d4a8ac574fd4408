/*
 * Reads and writes the InterPlan table of drug purchase plans, where each row is keyed by BarCode
 * plus Name. Every query method builds only a WHERE fragment and passes it to Select, which places
 * it between the shared column list and the shared ordering. Each lookup result therefore carries
 * the same columns: the stored codes plus names resolved from BaseInfo by sub-select. Write
 * methods build their parameter arrays through Values, so the order of the ? placeholders in each
 * statement must match that array position by position. Null string arguments are bound as empty
 * strings throughout.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.DAL.Properties;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// InterPlan数据访问类：药品进货计划，键为BarCode+Name
    /// </summary>
    public class InterPlanDAL
    {
        /// <summary>
        /// 计划行及类型、单位、生产厂家、供应商、剂型名称(列同InterPlanView)
        /// </summary>
        private const string PLAN_SELECT = "select (select Name from BaseInfo where MdsType='X' and NodeType='FL' and Code=InterPlan.TypeCode) as Type,InterPlan.Name,"
            + "(select Name from BaseInfo where MdsType='X' and NodeType='DW' and Code=InterPlan.UnitCode) as Unit,InterPlan.[Count],InterPlan.Price,"
            + "(select Name from BaseInfo where MdsType='X' and NodeType='SC' and Code=InterPlan.ProductionFactoryCode) as ProductionFactory,InterPlan.LicenseTitle,InterPlan.Standards,"
            + "(select Name from BaseInfo where MdsType='X' and NodeType='GY' and Code=InterPlan.SupplyFactoryCode) as SupplyFactory,InterPlan.InDate,InterPlan.BarCode,InterPlan.TypeCode,"
            + "InterPlan.DrugFormCode,(select Name from BaseInfo where MdsType='X' and NodeType='JX' and Code=InterPlan.DrugFormCode) as DrugForm,InterPlan.UnitCode,"
            + "InterPlan.ProductionFactoryCode,InterPlan.SupplyFactoryCode,InterPlan.ChsCode,InterPlan.Worker from InterPlan";

        /// <summary>
        /// The leading space lets this follow either a WHERE fragment or nothing. Rows come out
        /// grouped by type code, then by name within each type.
        /// </summary>
        private const string ORDER = " order by InterPlan.TypeCode,InterPlan.Name";

        public InterPlanDAL()
        {
        }

        /// <summary>
        /// The where argument must be empty or begin with a space and "where", because it is
        /// concatenated directly between PLAN_SELECT and ORDER.
        /// </summary>
        private DataTable Select(string where, params OleDbParameter[] parameters)
        {
            // Hands the InterPlanTime setting to SQLHelper before every plan query, so each query
            // method picks it up without repeating the call.
            SQLHelper.SetOpenDBTime(Settings.Default.InterPlanTime);
            return SQLHelper.ExecuteDataTable(PLAN_SELECT + where + ORDER, parameters);
        }

        /// <summary>
        /// 获得所有供应商为空的计划
        /// </summary>
        public DataTable GetInterPlanBySFNull()
        {
            // A plan counts as having no supplier when the code is either NULL or an empty string.
            // Both checks are needed, because writes here store a missing supplier as an empty
            // string.
            return Select(" where (IsNull(InterPlan.SupplyFactoryCode) or InterPlan.SupplyFactoryCode='')");
        }

        /// <summary>
        /// 指定药品类型的供应商为空的计划
        /// </summary>
        public DataTable GetInterPlanBySFNull(string typeCode)
        {
            // Placeholders are matched by position, not by the parameter name. A null typeCode
            // becomes an empty string, so it matches only rows whose TypeCode is empty.
            return Select(" where (IsNull(InterPlan.SupplyFactoryCode) or InterPlan.SupplyFactoryCode='') and InterPlan.TypeCode=?", new OleDbParameter("@TypeCode", typeCode ?? string.Empty));
        }

        /// <summary>
        /// 指定供应商的计划
        /// </summary>
        public DataTable GetInterPlanBySF(string supplyFactoryCode)
        {
            return Select(" where InterPlan.SupplyFactoryCode=?", new OleDbParameter("@SupplyFactoryCode", supplyFactoryCode ?? string.Empty));
        }

        /// <summary>
        /// 指定药品类型、供应商的计划
        /// </summary>
        public DataTable GetInterPlanBySF(string typeCode, string supplyFactoryCode)
        {
            // The parameters are added in the same order as the two ? marks: type first, then
            // supplier.
            return Select(" where InterPlan.TypeCode=? and InterPlan.SupplyFactoryCode=?",
                new OleDbParameter("@TypeCode", typeCode ?? string.Empty), new OleDbParameter("@SupplyFactoryCode", supplyFactoryCode ?? string.Empty));
        }

        /// <summary>
        /// 拼音码以chsCode开头的计划
        /// </summary>
        public DataTable GetInterPlanByChsCode(string chsCode)
        {
            // This is a prefix match: "ab" is sent as "ab%". A null or empty chsCode is sent as
            // "%", which matches every row with a non-null ChsCode.
            return Select(" where InterPlan.ChsCode like ?", new OleDbParameter("@ChsCode", (chsCode ?? string.Empty) + "%"));
        }

        /// <summary>
        /// 所有计划
        /// </summary>
        public DataTable GetInterPlan()
        {
            // An empty fragment leaves the query unfiltered, but ORDER still sorts the result.
            return Select("");
        }

        /// <summary>
        /// 指定药品类型的计划
        /// </summary>
        public DataTable GetInterPlan(string typeCode)
        {
            return Select(" where InterPlan.TypeCode=?", new OleDbParameter("@TypeCode", typeCode ?? string.Empty));
        }

        /// <summary>
        /// 新增计划
        /// </summary>
        public int Insert(InterPlan interPlan)
        {
            // The column list ends with BarCode and Name because Values places those two keys
            // last. The 14 columns line up with the 14 parameters.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into InterPlan(TypeCode,ChsCode,Price,[Count],UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,InDate,DrugFormCode,Worker,BarCode,Name)"
                + " values(?,?,?,?,?,?,?,?,?,?,?,?,?,?)", Values(interPlan, interPlan.BarCode, interPlan.Name));
        }

        /// <summary>
        /// 更新计划：键为实体的BarCode+Name
        /// </summary>
        public int Update(InterPlan interPlan)
        {
            // The same 14-parameter array is used here, but its last two entries land in the WHERE
            // clause. This overload can therefore change every column except the key itself.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update InterPlan set TypeCode=?,ChsCode=?,Price=?,[Count]=?,UnitCode=?,LicenseTitle=?,Standards=?,ProductionFactoryCode=?,"
                + "SupplyFactoryCode=?,InDate=?,DrugFormCode=?,Worker=? where BarCode=? and Name=?", Values(interPlan, interPlan.BarCode, interPlan.Name));
        }

        /// <summary>
        /// 更新原BarCode=barCode、Name=name的计划
        /// </summary>
        public int Update(InterPlan interPlan, string barCode, string name)
        {
            // Values gets the old key, so the old barCode and name fill the last two slots, which
            // are bound to the WHERE clause.
            OleDbParameter[] values = Values(interPlan, barCode, name);
            // The array is two slots longer, to make room for the new BarCode and Name at the
            // front. For example, 14 values become 16 parameters.
            OleDbParameter[] parameters = new OleDbParameter[values.Length + 2];
            parameters[0] = new OleDbParameter("@NewBarCode", interPlan.BarCode ?? string.Empty);
            parameters[1] = new OleDbParameter("@NewName", interPlan.Name ?? string.Empty);
            // Shifts the 14 values into slots 2 to 15, after the new key. This matches the
            // placeholder order "BarCode=?,Name=?,TypeCode=?…where BarCode=? and Name=?".
            values.CopyTo(parameters, 2);
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update InterPlan set BarCode=?,Name=?,TypeCode=?,ChsCode=?,Price=?,[Count]=?,UnitCode=?,LicenseTitle=?,Standards=?,"
                + "ProductionFactoryCode=?,SupplyFactoryCode=?,InDate=?,DrugFormCode=?,Worker=? where BarCode=? and Name=?", parameters);
        }

        /// <summary>
        /// 计划各列的参数，最后为键barCode、name
        /// </summary>
        private static OleDbParameter[] Values(InterPlan interPlan, string barCode, string name)
        {
            // The order of this array is a contract with all three write statements, so reordering
            // it breaks Insert and both Update overloads. Price, Count and InDate are passed as
            // they are. Every string is bound as an empty string when null.
            return new OleDbParameter[] {
                new OleDbParameter("@TypeCode", interPlan.TypeCode ?? string.Empty), new OleDbParameter("@ChsCode", interPlan.ChsCode ?? string.Empty),
                new OleDbParameter("@Price", interPlan.Price), new OleDbParameter("@Count", interPlan.Count),
                new OleDbParameter("@UnitCode", interPlan.UnitCode ?? string.Empty), new OleDbParameter("@LicenseTitle", interPlan.LicenseTitle ?? string.Empty),
                new OleDbParameter("@Standards", interPlan.Standards ?? string.Empty), new OleDbParameter("@ProductionFactoryCode", interPlan.ProductionFactoryCode ?? string.Empty),
                new OleDbParameter("@SupplyFactoryCode", interPlan.SupplyFactoryCode ?? string.Empty), new OleDbParameter("@InDate", interPlan.InDate),
                new OleDbParameter("@DrugFormCode", interPlan.DrugFormCode ?? string.Empty), new OleDbParameter("@Worker", interPlan.Worker ?? string.Empty),
                new OleDbParameter("@BarCode", barCode ?? string.Empty), new OleDbParameter("@Name", name ?? string.Empty) };
        }

        /// <summary>
        /// 删除指定商品的计划:国家监管码与药品名称
        /// </summary>
        public int Delete(string barCode, string name)
        {
            // Only a row matching both BarCode and Name is removed. Plans with the same bar code
            // but a different name are kept.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InterPlan where BarCode=? and Name=?",
                new OleDbParameter("@BarCode", barCode ?? string.Empty), new OleDbParameter("@Name", name ?? string.Empty));
        }

        /// <summary>
        /// 删除所有计划
        /// </summary>
        public int Delete()
        {
            // No condition: this removes every plan row.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InterPlan");
        }

        /// <summary>
        /// 指定商品是否已在计划中
        /// </summary>
        public bool IsExistName(string barCode, string name)
        {
            DataTable dt = SQLHelper.ExecuteDataTable("select BarCode from InterPlan where BarCode=? and Name=?",
                new OleDbParameter("@BarCode", barCode ?? string.Empty), new OleDbParameter("@Name", name ?? string.Empty));
            // Returns true when one or more rows match. Duplicate keys also give true.
            return dt.Rows.Count > 0;
        }
    }
}
