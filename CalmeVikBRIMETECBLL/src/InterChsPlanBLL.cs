using System.Data;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.DAL;

namespace CalmeVik.BRIMETEC.BLL
{
    public class InterChsPlanBLL
    {
        InterChsPlanDAL interChsPlanDAL = new InterChsPlanDAL();

        /// <summary>
        /// Changes the plan row named by id and name, unlike the single-argument Update below.
        /// </summary>
        public int Update(InterChsPlan interPlan, string id, string name)
        {
            return interChsPlanDAL.Update(interPlan, id, name);
        }

        /// <summary>
        /// 获取供应商为空的入库计划
        /// </summary>
        /// <returns></returns>
        public DataTable GetInterChsPlanBySFNull()
        {
            return interChsPlanDAL.GetInterChsPlanBySFNull();
        }

        /// <summary>
        /// 获取供应商为空的入库计划
        /// </summary>
        /// <returns></returns>
        public DataTable GetInterChsPlanBySFNull(string typeCode)
        {
            return interChsPlanDAL.GetInterChsPlanBySFNull(typeCode);
        }

        /// <summary>
        /// 根据【供应商】查询入库计划
        /// </summary>
        /// <param name="SupplyFactoryCode"></param>
        /// <returns></returns>
        public DataTable GetInterChsPlanBySF(string SupplyFactoryCode)
        {
            return interChsPlanDAL.GetInterChsPlanBySF(SupplyFactoryCode);
        }
        public DataTable GetInterChsPlanBySF(string typeCode, string supplyFactoryCode)
        {
            return interChsPlanDAL.GetInterChsPlanBySF(typeCode, supplyFactoryCode);
        }
        
        /// <summary>
        /// 根据药品代码获费用明细
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetInterChsPlanByChsCode(string chsCode)
        {
            return interChsPlanDAL.GetInterChsPlanByChsCode(chsCode);
        }

        /// <summary>
        /// 获取入库计划
        /// </summary>
        /// <returns></returns>
        public DataTable GetInterChsPlan()
        {
            return interChsPlanDAL.GetInterChsPlan();
        }
        public DataTable GetInterChsPlan(string typeCode)
        {
            return interChsPlanDAL.GetInterChsPlan(typeCode);
        }

        /// <summary>
        /// 添加入库计划
        /// </summary>
        /// <param name="interPlan"></param>
        /// <returns></returns>
        public int Insert(InterChsPlan interPlan)
        {
            return interChsPlanDAL.Insert(interPlan);
        }

        /// <summary>
        /// 修改入库计划
        /// </summary>
        /// <param name="interPlan"></param>
        /// <returns></returns>
        public int Update(InterChsPlan interPlan)
        {
            return interChsPlanDAL.Update(interPlan);
        }

        /// <summary>
        /// 删除入库计划
        /// </summary>
        /// <param name="chsMdcID"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int Delete(string chsMdcID, string name)
        {
            return interChsPlanDAL.Delete(chsMdcID, name);
        }

        /// <summary>
        /// 删除入库计划(所有)
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Takes no key and deletes every purchase plan.
            return interChsPlanDAL.Delete();
        }

        /// <summary>
        /// 判断入库【药品名】种类是否存在
        /// </summary>
        /// <param name="chsMdcID"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsExistName(string chsMdcID, string name)
        {
            // The kind counts as present only when the herbal ID and the name match together.
            return interChsPlanDAL.IsExistName(chsMdcID,name);
        }
    }
}
