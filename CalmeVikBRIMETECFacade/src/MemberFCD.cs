/*
 * Passes member-card work to one MemberCardBLL: lookup by identity or ID, registration, top-up and
 * its log, balance and points writes, and state changes. A top-up is two calls the caller makes
 * itself: FillMemberCard for the balance and InsertMemberFillCash for the record. Nothing here
 * ties the two together.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 诊疗卡：登记、充值、挂失/启用/注销、返利
    /// </summary>
    public class MemberFCD
    {
        private MemberCardBLL memberCardBLL = new MemberCardBLL();

        public DataTable GetMemberCardByIdentity(string identity)
        {
            return memberCardBLL.GetMemberCardByIdentity(identity);
        }
        public DataTable GetMemberCardByID(string id)
        {
            return memberCardBLL.GetMemberCardByID(id);
        }
        public bool IsExistIdentity(string identity)
        {
            return memberCardBLL.IsExistIdentity(identity);
        }
        public int InsertMemberCard(MemberCard memberCard)
        {
            return memberCardBLL.Insert(memberCard);
        }
        /// <summary>
        /// 充值：余额加上 cash
        /// </summary>
        public int FillMemberCard(string identityCard, float cash)
        {
            // Keyed only by identity card, unlike UpdateMemberCard below, which also takes the
            // card ID.
            return memberCardBLL.Update(identityCard, cash);
        }
        public int InsertMemberFillCash(MemberFillCash memberFillCash)
        {
            return memberCardBLL.InsertMemberFillCash(memberFillCash);
        }
        /// <summary>
        /// 写入新的余额和积分
        /// </summary>
        public int UpdateMemberCard(string id, string identityCard, float cash, float fraction)
        {
            // Takes the final balance and points, so the caller works out the new values before
            // calling.
            return memberCardBLL.Update(id, identityCard, cash, fraction);
        }
        /// <summary>
        /// 修改卡状态：'0' 正常，'1' 挂失，'2' 注销
        /// </summary>
        public int UpdateMemberCardState(string identityCard, bool isEffective, char cardState, DateTime stateChangeDate, string worker)
        {
            return memberCardBLL.Update(identityCard, isEffective, cardState, stateChangeDate, worker);
        }
    }
}
