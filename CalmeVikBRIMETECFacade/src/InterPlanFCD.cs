/*
 * Gives the purchasing screens one object for Western and Chinese purchase plans, supplied
 * medicines, suppliers and the low-stock lists used for a system purchase. Nearly every method
 * forwards its arguments unchanged to one business-layer object and returns its DataTable, row
 * count or flag. The Western and Chinese halves mirror each other method for method, so a change
 * on one side usually has a twin on the other. The only logic of its own is in the pinyin-code
 * searches, which add a leading % when the shared ChsCodeLike setting is on.
 */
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
        /// <summary>
        /// One business object per table. Each is created with the facade and kept for its
        /// lifetime, so one instance can serve a whole form.
        /// </summary>
        private InterPlanBLL interPlanBLL = new InterPlanBLL();
        private InterChsPlanBLL interChsPlanBLL = new InterChsPlanBLL();
        private SupplyMdcBLL supplyMdcBLL = new SupplyMdcBLL();
        private SupplyMdcChsBLL supplyMdcChsBLL = new SupplyMdcChsBLL();
        private SupplyFactoryMdcBLL supplyFactoryMdcBLL = new SupplyFactoryMdcBLL();
        private SupplyFactoryMdcChsBLL supplyFactoryMdcChsBLL = new SupplyFactoryMdcChsBLL();

        #region 西药采购计划
        /// <summary>
        /// The parameterless overload fits a tree root from CommonFCD.GetMdcNodes, whose Tag is
        /// null. The overload below takes a category code such as a child node's Tag.
        /// </summary>
        public DataTable GetInterPlan()
        {
            return interPlanBLL.GetInterPlan();
        }
        public DataTable GetInterPlan(string typeCode)
        {
            return interPlanBLL.GetInterPlan(typeCode);
        }
        /// <summary>
        /// The BySFNull and BySF pairs follow the same pattern: one overload for all categories,
        /// and one that takes a category code first.
        /// </summary>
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
        /// <summary>
        /// With ChsCodeLike on, a leading %, the SQL wildcard for any leading text, is added, so
        /// abc becomes %abc. With it off, the code is passed as typed.
        /// </summary>
        public DataTable GetInterPlanByChsCode(string chsCode)
        {
            if (SysDispositionFCD.ChsCodeLike)
            {
                chsCode = "%" + chsCode;
            }
            return interPlanBLL.GetInterPlanByChsCode(chsCode);
        }
        /// <summary>
        /// Removes a plan line by bar code and name. The overload below passes no key at all to the
        /// business layer.
        /// </summary>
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
        /// <summary>
        /// Same % rule as the Western search. This copy, the one above and ToChsCodeLike in
        /// SellMedicineFCD must change together to keep the searches alike.
        /// </summary>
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
        /// <summary>
        /// The caller builds the where text, and it is handed on as is; these four methods add
        /// nothing to it.
        /// </summary>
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
        /// <summary>
        /// The existence checks let a caller choose between the Insert and Update methods below for
        /// the same supplier code.
        /// </summary>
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
        /// <summary>
        /// The Chinese supplier methods take the same SupplyFactoryMdc model as the Western ones,
        /// and only the business object differs.
        /// </summary>
        public int UpdateSupplyFactoryMdcChs(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcChsBLL.Update(sfMdc);
        }
        public int InsertSupplyFactoryMdcChs(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcChsBLL.Insert(sfMdc);
        }
        /// <summary>
        /// The caller writes the whole filter, so the rows removed are exactly those that filter
        /// selects.
        /// </summary>
        public int DeleteSupplyFactoryMdc(string strSqlWhere)
        {
            return supplyFactoryMdcBLL.Delete(strSqlWhere);
        }
        public int DeleteSupplyFactoryMdcChs(string strSqlWhere)
        {
            return supplyFactoryMdcChsBLL.Delete(strSqlWhere);
        }
        #endregion

        #region 计划编辑、供应登记编辑、系统采购
        /// <summary>
        /// These room objects serve only the two low-stock queries at the end of this region.
        /// </summary>
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        private MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();

        /// <summary>
        /// Usually checked before InsertInterPlan. The three-argument Update passes the bar code
        /// and name separately from the plan object.
        /// </summary>
        public bool IsExistInterPlan(string barCode, string name)
        {
            return interPlanBLL.IsExistName(barCode, name);
        }
        public int InsertInterPlan(InterPlan interPlan)
        {
            return interPlanBLL.Insert(interPlan);
        }
        public int UpdateInterPlan(InterPlan interPlan, string barCode, string name)
        {
            return interPlanBLL.Update(interPlan, barCode, name);
        }
        /// <summary>
        /// Chinese counterpart of the three methods above, keyed by chsMdcID and name instead of
        /// bar code.
        /// </summary>
        public bool IsExistInterChsPlan(string chsMdcID, string name)
        {
            return interChsPlanBLL.IsExistName(chsMdcID, name);
        }
        public int InsertInterChsPlan(InterChsPlan interChsPlan)
        {
            return interChsPlanBLL.Insert(interChsPlan);
        }
        public int UpdateInterChsPlan(InterChsPlan interChsPlan, string chsMdcID, string name)
        {
            return interChsPlanBLL.Update(interChsPlan, chsMdcID, name);
        }
        public int InsertSupplyMdc(SupplyMdc supplyMdc)
        {
            return supplyMdcBLL.InsertSupplyMdc(supplyMdc);
        }
        public int UpdateSupplyMdc(SupplyMdc supplyMdc)
        {
            return supplyMdcBLL.UpdateSupplyMdc(supplyMdc);
        }
        public int InsertSupplyMdcChs(SupplyMdcChs supplyMdcChs)
        {
            return supplyMdcChsBLL.InsertSupplyMdcChs(supplyMdcChs);
        }
        public int UpdateSupplyMdcChs(SupplyMdcChs supplyMdcChs)
        {
            return supplyMdcChsBLL.UpdateSupplyMdcChs(supplyMdcChs);
        }
        /// <summary>
        /// 库存少于最小库存的药品（系统采购）
        /// </summary>
        public DataTable GetLittleMdc()
        {
            // Western low stock comes from the room object's GetXLittleMdc, and the Chinese list
            // below comes from GetZLittleMdc.
            return mdcRoomBLL.GetXLittleMdc();
        }
        /// <summary>
        /// 库存少于最小库存的中药（系统采购）
        /// </summary>
        public DataTable GetLittleMdcChs()
        {
            return mdcChsRoomBLL.GetZLittleMdc();
        }
        #endregion
    }
}
