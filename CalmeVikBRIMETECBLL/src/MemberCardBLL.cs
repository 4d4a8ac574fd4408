/*
 * Handles member cards, their cash top-ups, consumption records and points by passing each call to
 * one MemberCardDAL held per instance and returning its DataTable or affected-row count. A few
 * methods add logic of their own. GetMemberCardByPhone chooses the mobile or landline lookup from
 * the shape of the number. AdjustMember walks the cancelled cards and removes each card together
 * with its top-up and consumption rows. IsExistIdentity turns an identity lookup into a yes/no
 * answer. GetMemberConsumption(string) maps the first matching row onto a MemberConsumption
 * object.
 */
using System;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;
///<summary>
///会员管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// 会员卡充值信息管理
    /// </summary>
    public class MemberCardBLL
    {
        #region 积分
        ///<summary>
        /// 查询积分介于上下限之间的记录
        /// </summary>
        public DataTable GetMemberAutoFraction(float fraction)
        {
            // The single fraction value is handed to the DAL as is; the comparison against the
            // bounds in the summary happens there.
            return memberCardDAL.GetMemberAutoFraction( fraction);
        }

        #endregion
        #region 会员卡充值信息管理
        ///<summary>
        /// 根据时间查询会员卡充值信息
        ///</summary>
        ///<param name="userid">操作人ID</param>
        ///<param name="date">账目日期</param>
        public DataTable GetUserFillMemberCash(string userid, DateTime date)
        {
            // Calls GetUserFillMemberCash. The next method has the same summary and parameters but
            // reaches the differently named GetUserMemberFillCash, so the two are not
            // interchangeable.
            return memberCardDAL.GetUserFillMemberCash(userid, date);
        }

        ///<summary>
        /// 根据时间查询会员卡充值信息
        ///</summary>
        ///<param name="userid">操作人ID</param>
        ///<param name="date">账目日期</param>
        public DataTable GetUserMemberFillCash(string userid, DateTime date)
        {
            return memberCardDAL.GetUserMemberFillCash(userid, date);
        }
        ///<summary>
        /// 插入会员卡充值信息
        /// </summary>
        public int InsertMemberFillCash(MemberFillCash memberFillCash)
        {
            // Only records the top-up. Changing the card balance is a separate call to one of the
            // Update overloads.
            return memberCardDAL.InsertMemberFillCash(memberFillCash);
        }

        ///<summary>
        /// 根据ID查询会员卡充值信息
        /// </summary>
        ///<param name="id">会员补登记录的ID</param>
        public DataTable GetMemberFillCashByID(string id)
        {
            return memberCardDAL.GetMemberFillCashByID(id);
        }

        ///<summary>
        /// 根据身份证号码查询会员卡充值信息
        /// </summary>
        ///<param name="identity">会员卡身份证号码</param>
        public DataTable GetMemberFillCashByIdentity(string identity)
        {
            return memberCardDAL.GetMemberFillCashByIdentity(identity);
        }

        ///<summary>
        /// 根据身份证号删除充值信息
        /// </summary>
        /// <param name="identityCard">会员卡身份证号码</param>
        public int DeleteMemberFillCash(string identityCard)
        {
            // Removes only the top-up rows for this identity card. The card and its consumption
            // rows stay, whereas AdjustMember removes all three.
            return memberCardDAL.DeleteMemberFillCash(identityCard);
        }

        ///<summary>
        /// 删除所有会员卡充值信息
        /// </summary>
        public int DeleteMemberFillCash()
        {
            return memberCardDAL.DeleteMemberFillCash();
        }

        ///<summary>
        /// 根据身份证号删除消费信息
        /// </summary>
        /// <param name="identityCard">会员卡身份证号码</param>
        public int DeleteMemberConsumption(string identityCard)
        {
            // Removes only the consumption rows. The card and its top-ups remain.
            return memberCardDAL.DeleteMemberConsumption(identityCard);
        }

        ///<summary>
        /// 删除所有会员卡消费信息
        /// </summary>
        public int DeleteMemberConsumption()
        {
            return memberCardDAL.DeleteMemberConsumption();
        }

        ///<summary>
        /// 查询使用过药品
        ///</summary>
        public DataTable GetMemberCardByDrugName(string name)
        {
            return memberCardDAL.GetMemberCardByDrugName(name);
        }

        ///<summary>
        /// 根据查询会员卡信息
        ///</summary>
        ///<param name="phone">固定电话或移动电话</param>
        public DataTable GetMemberCardByPhone(string phone)
        {
            // An 11-character value whose first character is 1 is treated as a mobile number.
            // Anything else, such as an 8-digit landline or an 11-digit value starting with 0,
            // goes to the landline lookup. A null phone throws NullReferenceException on Length
            // before either lookup runs.
            if (phone.Length == 11 && phone.IndexOf("1") == 0)
            {
                return memberCardDAL.GetMemberCardByMobilephone(phone);
            }
            else
            {
                if (phone.Length == 0)
                {
                    // An empty phone is not passed through; the fixed string "NO" is sent to the
                    // landline lookup instead.
                    return memberCardDAL.GetMemberCardByPhone("NO");
                }
                else
                {
                    return memberCardDAL.GetMemberCardByPhone(phone);
                }
            }
        }

        ///<summary>
        /// 查询会员卡挂失状态卡信息
        ///</summary>
        public DataTable GetMemberCardsStateInfo()
        {
            return memberCardDAL.GetMemberCardsStateInfo();
        }

        ///<summary>
        /// 删除已注销的会员卡及其充值、消费信息
        ///</summary>
        public void AdjustMember()
        {
            // Rows come from GetMemberCardLogout. Each row is handled on its own, and the method
            // returns nothing, so callers get no count of what was removed.
            DataTable dt = memberCardDAL.GetMemberCardLogout();
            string identityCard;
            foreach (DataRow dr in dt.Rows)
            {
                identityCard = dr["IdentityCard"].ToString();
                // A DBNull IdentityCard becomes an empty string through ToString, so that row is
                // skipped and no delete runs with an empty key.
                if (identityCard != "")
                {
                    // The card, its top-ups and its consumption rows are removed by three separate
                    // calls whose counts are ignored. Nothing here catches exceptions, so a
                    // failure stops the loop, and cards handled earlier stay removed.
                    memberCardDAL.Delete(identityCard);
                    memberCardDAL.DeleteMemberFillCash(identityCard);
                    memberCardDAL.DeleteMemberConsumption(identityCard);
                }
            }
        }
        #endregion
        /// <summary>
        /// 得到会员卡信息表中所有的记录
        /// </summary>
        public DataTable GetMemberCard()
        {
            return memberCardDAL.GetMemberCard();
        }
        /// <summary>
        /// 根据ID查询会员卡
        /// </summary>
        ///<param name="id">会员卡的ID</param>
        public DataTable GetMemberCardByID(string id)
        {
            return memberCardDAL.GetMemberCardByID(id);
        }
        /// <summary>
        /// 根据身份证号码查询会员卡
        /// </summary>
        ///<param name="identity">会员卡身份证号码</param>
        public DataTable GetMemberCardByIdentity(string identity)
        {
            return memberCardDAL.GetMemberCardByIdentity(identity);
        }
        ///<summary>
        /// 根据条件查询会员卡
        ///</summary>
        public DataTable GetMemberCard(string where)
        {
            // The where argument is passed to the DAL unchanged, so its form must match what that
            // DAL method expects.
            return memberCardDAL.GetMemberCard(where);
        }
        ///<summary>
        /// 根据姓名查询会员卡
        ///</summary>
        ///<param name="name">会员卡的姓名</param>
        public DataTable GetMemberCardByName(string name)
        {
            return memberCardDAL.GetMemberCardByName(name);
        }
        ///<summary>
        /// 插入会员卡
        /// </summary>
        public int Insert(MemberCard memberCard)
        {
            return memberCardDAL.Insert(memberCard);
        }
        ///<summary>
        /// 修改给会员卡
        /// </summary>
        public int Update(MemberCard memberCard)
        {
            return memberCardDAL.Update(memberCard);
        }
        ///<summary>
        /// 修改给会员卡余额
        /// </summary>
        ///<param name="identityCard">会员卡身份证号码</param>
        ///<param name="cash">充值现金</param>
        public int Update(string identityCard, float cash)
        {
            // Identifies the card only by identity card and passes the cash amount on; whether it
            // adds to or replaces the balance is decided in the DAL.
            return memberCardDAL.Update(identityCard, cash);
        }

        ///<summary>
        /// 修改给会员卡余额
        /// </summary>
        ///<param name="id">会员卡ID</param>
        ///<param name="identityCard">会员卡身份证号码</param>
        ///<param name="cash">充值现金</param>
        public int Update(string id, string identityCard, float cash, float fraction)
        {
            // Identifies the card by both ID and identity card and sends a points value alongside
            // the cash.
            return memberCardDAL.Update(id, identityCard, cash, fraction);
        }
        ///<summary>
        /// 修改给会员卡状态
        /// 根据身份证号码修改状态
        /// </summary>
        ///<param name="identityCard">会员卡身份证号码</param>
        ///<param name="isEffective">是否有效</param>
        ///<param name="cardState">会员卡状态</param>
        ///<param name="stateChangeDate">会员卡状态改变时间</param>
        ///<param name="worker">会员卡激活或挂失的操作人</param>
        public int Update(string identityCard, bool isEffective, char cardState, DateTime stateChangeDate, string worker)
        {
            // Sends the effective flag, the single-char state, the change time and the operator to
            // the DAL in one call keyed by identity card.
            return memberCardDAL.Update(identityCard, isEffective, cardState, stateChangeDate, worker);
        }
        ///<summary>
        /// 根据会员卡身份证号码删除会员卡
        /// </summary>
        ///<param name="identityCard">会员卡身份证号码</param>
        public int Delete(string identityCard)
        {
            // Removes only the card row. Its top-up and consumption rows remain unless
            // DeleteMemberFillCash and DeleteMemberConsumption are also called, as AdjustMember
            // does.
            return memberCardDAL.Delete(identityCard);
        }
        ///<summary>
        /// 删除所有会员卡
        /// </summary>
        public int Delete()
        {
            return memberCardDAL.Delete();
        }
        ///<summary>
        /// 判断是否相同会员卡存在
        /// </summary>
        ///<param name="identity">身份证号码</param>
        public bool IsExistIdentity(string identity)
        {
            // Reuses the identity lookup and returns true when it yields one or more rows, so
            // duplicate rows in the table still give true.
            return memberCardDAL.GetMemberCardByIdentity(identity).Rows.Count > 0;
        }

        #region 会员消费管理

        ///<summary>
        /// 根据会员卡ID、身份证号码、消费时间查询会员卡消费信息
        ///</summary>
        ///<param name="id">会员卡ID</param>
        ///<param name="identityCard">会员卡身份证号码</param>
        ///<param name="start">消费起始时间</param>
        ///<param name="end">消费截止时间</param>
        public DataTable GetMemberConsumption(string id, string identityCard, DateTime start, DateTime end)
        {
            // Three overloads share this name: this one adds a time window, the next drops it, and
            // the single-string one reads one consumption order into an object.
            return memberCardDAL.GetMemberConsumption(id, identityCard, start, end);
        }
        ///<summary>
        /// 根据会员卡ID、身份证号码查询会员卡消费信息
        ///</summary>
        ///<param name="id">会员卡ID</param>
        ///<param name="identityCard">会员卡身份证号码</param>
        public DataTable GetMemberConsumption(string id, string identityCard)
        {
            return memberCardDAL.GetMemberConsumption(id, identityCard);
        }
        ///<summary>
        ///根据消费单得到会员卡消费信息
        /// </summary>
        ///<param name="consumptionID">消费单ID</param>
        public MemberConsumption GetMemberConsumption(string consumptionID)
        {
            // A new object is always returned, never null. When no row matches, only ConsumptionID
            // is set and the other fields keep what the MemberConsumption constructor gives them.
            MemberConsumption memberConsumption = new MemberConsumption();
            memberConsumption.ConsumptionID = consumptionID;
            DataTable dt = memberCardDAL.GetMemberConsumption(consumptionID);
            // Only the first row is read if several rows match.
            if (dt.Rows.Count > 0)
            {
                memberConsumption.CardID = dt.Rows[0]["CardID"].ToString();
                // float.Parse uses the current culture. It throws FormatException when Consumption
                // or Fraction is DBNull, because ToString then yields an empty string.
                memberConsumption.Consumption = float.Parse(dt.Rows[0]["Consumption"].ToString());
                memberConsumption.Fraction = float.Parse(dt.Rows[0]["Fraction"].ToString());
                memberConsumption.IdentityCard = dt.Rows[0]["IdentityCard"].ToString();
            }
            return memberConsumption;
        }

        ///<summary>
        ///插入会员卡消费记录
        /// </summary>
        public int Insert(MemberConsumption memberConsumption)
        {
            return memberCardDAL.Insert(memberConsumption);
        }
        ///<summary>
        ///收回会员卡消费记录
        /// </summary>
        public int ReturnMemberConsumption(string consumptionID, float fraction, float consumption)
        {
            // Passes the consumption order ID with its points and amount to the DAL, which per the
            // summary takes that consumption record back.
            return memberCardDAL.ReturnMemberConsumption(consumptionID, fraction, consumption);
        }
        #endregion

        /// <summary>
        /// Created once per BLL instance and shared by every method, including the multi-step
        /// AdjustMember.
        /// </summary>
        MemberCardDAL memberCardDAL = new MemberCardDAL();          
    }
}
