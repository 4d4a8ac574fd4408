/*
 * Reads and writes the BaseInfo table, a dictionary of codes and names grouped by MdsType and
 * NodeType, with a ChsCode for lookup, through SQLHelper over OleDb. The queries share one select
 * list and differ only in their filter and ordering. Insert, Update and Delete identify a row by
 * MdsType, NodeType and Code. Init adds the few rows needed before business use, and can be rerun
 * because it only adds rows that are missing.
 */
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DAL.Properties;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 基础信息表(代码/名称字典)的数据访问
    /// </summary>
    public class BaseInfoDal
    {
        /// <summary>
        /// OleDb binds ? placeholders by position, not by name. Every parameter list in this class
        /// must therefore follow the order of the ? marks; the @ names are only labels.
        /// </summary>
        private const string SELECT_NODES = "select MdsType,NodeType,Code,Name,ChsCode from BaseInfo where MdsType=? and NodeType=?";

        /// <summary>
        /// 初始基础信息：业务开始前必需的结算方式(C/JS)和价格类型(C/JG)
        /// </summary>
        private static readonly string[,] InitRows = {
            { "C", "JS", "000001", "现金", "XJ" },
            { "C", "JS", "000002", "诊疗卡", "ZLK" },
            { "C", "JG", "000001", "零售价", "LSJ" } };

        /// <summary>
        /// Builds a fresh pair of parameters on each call, since an OleDbParameter can belong to
        /// only one parameter collection at a time. The char is passed as a one-character string.
        /// </summary>
        private static OleDbParameter[] Node(char mdsType, string nodeType)
        {
            return new OleDbParameter[] { new OleDbParameter("@MdsType", mdsType.ToString()), new OleDbParameter("@NodeType", nodeType) };
        }

        /// <summary>
        /// 按代码、节点类型、名称取得基础信息
        /// </summary>
        public DataTable GetBaseInfo(char mdsType, string nodeType, string name)
        {
            // Returns every row whose Name equals the given name within the type; the table is
            // empty when there is none.
            return SQLHelper.ExecuteDataTable(SELECT_NODES + " and Name=?",
                new OleDbParameter("@MdsType", mdsType.ToString()), new OleDbParameter("@NodeType", nodeType), new OleDbParameter("@Name", name));
        }

        /// <summary>
        /// 取得分类信息
        /// </summary>
        public DataTable GetBaseInfoFL(char mdsType)
        {
            return SQLHelper.ExecuteDataTable(SELECT_NODES + " order by Code", Node(mdsType, "FL"));
        }

        /// <summary>
        /// 取得价格类型(机构)信息
        /// </summary>
        public DataTable GetBaseInfoJG(char mdsType)
        {
            return SQLHelper.ExecuteDataTable(SELECT_NODES + " order by Code", Node(mdsType, "JG"));
        }

        /// <summary>
        /// 取得结算方式信息
        /// </summary>
        public DataTable GetBaseInfoJS(char mdsType)
        {
            return SQLHelper.ExecuteDataTable(SELECT_NODES + " order by Code", Node(mdsType, "JS"));
        }

        /// <summary>
        /// 取得某类型的全部基础信息
        /// </summary>
        public DataTable GetBaseInfos(char mdsType, string nodeType)
        {
            // Only this overload sets SQLHelper's open time, using the BaseInfoTime setting,
            // before it queries.
            SQLHelper.SetOpenDBTime(Settings.Default.BaseInfoTime);
            return SQLHelper.ExecuteDataTable(SELECT_NODES + " order by Code", Node(mdsType, nodeType));
        }

        /// <summary>
        /// 按拼音码(前缀)取得某类型的基础信息
        /// </summary>
        public DataTable GetBaseInfos(char mdsType, string nodeType, string chsCode)
        {
            // Appending "%" makes this a prefix match; for example, "X" finds "XJ" and "XX". An
            // empty chsCode matches every row that has a ChsCode.
            return SQLHelper.ExecuteDataTable(SELECT_NODES + " and ChsCode like ? order by Code",
                new OleDbParameter("@MdsType", mdsType.ToString()), new OleDbParameter("@NodeType", nodeType), new OleDbParameter("@ChsCode", chsCode + "%"));
        }

        /// <summary>
        /// 取指定类型的最大代码
        /// </summary>
        public DataTable GetLastCode(char mdsType, string nodeType)
        {
            // Code is text, so "largest" means last in text order. Zero-padded codes of equal
            // length, like the six-digit ones in InitRows, sort the same way as their numbers. The
            // table is empty when the type has no rows.
            return SQLHelper.ExecuteDataTable("select top 1 Code from BaseInfo where MdsType=? and NodeType=? order by Code desc", Node(mdsType, nodeType));
        }

        /// <summary>
        /// 检查指定类型是否存在同名名称
        /// </summary>
        public bool IsExistName(char mdsType, string nodeType, string name)
        {
            // Reuses GetBaseInfo, so the name only counts as taken within the same MdsType and
            // NodeType.
            return GetBaseInfo(mdsType, nodeType, name).Rows.Count > 0;
        }

        /// <summary>
        /// 插入基础信息
        /// </summary>
        public int Insert(BaseInfo baseInfo)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into BaseInfo(MdsType,NodeType,Code,Name,ChsCode) values(?,?,?,?,?)",
                new OleDbParameter("@MdsType", baseInfo.MdsType), new OleDbParameter("@NodeType", baseInfo.NodeType),
                new OleDbParameter("@Code", baseInfo.Code), new OleDbParameter("@Name", baseInfo.Name), new OleDbParameter("@ChsCode", baseInfo.ChsCode));
        }

        /// <summary>
        /// 修改基础信息的名称和拼音码
        /// </summary>
        public int Update(BaseInfo baseInfo)
        {
            // The SET values come first and the key after, following the order of the ? marks. The
            // key columns themselves cannot be changed by this update.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update BaseInfo set Name=?,ChsCode=? where MdsType=? and NodeType=? and Code=?",
                new OleDbParameter("@Name", baseInfo.Name), new OleDbParameter("@ChsCode", baseInfo.ChsCode),
                new OleDbParameter("@MdsType", baseInfo.MdsType), new OleDbParameter("@NodeType", baseInfo.NodeType), new OleDbParameter("@Code", baseInfo.Code));
        }

        /// <summary>
        /// 删除一条基础信息
        /// </summary>
        public int Delete(BaseInfo baseInfo)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from BaseInfo where MdsType=? and NodeType=? and Code=?",
                new OleDbParameter("@MdsType", baseInfo.MdsType), new OleDbParameter("@NodeType", baseInfo.NodeType), new OleDbParameter("@Code", baseInfo.Code));
        }

        /// <summary>
        /// 删除全部基础信息
        /// </summary>
        public int Delete()
        {
            // Removes every row, including the ones Init creates; calling Init afterwards puts
            // those back.
            return SQLHelper.ExecuteNonQuery("delete from BaseInfo");
        }

        /// <summary>
        /// 初始基础信息表：写入缺少的初始行
        /// </summary>
        /// <returns>写入的行数</returns>
        public int Init()
        {
            int count = 0;
            for (int i = 0; i < InitRows.GetLength(0); i++)
            {
                // Existence is checked by key only. A row with the same code but a different name
                // counts as present and is left unchanged.
                object found = SQLHelper.ExecuteScalar(CommandType.Text, "select count(*) from BaseInfo where MdsType=? and NodeType=? and Code=?",
                    new OleDbParameter("@MdsType", InitRows[i, 0]), new OleDbParameter("@NodeType", InitRows[i, 1]), new OleDbParameter("@Code", InitRows[i, 2]));
                if (System.Convert.ToInt32(found) == 0)
                {
                    BaseInfo row = new BaseInfo();
                    row.MdsType = InitRows[i, 0];
                    row.NodeType = InitRows[i, 1];
                    row.Code = InitRows[i, 2];
                    row.Name = InitRows[i, 3];
                    row.ChsCode = InitRows[i, 4];
                    // Adds up Insert's affected-row counts, so a fresh table returns 3 and a
                    // second run returns 0.
                    count += Insert(row);
                }
            }
            return count;
        }
    }
}
