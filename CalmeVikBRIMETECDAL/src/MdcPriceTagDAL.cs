/*
 * Keeps price tag rows in MdcPriceTag, addressed by bar code in Update and in Delete(barCode).
 * Each row stores text such as category, unit and manufacturer name, plus the sale price, rather
 * than codes. Insert and Update copy these values from an MdcPriceTag object, so a stored tag only
 * changes when Update runs again.
 */
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 药品价签(MdcPriceTag)数据访问
    /// </summary>
    public class MdcPriceTagDAL
    {
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcPriceTag");
        }

        public int Delete(string barCode)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcPriceTag where BarCode=?",
                new OleDbParameter("@BarCode", barCode));
        }

        public DataTable GetMdcPriceTag()
        {
            // Returns all tags, ordered by bar code.
            return SQLHelper.ExecuteDataTable("select * from MdcPriceTag order by BarCode");
        }

        public DataTable GetMdcPriceTag(string barCode)
        {
            return SQLHelper.ExecuteDataTable("select * from MdcPriceTag where BarCode=?",
                new OleDbParameter("@BarCode", barCode));
        }

        public int Insert(MdcPriceTag mdcPrice)
        {
            // Fills eight marks in column order. BarCode is first here but last in Update.
            string sql = "insert into MdcPriceTag(BarCode,Type,Name,LicenseTitle,Standards,ProductionFactory,Unit,OutPrice) values(?,?,?,?,?,?,?,?)";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@BarCode", mdcPrice.BarCode),
                new OleDbParameter("@Type", mdcPrice.Type),
                new OleDbParameter("@Name", mdcPrice.Name),
                new OleDbParameter("@LicenseTitle", mdcPrice.LicenseTitle),
                new OleDbParameter("@Standards", mdcPrice.Standards),
                new OleDbParameter("@ProductionFactory", mdcPrice.ProductionFactory),
                new OleDbParameter("@Unit", mdcPrice.Unit),
                new OleDbParameter("@OutPrice", mdcPrice.OutPrice));
        }

        public int Update(MdcPriceTag mdcPrice)
        {
            // BarCode is the key and the final mark, so it is the last parameter. Returns 0 if no
            // tag has that bar code.
            string sql = "update MdcPriceTag set Type=?,Name=?,LicenseTitle=?,Standards=?,ProductionFactory=?,Unit=?,OutPrice=? where BarCode=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@Type", mdcPrice.Type),
                new OleDbParameter("@Name", mdcPrice.Name),
                new OleDbParameter("@LicenseTitle", mdcPrice.LicenseTitle),
                new OleDbParameter("@Standards", mdcPrice.Standards),
                new OleDbParameter("@ProductionFactory", mdcPrice.ProductionFactory),
                new OleDbParameter("@Unit", mdcPrice.Unit),
                new OleDbParameter("@OutPrice", mdcPrice.OutPrice),
                new OleDbParameter("@BarCode", mdcPrice.BarCode));
        }
    }
}
