/*
 * Maintains SupplyMdc records through one SupplyMdcDAL field. New records get the next number
 * after the DAL's maximum ID, and the by-ID helpers wrap the id in a quoted WHERE clause.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.DAL;

namespace CalmeVik.BRIMETEC.BLL
{
    public class SupplyMdcBLL
    {
        SupplyMdcDAL supplyMdcDAL = new SupplyMdcDAL();

        public int InsertSupplyMdc(SupplyMdc supplyMdc)
        {

            // The ID is the current maximum plus one, stored as text; a maximum of 41 gives "42".
            supplyMdc.ID = Convert.ToString(supplyMdcDAL.GetMaxID() + 1);
            return supplyMdcDAL.InsertSupplyMdc(supplyMdc);
        }

        public int UpdateSupplyMdc(SupplyMdc supplyMdc)
        {
            return supplyMdcDAL.UpdateSupplyMdc(supplyMdc);
        }
        public DataTable GetSupplyMdc(string strSQLWhere)
        {
            return supplyMdcDAL.GetSupplyMdc(strSQLWhere);
        }

        public DataTable GetSupplyMdcByID(string id)
        {
            // A null id becomes empty and single quotes are doubled before being placed in the
            // literal.
            return supplyMdcDAL.GetSupplyMdc(string.Format(" where id='{0}'", (id ?? "").Replace("'", "''")));
        }

        public int DeleteSupplyMdc(string strSqlWhere)
        {
            return supplyMdcDAL.DeleteSupplyMdc(strSqlWhere);
        }

        public int DeleteSupplyMdcByID(string id)
        {
            return supplyMdcDAL.DeleteSupplyMdc(string.Format(" where id='{0}'", (id ?? "").Replace("'", "''")));
        }
        public int GetMaxID()
        {
            // Returns the next free ID, not the maximum itself, so the result matches what
            // InsertSupplyMdc assigns.
            return supplyMdcDAL.GetMaxID()+1;
        }
    }
}
