/*
 * Reads and edits base information rows, each identified by a type character, a node type string
 * and a name or code, by forwarding calls to one BaseInfoDal held in a field. Most methods return
 * the DAL result unchanged. Some fix their arguments, such as 'C' with "JG" or 'X' and 'Z' with
 * "FL". GetBaseInfos chooses a specialised DAL query from the node type. GetBaseInfoCode and
 * GetMaxCode read the Code column of the first returned row and fall back to a default when the
 * table is empty.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.DAL;

namespace CalmeVik.BRIMETEC.BLL
{
    public class BaseInfoBLL
    {
        /// <summary>
        /// Created with each BaseInfoBLL and used by every method. No method here opens or closes
        /// anything itself.
        /// </summary>
        BaseInfoDal baseinfo = new BaseInfoDal();
        /// <summary>
        /// 按代码、节点类型、名称取得代码。
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetBaseInfoCode(char mdsType, string nodeType, string name)
        {
            // Returned when no row matches, so callers get a six-character string even for an
            // unknown name.
            string retVal = "000000";
            DataTable dt = baseinfo.GetBaseInfo(mdsType, nodeType, name);
            if (dt.Rows.Count > 0)
            {
                // Only the first row is read. When several rows match, the later ones are ignored.
                retVal = dt.Rows[0]["Code"].ToString();
            }
            return retVal;
        }
        /// <summary>
        /// 取得机构信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetBaseInfoJG()
        {
            // Always passes type 'C'. GetBaseInfos with node type "JG" goes instead to the DAL's
            // GetBaseInfoJG with the caller's type.
            return baseinfo.GetBaseInfos('C', "JG");
        }

        /// <summary>
        /// 取得剂型信息
        /// </summary>
        /// <param name="mdsType"></param>
        /// <returns></returns>
        public DataTable GetBaseInfoJS(char mdsType)
        {
            return baseinfo.GetBaseInfos(mdsType, "JS");
        }
        /// <summary>
        /// 取得基础信息
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public DataTable GetBaseInfos(char mdsType,string nodeType) {
            // Equals is called on nodeType, so a null nodeType throws NullReferenceException. The
            // comparison is ordinal and case-sensitive, so "js" falls through to the generic
            // query.
            if (nodeType.Equals("JS"))
            {
                return baseinfo.GetBaseInfoJS(mdsType);
            }
            else if (nodeType.Equals("FL"))
            {
                return baseinfo.GetBaseInfoFL(mdsType);
            }
            else if (nodeType.Equals("JG"))
            {
                return baseinfo.GetBaseInfoJG(mdsType);
            }
            else {
                // Any node type other than "JS", "FL" and "JG" goes to the generic DAL query with
                // both arguments unchanged.
                return baseinfo.GetBaseInfos(mdsType,nodeType);
            }
        }
        
        /// <summary>
        /// 插入基础信息表
        /// </summary>
        /// <param name="baseInfo">基础信息表实体</param>
        /// <returns></returns>
        public int Insert(BaseInfo baseInfo)
        {
            return baseinfo.Insert(baseInfo);
        }
        /// <summary>
        /// 修改基础信息表
        /// </summary>
        /// <param name="baseInfo">基础信息表实体</param>
        /// <returns></returns>
        public int Update(BaseInfo baseInfo)
        {
            return baseinfo.Update(baseInfo);
        }
        /// <summary>
        /// 删除基础信息表
        /// </summary>
        /// <param name="baseInfo">基础信息表实体</param>
        /// <returns></returns>
        public int Delete(BaseInfo baseInfo)
        {
            return baseinfo.Delete(baseInfo);
        }
        /// <summary>
        /// 初始基础信息表
        /// </summary>
        /// <returns></returns>
        public int Init()
        {
            return baseinfo.Init();
        }
        /// <summary>
        /// Parameterless overload. Unlike Delete(BaseInfo), it passes no entity to the DAL to
        /// narrow what is removed.
        /// </summary>
        public int Delete()
        {
            return baseinfo.Delete();
        }
        /// <summary>
        ///取指定类型的代码最大值 
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public int GetMaxCode(char mdsType, string nodeType) {
            // The last code for this type and node type is expected in the Code column of the
            // first row.
            DataTable dt = baseinfo.GetLastCode(mdsType, nodeType);
            if (dt.Rows.Count > 0)
            {
                // Convert.ToInt32 on the string turns "000012" into 12. A non-numeric code throws
                // FormatException.
                return Convert.ToInt32(dt.Rows[0]["Code"].ToString());
            }
            else
            {
                // An empty table means no code exists yet for this pair, so GetMaxCode + 1 gives
                // 1.
                return 0;
            }
        }
        /// <summary>
        /// 检查指定类型是否存在同名名称 
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsExistName(char mdsType, string nodeType, string name)
        {
            return baseinfo.IsExistName(mdsType,nodeType,name);
        }
        /// <summary>
        /// 取物品分类信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdsType()
        {
            // Item categories use type 'X' with node type "FL". GetChsMdsType runs the same query
            // with 'Z'.
            return baseinfo.GetBaseInfos('X',"FL");
        }
        /// <summary>
        /// 取中药分类信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetChsMdsType() {
            return baseinfo.GetBaseInfos('Z',"FL");

        }
        /// <summary>
        /// 取得基础信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetBaseInfos(char mdsType,string nodeType,string chsCode)
        {
            // This three-argument overload goes straight to the DAL, without the node-type
            // dispatch of the two-argument GetBaseInfos.
            return baseinfo.GetBaseInfos(mdsType,nodeType,chsCode);
        }
    }
}
