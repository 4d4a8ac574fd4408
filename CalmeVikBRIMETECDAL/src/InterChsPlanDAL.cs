/*
 * Every read goes through Select, which calls SetOpenDBTime with InterChsPlanTime and then runs
 * PLAN_SELECT, a caller-supplied where fragment and ORDER joined together. Writes share Values,
 * which builds twelve parameters in column order with the two key values, ChsMdcID and Name, last.
 * Insert and both Update overloads write their SQL to match that order. Null string values are
 * replaced by an empty string before binding, so a null argument matches or stores '' rather than
 * NULL.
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
    /// InterChsPlan数据访问类：中药进货计划，键为ChsMdcID+Name
    /// </summary>
    public class InterChsPlanDAL
    {
        /// <summary>
        /// 计划行及类型、单位、产地、供应商名称(列同InterChsPlanView)
        /// </summary>
        private const string PLAN_SELECT = "select (select Name from BaseInfo where MdsType='Z' and NodeType='FL' and Code=InterChsPlan.TypeCode) as Type,InterChsPlan.Name,"
            + "(select Name from BaseInfo where MdsType='Z' and NodeType='DW' and Code=InterChsPlan.UnitCode) as Unit,InterChsPlan.[Count],InterChsPlan.Price,"
            + "(select Name from BaseInfo where MdsType='Z' and NodeType='CD' and Code=InterChsPlan.ProductionAreaCode) as ProductionArea,InterChsPlan.Standards,"
            + "(select Name from BaseInfo where MdsType='Z' and NodeType='GY' and Code=InterChsPlan.SupplyFactoryCode) as SupplyFactory,InterChsPlan.InDate,InterChsPlan.ChsMdcID,"
            + "InterChsPlan.TypeCode,InterChsPlan.UnitCode,InterChsPlan.ProductionAreaCode,InterChsPlan.SupplyFactoryCode,InterChsPlan.ChsCode,InterChsPlan.Worker from InterChsPlan";

        /// <summary>
        /// This sort, type code and then name, is appended to every read after any where fragment.
        /// </summary>
        private const string ORDER = " order by InterChsPlan.TypeCode,InterChsPlan.Name";

        public InterChsPlanDAL()
        {
        }

        /// <summary>
        /// where must be empty or begin with a space, because it is concatenated directly between
        /// PLAN_SELECT and ORDER.
        /// </summary>
        private DataTable Select(string where, params OleDbParameter[] parameters)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InterChsPlanTime);
            return SQLHelper.ExecuteDataTable(PLAN_SELECT + where + ORDER, parameters);
        }

        /// <summary>
        /// 更新原ChsMdcID=id、Name=name的计划
        /// </summary>
        public int Update(InterChsPlan interPlan, string id, string name)
        {
            OleDbParameter[] values = Values(interPlan, id, name);
            // Two extra slots at the front hold the new ChsMdcID and Name for the set list. Values
            // fills the rest, and its last two entries are the old id and name for the where
            // clause, 14 parameters in all.
            OleDbParameter[] parameters = new OleDbParameter[values.Length + 2];
            parameters[0] = new OleDbParameter("@NewChsMdcID", interPlan.ChsMdcID ?? string.Empty);
            parameters[1] = new OleDbParameter("@NewName", interPlan.Name ?? string.Empty);
            values.CopyTo(parameters, 2);
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update InterChsPlan set ChsMdcID=?,Name=?,TypeCode=?,ChsCode=?,Price=?,[Count]=?,UnitCode=?,Standards=?,"
                + "ProductionAreaCode=?,SupplyFactoryCode=?,InDate=?,Worker=? where ChsMdcID=? and Name=?", parameters);
        }

        /// <summary>
        /// 获取供应商为空的入库计划
        /// </summary>
        public DataTable GetInterChsPlanBySFNull()
        {
            // Treats a null supplier code and an empty one alike.
            return Select(" where (IsNull(InterChsPlan.SupplyFactoryCode) or InterChsPlan.SupplyFactoryCode='')");
        }

        /// <summary>
        /// 指定药品类型的供应商为空的计划
        /// </summary>
        public DataTable GetInterChsPlanBySFNull(string typeCode)
        {
            return Select(" where (IsNull(InterChsPlan.SupplyFactoryCode) or InterChsPlan.SupplyFactoryCode='') and InterChsPlan.TypeCode=?", new OleDbParameter("@TypeCode", typeCode ?? string.Empty));
        }

        /// <summary>
        /// 指定供应商的计划
        /// </summary>
        public DataTable GetInterChsPlanBySF(string supplyFactoryCode)
        {
            return Select(" where InterChsPlan.SupplyFactoryCode=?", new OleDbParameter("@SupplyFactoryCode", supplyFactoryCode ?? string.Empty));
        }

        /// <summary>
        /// 指定药品类型、供应商的计划
        /// </summary>
        public DataTable GetInterChsPlanBySF(string typeCode, string supplyFactoryCode)
        {
            return Select(" where InterChsPlan.TypeCode=? and InterChsPlan.SupplyFactoryCode=?",
                new OleDbParameter("@TypeCode", typeCode ?? string.Empty), new OleDbParameter("@SupplyFactoryCode", supplyFactoryCode ?? string.Empty));
        }

        /// <summary>
        /// 拼音码以chsCode开头的计划
        /// </summary>
        public DataTable GetInterChsPlanByChsCode(string chsCode)
        {
            // Prefix match: "dg" becomes "dg%". A null or empty chsCode becomes "%", which returns
            // every plan with a non-null ChsCode.
            return Select(" where InterChsPlan.ChsCode like ?", new OleDbParameter("@ChsCode", (chsCode ?? string.Empty) + "%"));
        }

        /// <summary>
        /// 所有计划
        /// </summary>
        public DataTable GetInterChsPlan()
        {
            // An empty fragment leaves only PLAN_SELECT and ORDER, so every plan is returned.
            return Select("");
        }

        /// <summary>
        /// 指定药品类型的计划
        /// </summary>
        public DataTable GetInterChsPlan(string typeCode)
        {
            return Select(" where InterChsPlan.TypeCode=?", new OleDbParameter("@TypeCode", typeCode ?? string.Empty));
        }

        /// <summary>
        /// 新增计划
        /// </summary>
        public int Insert(InterChsPlan interPlan)
        {
            // The column list ends with ChsMdcID and Name to match Values, which puts the key
            // parameters last.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into InterChsPlan(TypeCode,ChsCode,Price,[Count],UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,InDate,Worker,ChsMdcID,Name)"
                + " values(?,?,?,?,?,?,?,?,?,?,?,?)", Values(interPlan, interPlan.ChsMdcID, interPlan.Name));
        }

        /// <summary>
        /// 更新计划：键为实体的ChsMdcID+Name
        /// </summary>
        public int Update(InterChsPlan interPlan)
        {
            // The key comes from the entity itself, so this cannot change ChsMdcID or Name; use
            // the three-argument overload for that.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update InterChsPlan set TypeCode=?,ChsCode=?,Price=?,[Count]=?,UnitCode=?,Standards=?,ProductionAreaCode=?,"
                + "SupplyFactoryCode=?,InDate=?,Worker=? where ChsMdcID=? and Name=?", Values(interPlan, interPlan.ChsMdcID, interPlan.Name));
        }

        /// <summary>
        /// 计划各列的参数，最后为键chsMdcID、name
        /// </summary>
        private static OleDbParameter[] Values(InterChsPlan interPlan, string chsMdcID, string name)
        {
            // Price, Count and InDate are bound as given. Every string field falls back to an
            // empty string when null.
            return new OleDbParameter[] {
                new OleDbParameter("@TypeCode", interPlan.TypeCode ?? string.Empty), new OleDbParameter("@ChsCode", interPlan.ChsCode ?? string.Empty),
                new OleDbParameter("@Price", interPlan.Price), new OleDbParameter("@Count", interPlan.Count),
                new OleDbParameter("@UnitCode", interPlan.UnitCode ?? string.Empty), new OleDbParameter("@Standards", interPlan.Standards ?? string.Empty),
                new OleDbParameter("@ProductionAreaCode", interPlan.ProductionAreaCode ?? string.Empty), new OleDbParameter("@SupplyFactoryCode", interPlan.SupplyFactoryCode ?? string.Empty),
                new OleDbParameter("@InDate", interPlan.InDate), new OleDbParameter("@Worker", interPlan.Worker ?? string.Empty),
                new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty), new OleDbParameter("@Name", name ?? string.Empty) };
        }

        /// <summary>
        /// 删除指定中药的计划：药品编号与药品名称
        /// </summary>
        public int Delete(string chsMdcID, string name)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InterChsPlan where ChsMdcID=? and Name=?",
                new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty), new OleDbParameter("@Name", name ?? string.Empty));
        }

        /// <summary>
        /// 删除所有计划
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InterChsPlan");
        }

        /// <summary>
        /// 指定中药是否已在计划中
        /// </summary>
        public bool IsExistName(string chsMdcID, string name)
        {
            // Selects matching rows rather than a count, so one or more rows means the plan
            // exists.
            DataTable dt = SQLHelper.ExecuteDataTable("select ChsMdcID from InterChsPlan where ChsMdcID=? and Name=?",
                new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty), new OleDbParameter("@Name", name ?? string.Empty));
            return dt.Rows.Count > 0;
        }
    }
}
