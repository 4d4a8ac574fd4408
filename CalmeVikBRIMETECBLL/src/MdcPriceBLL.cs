using System;
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// Description:	MdcPrice业务逻辑类
    /// </summary>
    public class MdcPriceBLL
    {
        MdcPriceDAL mdcPriceDAL = new MdcPriceDAL();

        /// <summary>
        /// 修改药品价格
        /// </summary>
        /// <param name="mdcPrice"></param>
        /// <returns></returns>
        public int UpdateMdcPrice(MdcPrice mdcPrice)
        {
            return mdcPriceDAL.UpdateMdcPrice(mdcPrice);
        }

        /// <summary>
        /// 查询药品指定的价格
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public DataTable SelectMdcPrice(string barCode,string code)
        {
            return mdcPriceDAL.SelectMdcPrice(barCode,code);
        }
        /// <summary>
        /// 增加价格
        /// </summary>
        /// <param name="mdcPrice"></param>
        /// <returns></returns>
        public int Insert(MdcPrice mdcPrice)
        {
            return mdcPriceDAL.Insert(mdcPrice);
        }

        /// <summary>
        /// 删除价格
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Without a bar code this clears every price; the overload below clears only one bar
            // code.
            return mdcPriceDAL.Delete();
        }

        /// <summary>
        /// 删除价格
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public int Delete(string barCode)
        {
            return mdcPriceDAL.Delete(barCode);
        }

        /// <summary>
        /// 获取药品的价格
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcPrice(string barCode)
        {
            return mdcPriceDAL.GetMdcPrice(barCode);
        }
        /// <summary>
        /// 获取药品指定的价格
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public float GetMdcPrice(string barCode, string priceCode)
        {
            // A missing price row returns 0, so callers cannot tell "no price" apart from a price
            // of zero.
            float price = 0;
            DataTable table = mdcPriceDAL.GetMdcPrice(barCode, priceCode);
            if (table.Rows.Count > 0)
            {
                // Convert.ToSingle throws if the Price column is DBNull.
                price = Convert.ToSingle(table.Rows[0]["Price"]);
            }
            return price;
        }

        /// <summary>
        /// 备份MdcPrice数据，一律采用临时表存放
        /// </summary>
        public int BackUpCurBatch()
        {
            return mdcPriceDAL.BackUpCurBatch();
        }

        /// <summary>
        /// 恢复MdcPrice数据，从临时表中用INSERT INTO命令导入MdcPrice
        /// </summary>
        public int RestoreCurBatch()
        {
            return mdcPriceDAL.RestoreCurBatch();
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            return mdcPriceDAL.DropCurBatch();
        }
    }
}
