/*
 * Turns base-information tables into drop-down items and category trees, sums numeric grid columns
 * and hands out Chinese-medicine system IDs, all as static helpers. Each lookup asks a
 * business-layer object for a DataTable and passes it to ToBinds or ToNodes, which read the Name
 * and Code columns row by row. SellMedicineFCD reuses the internal ToBinds overloads with other
 * column names. The two business objects are static fields, created once and shared by every
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 各窗口共用的基础信息下拉项、分类树、表格合计和系统ID。
    /// </summary>
    public static class CommonFCD
    {
        /// <summary>
        /// Created when the class is first used and shared by every static method below; nothing
        /// here replaces them.
        /// </summary>
        private static BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        private static MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();

        /// <summary>
        /// 中药分类
        /// </summary>
        public static Bind[] GetMdsChsType()
        {
            return ToBinds(baseInfoBLL.GetChsMdsType());
        }

        /// <summary>
        /// 中药单位
        /// </summary>
        public static Bind[] GetMdsChsUnit()
        {
            return ToBinds(baseInfoBLL.GetBaseInfos('Z', "DW"));
        }

        /// <summary>
        /// 西药供货商
        /// </summary>
        public static Bind[] GetMdsSupplyFactory()
        {
            return ToBinds(baseInfoBLL.GetBaseInfos('X', "GY"));
        }

        /// <summary>
        /// 中药供货商
        /// </summary>
        public static Bind[] GetMdsChsSupplyFactory()
        {
            return ToBinds(baseInfoBLL.GetBaseInfos('Z', "GY"));
        }

        /// <summary>
        /// 西药分类树：根结点（Tag 为 null，表示全部）下每个分类一个结点（Tag 为分类代码）
        /// </summary>
        public static TreeNode GetMdcNodes()
        {
            return ToNodes(baseInfoBLL.GetMdsType());
        }

        /// <summary>
        /// 中药分类树
        /// </summary>
        public static TreeNode GetMdcChsNodes()
        {
            return ToNodes(baseInfoBLL.GetChsMdsType());
        }

        /// <summary>
        /// 表格 SUM 列的合计
        /// </summary>
        public static float GetSum(DataGridView grid)
        {
            return SumColumn(grid, "SUM");
        }

        /// <summary>
        /// 表格 Cost 列的合计
        /// </summary>
        public static float GetCost(DataGridView grid)
        {
            return SumColumn(grid, "Cost");
        }

        /// <summary>
        /// 表格 Fraction 列（积分）的合计
        /// </summary>
        public static float GetFraction(DataGridView grid)
        {
            return SumColumn(grid, "Fraction");
        }

        /// <summary>
        /// 新的中药系统ID
        /// </summary>
        public static int GetNewSysID()
        {
            return mdcChsRoomBLL.GetNewID();
        }

        /// <summary>
        /// 中药系统ID是否已分配
        /// </summary>
        public static bool IsSysExistID(string id)
        {
            return mdcChsRoomBLL.IsExistID(id);
        }

        /// <summary>
        /// Reads the default Name and Code columns. A table that lacks either column throws
        /// ArgumentException from the row indexer.
        /// </summary>
        internal static Bind[] ToBinds(DataTable dt)
        {
            return ToBinds(dt, "Name", "Code");
        }

        /// <summary>
        /// Copies rows in table order, so the drop-down order is the order the query returned. A
        /// DBNull cell becomes empty text through ToString, and an empty table gives an empty
        /// array, not null.
        /// </summary>
        internal static Bind[] ToBinds(DataTable dt, string nameColumn, string codeColumn)
        {
            List<Bind> binds = new List<Bind>();
            foreach (DataRow dr in dt.Rows)
            {
                binds.Add(new Bind(dr[nameColumn].ToString(), dr[codeColumn].ToString()));
            }
            return binds.ToArray();
        }

        /// <summary>
        /// Builds a two-level tree. The root is labelled 全部 and has no Tag, meaning no category
        /// filter, and it gets one child per row whose Tag is the code string. The root is marked
        /// expanded before it is returned.
        /// </summary>
        private static TreeNode ToNodes(DataTable dt)
        {
            TreeNode root = new TreeNode("全部");
            foreach (DataRow dr in dt.Rows)
            {
                TreeNode node = new TreeNode(dr["Name"].ToString());
                node.Tag = dr["Code"].ToString();
                root.Nodes.Add(node);
            }
            root.Expand();
            return root;
        }

        /// <summary>
        /// Adds up the named column over all data rows. For example, cells holding 12.5, an empty
        /// value and 3 give 15.5.
        /// </summary>
        private static float SumColumn(DataGridView grid, string columnName)
        {
            float sum = 0;
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The placeholder row for new input holds no data, so it is skipped and never adds
                // to the total.
                if (row.IsNewRow)
                {
                    continue;
                }
                object value = row.Cells[columnName].Value;
                // Null, DBNull and empty text count as nothing, so half-filled rows do not stop
                // the sum. Text that is not a number still throws FormatException from
                // Convert.ToSingle.
                if (value != null && value != DBNull.Value && value.ToString() != "")
                {
                    sum += Convert.ToSingle(value);
                }
            }
            return sum;
        }
    }
}
