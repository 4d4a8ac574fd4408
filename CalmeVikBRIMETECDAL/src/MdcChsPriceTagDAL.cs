/*
 * Inserts, updates, deletes and reads price tag rows in MdcChsPriceTag, keyed by ID; each tag
 * holds its own type, name, standards, production area, unit and sale price values.
 */
using System.Data;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 中药价签（MdcChsPriceTag）数据访问
    /// </summary>
    public class MdcChsPriceTagDAL
    {
        public int Insert(MdcChsPriceTag mdcPrice)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "insert into MdcChsPriceTag(ID,Type,Name,Standards,ProductionArea,Unit,OutPrice) values(?,?,?,?,?,?,?)",
                ChsParameters.Of(mdcPrice.ID, mdcPrice.Type, mdcPrice.Name, mdcPrice.Standards, mdcPrice.ProductionArea,
                    mdcPrice.Unit, mdcPrice.OutPrice));
        }

        public int Update(MdcChsPriceTag mdcPrice)
        {
            // ID comes last to fill the where placeholder; the tag's ID is not changed.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update MdcChsPriceTag set Type=?,Name=?,Standards=?,ProductionArea=?,Unit=?,OutPrice=? where ID=?",
                ChsParameters.Of(mdcPrice.Type, mdcPrice.Name, mdcPrice.Standards, mdcPrice.ProductionArea, mdcPrice.Unit,
                    mdcPrice.OutPrice, mdcPrice.ID));
        }

        public int Delete()
        {
            // Removes every price tag.
            return SQLHelper.ExecuteNonQuery("delete from MdcChsPriceTag");
        }

        public int Delete(string id)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcChsPriceTag where ID=?", ChsParameters.Of(id));
        }

        public DataTable GetMdcPriceTag(string id)
        {
            return SQLHelper.ExecuteDataTable("select * from MdcChsPriceTag where ID=?", ChsParameters.Of(id));
        }

        public DataTable GetMdcPriceTag()
        {
            // All tags with every column, in ID order.
            return SQLHelper.ExecuteDataTable("select * from MdcChsPriceTag order by ID");
        }
    }
}
