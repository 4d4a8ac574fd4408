using System.Data;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.DAL;

namespace CalmeVik.BRIMETEC.BLL
{
    public class InterChsPlanBLL
    {
        InterChsPlanDAL interPlanDal = new InterChsPlanDAL();

        /// <summary>
        /// Changes the plan row named by id and name, unlike the single-argument Update below.
        /// </summary>
        public int Update(InterChsPlan interPlan, string id, string name)
        {
            return interPlanDal.Update(interPlan, id, name);
        }

        /// <summary>
        /// 获取供应商为空的入库计划
        /// </summary>
        /// <returns></returns>
        public DataTable GetInterChsPlanBySFNull()
        {
            return interPlanDal.GetInterChsPlanBySFNull();
        }

        /// <summary>
        /// 获取供应商为空的入库计划
        /// </summary>
        /// <returns></returns>
        public DataTable GetInterChsPlanBySFNull(string typeCode)
        {
            return interPlanDal.GetInterChsPlanBySFNull(typeCode);
        }

        /// <summary>
        /// 根据【供应商】查询入库计划
        /// </summary>
        /// <param name="SupplyFactoryCode"></param>
        /// <returns></returns>
        public DataTable GetInterChsPlanBySF(string SupplyFactoryCode)
        {
            return interPlanDal.GetInterChsPlanBySF(SupplyFactoryCode);
        }
        public DataTable GetInterChsPlanBySF(string typeCode, string supplyFactoryCode)
        {
            return interPlanDal.GetInterChsPlanBySF(typeCode, supplyFactoryCode);
        }
        
        /// <summary>
        /// 根据药品代码获费用明细
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetInterChsPlanByChsCode(string chsCode)
        {
            return interPlanDal.GetInterChsPlanByChsCode(chsCode);
        }

        /// <summary>
        /// 获取入库计划
        /// </summary>
        /// <returns></returns>
        public DataTable GetInterChsPlan()
        {
            return interPlanDal.GetInterChsPlan();
        }
        public DataTable GetInterChsPlan(string typeCode)
        {
            return interPlanDal.GetInterChsPlan(typeCode);
        }

        /// <summary>
        /// 添加入库计划
        /// </summary>
        /// <param name="interPlan"></param>
        /// <returns></returns>
        public int Insert(InterChsPlan interPlan)
        {
            return interPlanDal.Insert(interPlan);
        }

        /// <summary>
        /// 修改入库计划
        /// </summary>
        /// <param name="interPlan"></param>
        /// <returns></returns>
        public int Update(InterChsPlan interPlan)
        {
            return interPlanDal.Update(interPlan);
        }

        /// <summary>
        /// 删除入库计划
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int Delete(string barCode, string name)
        {
            return interPlanDal.Delete(barCode, name);
        }

        /// <summary>
        /// 删除入库计划(所有)
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Takes no key and deletes every purchase plan.
            return interPlanDal.Delete();
        }

        /// <summary>
        /// 判断入库【药品名】种类是否存在
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsExistName(string barCode, string name)
        {
            // The kind counts as present only when the bar code and the name match together.
            return interPlanDal.IsExistName(barCode,name);
        }
    }
}
