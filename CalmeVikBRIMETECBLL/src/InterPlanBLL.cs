using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;

namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// Thin business layer over InterPlanDAL. Every method passes its arguments through unchanged
    /// and returns the DAL result as is, so no validation, defaulting or transaction handling
    /// happens at this level.
    /// </summary>
    public class InterPlanBLL
    {
        //创建DAL对象
        private InterPlanDAL interPlanDal = new InterPlanDAL();


        #region 数据库业务操作
        /// <summary>
        /// 获得所有货位未设置的药品
        /// </summary>
        /// <returns>药品信息</returns>
        public DataTable GetInterPlanBySFNull()
        {
            return interPlanDal.GetInterPlanBySFNull();
        }

        /// <summary>
        /// 更新货位表
        /// </summary>
        /// <param name="interPlan">货位实体类</param>
        /// <param name="barCode">要修改的货位</param>
        /// <param name="name">要修改的药品</param>
        /// <returns></returns>
        public int Update(InterPlan interPlan,string barCode,string name)
        {
            // As the parameter docs describe, barCode and name pick out the row to change. This is
            // separate from the new values carried in interPlan, so the key can differ from the
            // entity's own fields.
            return interPlanDal.Update(interPlan,barCode,name);
        }

        /// <summary>
        /// 获取指定药品类型的货位未设置的药品信息
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <returns>药品信息</returns>
        public DataTable GetInterPlanBySFNull(string typeCode)
        {
            return interPlanDal.GetInterPlanBySFNull(typeCode);
        }

        /// <summary>
        /// 获取指定生产厂家的集合
        /// </summary>
        /// <param name="supplyFactoryCode">生产厂家</param>
        /// <returns>货位信息</returns>
        public DataTable GetInterPlanBySF(string supplyFactoryCode)
        {
            return interPlanDal.GetInterPlanBySF(supplyFactoryCode);
        }

        /// <summary>
        /// 获取指定药品类型、生产厂家的集合
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="supplyFactoryCode">生产厂家编号</param>
        /// <returns>货位信息</returns>
        public DataTable GetInterPlanBySF(string typeCode, string supplyFactoryCode)
        {
            return interPlanDal.GetInterPlanBySF(typeCode, supplyFactoryCode);
        }

        /// <summary>
        /// 获得药品编码获取货位信息
        /// </summary>
        /// <param name="chsCode">药品编码</param>
        /// <returns>货位信息LIST</returns>
        public DataTable GetInterPlanByChsCode(string chsCode)
        {
            return interPlanDal.GetInterPlanByChsCode(chsCode);
        }

        /// <summary>
        /// 获取所有货位信息
        /// </summary>
        /// <returns>货位信息LIST</returns>
        public DataTable GetInterPlan()
        {
            return interPlanDal.GetInterPlan();
        }

        /// <summary>
        /// 获取指定药品类型的集合
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <returns>货位信息LIST</returns>
        public DataTable GetInterPlan(string typeCode)
        {
            return interPlanDal.GetInterPlan(typeCode);
        }

        /// <summary>
        /// 新增货位表
        /// </summary>
        /// <param name="interPlan">货位实体类</param>
        /// <returns></returns>
        public int Insert(InterPlan interPlan)
        {
            return interPlanDal.Insert(interPlan);
        }

        /// <summary>
        /// 更新货位表
        /// </summary>
        /// <param name="interPlan"> 货位实体类</param>
        /// <returns></returns>
        public int Update(InterPlan interPlan)
        {
            return interPlanDal.Update(interPlan);
        }

        /// <summary>
        ///  删除商品公司进货计划表中指定商品的信息:国家监管码与药品名称
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <param name="name">药品名称</param>
        /// <returns></returns>
        public int Delete(string barCode, string name)
        {
            // Both barCode and name are handed to the DAL, so the delete is narrowed by the pair
            // rather than by either value alone.
            return interPlanDal.Delete(barCode, name);
        }

        /// <summary>
        /// 删除商品公司进货计划表中的信息
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // This overload passes no filter, and its summary describes clearing the plan table.
            // Keep it distinct from Delete(barCode, name) when calling.
            return interPlanDal.Delete();
        }

        /// <summary>
        /// 商品公司进货计划表中指定商品是否已存在
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <param name="name">药品名称</param>
        /// <returns></returns>
        public bool IsExistName(string barCode, string name)
        {
            // Returns the DAL answer directly. Callers can use it with the same barCode and name
            // pair before Insert.
            return interPlanDal.IsExistName(barCode, name);
        }
        #endregion
    }
}
