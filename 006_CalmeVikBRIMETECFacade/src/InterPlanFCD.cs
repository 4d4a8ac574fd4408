using System.Data;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 采购计划、供应药品与供货商
    /// </summary>
    public class InterPlanFCD
    {
        private InterPlanBLL interPlanBLL = new InterPlanBLL();
        private InterChsPlanBLL interChsPlanBLL = new InterChsPlanBLL();
        private SupplyMdcBLL supplyMdcBLL = new SupplyMdcBLL();
        private SupplyMdcChsBLL supplyMdcChsBLL = new SupplyMdcChsBLL();
        private SupplyFactoryMdcBLL supplyFactoryMdcBLL = new SupplyFactoryMdcBLL();
        private SupplyFactoryMdcChsBLL supplyFactoryMdcChsBLL = new SupplyFactoryMdcChsBLL();

        #region 西药采购计划
        public DataTable GetInterPlan()
        {
            return interPlanBLL.GetInterPlan();
        }
        public DataTable GetInterPlan(string typeCode)
        {
            return interPlanBLL.GetInterPlan(typeCode);
        }
        public DataTable GetInterPlanBySFNull()
        {
            return interPlanBLL.GetInterPlanBySFNull();
        }
        public DataTable GetInterPlanBySFNull(string typeCode)
        {
            return interPlanBLL.GetInterPlanBySFNull(typeCode);
        }
        public DataTable GetInterPlanBySF(string supplyFactoryCode)
        {
            return interPlanBLL.GetInterPlanBySF(supplyFactoryCode);
        }
        public DataTable GetInterPlanBySF(string typeCode, string supplyFactoryCode)
        {
            return interPlanBLL.GetInterPlanBySF(typeCode, supplyFactoryCode);
        }
        public DataTable GetInterPlanByChsCode(string chsCode)
        {
            if (SysDispositionFCD.ChsCodeLike)
            {
                chsCode = "%" + chsCode;
            }
            return interPlanBLL.GetInterPlanByChsCode(chsCode);
        }
        public int DeleteInterPlan(string barCode, string name)
        {
            return interPlanBLL.Delete(barCode, name);
        }
        public int DeleteInterPlan()
        {
            return interPlanBLL.Delete();
        }
        public int UpdateInterPlan(InterPlan interPlan)
        {
            return interPlanBLL.Update(interPlan);
        }
        #endregion

        #region 中药采购计划
        public DataTable GetInterChsPlan()
        {
            return interChsPlanBLL.GetInterChsPlan();
        }
        public DataTable GetInterChsPlan(string typeCode)
        {
            return interChsPlanBLL.GetInterChsPlan(typeCode);
        }
        public DataTable GetInterChsPlanBySFNull()
        {
            return interChsPlanBLL.GetInterChsPlanBySFNull();
        }
        public DataTable GetInterChsPlanBySFNull(string typeCode)
        {
            return interChsPlanBLL.GetInterChsPlanBySFNull(typeCode);
        }
        public DataTable GetInterChsPlanBySF(string supplyFactoryCode)
        {
            return interChsPlanBLL.GetInterChsPlanBySF(supplyFactoryCode);
        }
        public DataTable GetInterChsPlanBySF(string typeCode, string supplyFactoryCode)
        {
            return interChsPlanBLL.GetInterChsPlanBySF(typeCode, supplyFactoryCode);
        }
        public DataTable GetInterChsPlanByChsCode(string chsCode)
        {
            if (SysDispositionFCD.ChsCodeLike)
            {
                chsCode = "%" + chsCode;
            }
            return interChsPlanBLL.GetInterChsPlanByChsCode(chsCode);
        }
        public int DeleteInterChsPlan(string chsMdcID, string name)
        {
            return interChsPlanBLL.Delete(chsMdcID, name);
        }
        public int DeleteInterChsPlan()
        {
            return interChsPlanBLL.Delete();
        }
        public int UpdateInterChsPlan(InterChsPlan interChsPlan)
        {
            return interChsPlanBLL.Update(interChsPlan);
        }
        #endregion

        #region 供应药品
        public DataTable GetSupplyMdc(string strSQLWhere)
        {
            return supplyMdcBLL.GetSupplyMdc(strSQLWhere);
        }
        public DataTable GetSupplyMdcChs(string strSQLWhere)
        {
            return supplyMdcChsBLL.GetSupplyMdcChs(strSQLWhere);
        }
        public int DeleteSupplyMdc(string strSqlWhere)
        {
            return supplyMdcBLL.DeleteSupplyMdc(strSqlWhere);
        }
        public int DeleteSupplyMdcChs(string strSqlWhere)
        {
            return supplyMdcChsBLL.DeleteSupplyMdcChs(strSqlWhere);
        }
        #endregion

        #region 供货商
        public DataTable GetSupplyFactoryMdc()
        {
            return supplyFactoryMdcBLL.Select();
        }
        public DataTable GetSupplyFactoryMdcChs()
        {
            return supplyFactoryMdcChsBLL.Select();
        }
        public bool IsExistSupplyFactory(string supplyFactoryCode)
        {
            return supplyFactoryMdcBLL.IsExistSupplyFactory(supplyFactoryCode);
        }
        public bool IsExistSupplyFactoryChs(string supplyFactoryCode)
        {
            return supplyFactoryMdcChsBLL.IsExistSupplyFactory(supplyFactoryCode);
        }
        public int UpdateSupplyFactoryMdc(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcBLL.Update(sfMdc);
        }
        public int InsertSupplyFactoryMdc(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcBLL.Insert(sfMdc);
        }
        public int UpdateSupplyFactoryMdcChs(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcChsBLL.Update(sfMdc);
        }
        public int InsertSupplyFactoryMdcChs(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcChsBLL.Insert(sfMdc);
        }
        public int DeleteSupplyFactoryMdc(string strSqlWhere)
        {
            return supplyFactoryMdcBLL.Delete(strSqlWhere);
        }
        public int DeleteSupplyFactoryMdcChs(string strSqlWhere)
        {
            return supplyFactoryMdcChsBLL.Delete(strSqlWhere);
        }
        #endregion
    }
}
