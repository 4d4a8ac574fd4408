/*
 * Passes outpatient fee item lookups and writes through to one OutPatientsFeesDAL instance,
 * returning its tables and counts unchanged. GetNewCode is the method with its own logic. It reads
 * the current highest number from the same DAL query that GetOutPatientsFeesMaxCode returns raw,
 * adds one, and formats the result as a code at least three digits long.
 */
using System;
using System.Data;

using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    public class OutPatientsFeesBLL
    {
        private OutPatientsFeesDAL outPatientsFeesDAL = new OutPatientsFeesDAL();

        #region 数据库业务操作
        /// <summary>
        /// 按门诊费用名称查询
        /// </summary>
        /// <param name="name">费用名称</param>
        /// <returns>门诊收费项目信息</returns>
        public DataTable GetOutPatientsFees(string name)
        {
            return outPatientsFeesDAL.GetOutPatientsFees(name);
        }

        /// <summary>
        /// 按门诊费用编号查询
        /// </summary>
        /// <param name="code">门诊费用编号</param>
        /// <returns>门诊费用</returns>
        public DataTable GetOutPatientsFeesByCode(string code)
        {
            return outPatientsFeesDAL.GetOutPatientsFeesByCode(code);
        }

        /// <summary>
        /// 插入门诊费用信息
        /// </summary>
        /// <param name="outPatientsFees">门诊费用项目</param>
        /// <returns></returns>
        public int Insert(OutPatientsFees outPatientsFees)
        {
            return outPatientsFeesDAL.Insert(outPatientsFees);
        }

        /// <summary>
        /// 更新门诊费用信息
        /// </summary>
        /// <param name="outPatientsFees">门诊费用项目</param>
        /// <returns></returns>
        public int Update(OutPatientsFees outPatientsFees)
        {
            return outPatientsFeesDAL.Update(outPatientsFees);
        }

        /// <summary>
        /// 删除门诊费用项目
        /// </summary>
        /// <param name="code">费用项目编号</param>
        /// <returns></returns>
        public int Delete(string code)
        {
            return outPatientsFeesDAL.Delete(code);
        }

        /// <summary>
        /// 获得门诊费用
        /// </summary>
        /// <returns>门诊费用</returns>
        public DataTable GetOutPatientsFees()
        {
            return outPatientsFeesDAL.GetOutPatientsFees();
        }

        /// <summary>
        /// 通过药品编号获得门诊费用
        /// </summary>
        /// <param name="chsCode">药品编号</param>
        /// <returns>门诊费用项目</returns>
        public DataTable GetOutPatientsFeesByChs(string chsCode)
        {
            // The drug code goes to a separate DAL query from the fee-name and fee-code lookups
            // above.
            return outPatientsFeesDAL.GetOutPatientsFeesByChs(chsCode);
        }


        /// <summary>
        /// 获取门诊费用中的最大编号
        /// </summary>
        /// <returns></returns>
        public DataTable GetOutPatientsFeesMaxCode()
        {
            // Returns the raw table. GetNewCode reads the MaxNo column from its first row.
            return outPatientsFeesDAL.GetOutPatientsFeesMaxCode();
        }

        /// <summary>
        /// 获得门诊费用类型新的编码
        /// </summary>
        /// <returns>新的编码</returns>
        public string GetNewCode()
        {
            // No rows leave currNo at 0, giving "001", and a MaxNo of 41 gives "042". The "000"
            // format only pads, so 999 becomes "1000". Convert.ToInt32 throws FormatException for
            // an empty or non-numeric MaxNo, such as a DBNull cell.
            int currNo = 0;
            DataTable dt = outPatientsFeesDAL.GetOutPatientsFeesMaxCode();
            if (dt.Rows.Count > 0)
            {
                currNo = Convert.ToInt32(dt.Rows[0]["MaxNo"].ToString());

            }
            currNo++;
            return currNo.ToString("000");
        }


        #endregion
    }
}
