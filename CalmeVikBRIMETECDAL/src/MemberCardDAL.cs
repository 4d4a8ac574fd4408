/*
 * Reads and writes member cards, their top-up history and their consumption history through
 * SQLHelper. Each command is fixed SQL text with ? placeholders, filled by parameters that P
 * creates. All card reads share the SELECT projection, so every card query returns the same
 * columns with sex, birthday and card state already turned into display text. Top-up reads share
 * SELECT_FILLCASH and consumption reads share SELECT_CONSUMPTION in the same way. Balances change
 * in two ways: top-ups add to the stored cash inside the database, while a sale overwrites cash
 * and points with totals the caller has already computed. Most writes find the card by identity
 * card number, and the sale update also requires the card ID to match.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    ///<summary>
    ///会员卡MemberCard、充值MemberFillCash、会员消费MemberConsumption的数据访问。
    ///卡状态CardState：'1'挂失，'2'注销，其它正常；查询结果给出显示文字（正常/挂失/注销），
    ///性别给出女/男（Sex为否是女），生日为yyyy-MM-dd文本（1753-01-01表示没有）。
    ///</summary>
    public class MemberCardDAL
    {
        /// <summary>
        /// The trailing space lets callers append a where or order by clause directly. The iif and
        /// format calls turn stored values into display text: Sex 0 gives 女, CardState '2' gives
        /// 注销, and any other state except '1', including null, shows as 正常.
        /// </summary>
        private const string SELECT = "select MemberCard.ID,MemberCard.Name,iif(MemberCard.Sex=0,'女','男') as Sex,format(MemberCard.Birthday,'YYYY-MM-DD') as Birthday,"
            + "MemberCard.IdentityCard,MemberCard.Telephone,MemberCard.Mobilephone,MemberCard.Address,MemberCard.IsEffective,MemberCard.Cash,MemberCard.Fraction,"
            + "MemberCard.Discount,MemberCard.LoginDate,MemberCard.StateChangeDate,MemberCard.Remarks,MemberCard.Worker,"
            + "iif(MemberCard.CardState='1','挂失',iif(MemberCard.CardState='2','注销','正常')) as CardState from MemberCard ";

        /// <summary>
        /// The left join keeps consumption rows that have no matching ItemFees row, and for those
        /// rows PayDate comes back null.
        /// </summary>
        private const string SELECT_CONSUMPTION = "select MemberConsumption.CardID,MemberConsumption.IdentityCard,MemberConsumption.ConsumptionID,"
            + "MemberConsumption.Consumption,MemberConsumption.Fraction,ItemFees.PayDate "
            + "from MemberConsumption left join ItemFees on MemberConsumption.ConsumptionID=ItemFees.ID ";

        /// <summary>
        /// This is the shared projection for top-up history; like SELECT it ends in a space so a
        /// where clause can follow.
        /// </summary>
        private const string SELECT_FILLCASH = "select CardID,IdentityCard,Cash,Surplus,FillDate,Worker from MemberFillCash ";

        /// <summary>
        /// Turns null into DBNull.Value so a missing field is sent as a database NULL. OLE DB binds
        /// ? placeholders by position, not by the name given here, so every caller must pass its
        /// parameters in the order the placeholders appear.
        /// </summary>
        private static OleDbParameter P(string name, object value)
        {
            return new OleDbParameter(name, value ?? DBNull.Value);
        }

        #region 积分
        ///<summary>
        /// 积分达到fraction（下限）的会员卡
        ///</summary>
        public DataTable GetMemberAutoFraction(float fraction)
        {
            // The lower bound is inclusive, and the highest point totals come first.
            return SQLHelper.ExecuteDataTable(SELECT + "where MemberCard.Fraction>=? order by MemberCard.Fraction desc", P("@Fraction", fraction));
        }
        #endregion

        #region 会员卡充值信息
        ///<summary>
        /// 操作人userid当天的现金充值记录（充值记录的操作人为"C"+用户ID）
        ///</summary>
        public DataTable GetUserFillMemberCash(string userid, DateTime date)
        {
            // date.Date drops the time of day, so a call made at 15:30 still covers from midnight
            // of that day up to, but not including, midnight of the next. The "C" prefix is added
            // here, so callers pass the bare user ID.
            return SQLHelper.ExecuteDataTable(SELECT_FILLCASH + "where Worker=? and FillDate>=? and FillDate<? order by FillDate",
                P("@Worker", "C" + userid), P("@Start", date.Date), P("@End", date.Date.AddDays(1)));
        }

        ///<summary>
        /// 操作人当天的充值记录，操作人按调用者给出的原文（收银台传"H"+用户ID取回头钱）
        ///</summary>
        public DataTable GetUserMemberFillCash(string userid, DateTime date)
        {
            // Uses the same day window as GetUserFillMemberCash, but userid is matched exactly as
            // given, with no prefix added.
            return SQLHelper.ExecuteDataTable(SELECT_FILLCASH + "where Worker=? and FillDate>=? and FillDate<? order by FillDate",
                P("@Worker", userid), P("@Start", date.Date), P("@End", date.Date.AddDays(1)));
        }

        ///<summary>
        /// 插入充值记录
        ///</summary>
        public int InsertMemberFillCash(MemberFillCash memberFillCash)
        {
            // The column list and the parameter order must stay aligned because binding is
            // positional. The model's Date property fills the FillDate column.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into MemberFillCash(CardID,IdentityCard,Cash,Surplus,FillDate,Worker) values(?,?,?,?,?,?)",
                P("@CardID", memberFillCash.CardID), P("@IdentityCard", memberFillCash.IdentityCard), P("@Cash", memberFillCash.Cash),
                P("@Surplus", memberFillCash.Surplus), P("@FillDate", memberFillCash.Date), P("@Worker", memberFillCash.Worker));
        }

        ///<summary>
        /// 卡号的充值记录
        ///</summary>
        public DataTable GetMemberFillCashByID(string id)
        {
            return SQLHelper.ExecuteDataTable(SELECT_FILLCASH + "where CardID=? order by FillDate", P("@CardID", id));
        }

        ///<summary>
        /// 身份证号的充值记录
        ///</summary>
        public DataTable GetMemberFillCashByIdentity(string identity)
        {
            return SQLHelper.ExecuteDataTable(SELECT_FILLCASH + "where IdentityCard=? order by FillDate", P("@IdentityCard", identity));
        }

        ///<summary>
        /// 删除身份证号的充值记录
        ///</summary>
        public int DeleteMemberFillCash(string identityCard)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MemberFillCash where IdentityCard=?", P("@IdentityCard", identityCard));
        }

        ///<summary>
        /// 删除所有充值记录
        ///</summary>
        public int DeleteMemberFillCash()
        {
            // Passes null as the parameter list because the statement has no placeholders.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MemberFillCash", null);
        }

        ///<summary>
        /// 删除身份证号的消费记录
        ///</summary>
        public int DeleteMemberConsumption(string identityCard)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MemberConsumption where IdentityCard=?", P("@IdentityCard", identityCard));
        }

        ///<summary>
        /// 删除所有消费记录
        ///</summary>
        public int DeleteMemberConsumption()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MemberConsumption", null);
        }

        ///<summary>
        /// 买过名称含name的西药或中药的会员（IdentityCard、Name）
        ///</summary>
        public DataTable GetMemberCardByDrugName(string name)
        {
            // Western drugs: consumption rows link to RetailFees by FeesID, then to Retail by
            // item, then to MdcRoom by bar code. The name is wrapped in %, so any drug name
            // containing it matches; for example "参" becomes "%参%".
            DataTable dt = SQLHelper.ExecuteDataTable("select distinct MemberCard.IdentityCard,MemberCard.Name from MemberCard,MemberConsumption,RetailFees,Retail,MdcRoom "
                + "where MemberCard.IdentityCard=MemberConsumption.IdentityCard and MemberConsumption.ConsumptionID=RetailFees.FeesID "
                + "and RetailFees.ItemID=Retail.ConsumptionID and Retail.BarCode=MdcRoom.BarCode and MdcRoom.Name like ?", P("@Name", "%" + name + "%"));
            // Chinese medicine follows the same path up to RetailFees, then goes through RetailChs
            // and on to MdcChsRoom by ChsMdcID.
            DataTable chs = SQLHelper.ExecuteDataTable("select distinct MemberCard.IdentityCard,MemberCard.Name from MemberCard,MemberConsumption,RetailFees,RetailChs,MdcChsRoom "
                + "where MemberCard.IdentityCard=MemberConsumption.IdentityCard and MemberConsumption.ConsumptionID=RetailFees.FeesID "
                + "and RetailFees.ItemID=RetailChs.ConsumptionID and RetailChs.ChsMdcID=MdcChsRoom.ID and MdcChsRoom.Name like ?", P("@Name", "%" + name + "%"));
            // Merges the second result into the first and skips identity cards already present, so
            // a member who bought both kinds appears once.
            foreach (DataRow dr in chs.Rows)
            {
                // Single quotes are doubled because DataTable.Select parses the filter as an
                // expression with quoted string literals.
                if (dt.Select("IdentityCard='" + dr["IdentityCard"].ToString().Replace("'", "''") + "'").Length == 0)
                {
                    // Copying ItemArray works because both queries select the same two columns in
                    // the same order.
                    dt.Rows.Add(dr.ItemArray);
                }
            }
            return dt;
        }

        ///<summary>
        /// 固定电话查询
        ///</summary>
        public DataTable GetMemberCardByPhone(string phone)
        {
            // Only an exact match on the stored number is found.
            return SQLHelper.ExecuteDataTable(SELECT + "where MemberCard.Telephone=?", P("@Telephone", phone));
        }

        ///<summary>
        /// 移动电话查询
        ///</summary>
        public DataTable GetMemberCardByMobilephone(string phone)
        {
            return SQLHelper.ExecuteDataTable(SELECT + "where MemberCard.Mobilephone=?", P("@Mobilephone", phone));
        }

        ///<summary>
        /// 挂失状态的会员卡
        ///</summary>
        public DataTable GetMemberCardsStateInfo()
        {
            // Returns lost cards, oldest state change first.
            return SQLHelper.ExecuteDataTable(SELECT + "where MemberCard.CardState='1' order by MemberCard.StateChangeDate", null);
        }

        ///<summary>
        /// 已注销的会员卡
        ///</summary>
        public DataTable GetMemberCardLogout()
        {
            return SQLHelper.ExecuteDataTable(SELECT + "where MemberCard.CardState='2'", null);
        }
        #endregion

        ///<summary>
        /// 所有会员卡
        ///</summary>
        public DataTable GetMemberCard()
        {
            return SQLHelper.ExecuteDataTable(SELECT + "order by MemberCard.ID", null);
        }

        ///<summary>
        /// 卡号查询
        ///</summary>
        public DataTable GetMemberCardByID(string id)
        {
            return SQLHelper.ExecuteDataTable(SELECT + "where MemberCard.ID=?", P("@ID", id));
        }

        ///<summary>
        /// 身份证号查询
        ///</summary>
        public DataTable GetMemberCardByIdentity(string identity)
        {
            return SQLHelper.ExecuteDataTable(SELECT + "where MemberCard.IdentityCard=?", P("@IdentityCard", identity));
        }

        ///<summary>
        /// 按调用者给出的条件查询，where含where关键字（可为空白）
        ///</summary>
        public DataTable GetMemberCard(string where)
        {
            // The caller's text is appended right after SELECT, which already ends in a space. An
            // empty string returns every card in no set order.
            return SQLHelper.ExecuteDataTable(SELECT + where, null);
        }

        ///<summary>
        /// 姓名查询
        ///</summary>
        public DataTable GetMemberCardByName(string name)
        {
            return SQLHelper.ExecuteDataTable(SELECT + "where MemberCard.Name=?", P("@Name", name));
        }

        ///<summary>
        /// 插入会员卡
        ///</summary>
        public int Insert(MemberCard memberCard)
        {
            // The seventeen placeholders are filled by CardParameters, whose order matches this
            // column list.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into MemberCard(ID,Name,Sex,Birthday,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,"
                + "Discount,LoginDate,StateChangeDate,Remarks,Worker,CardState,IdentityCard) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)", CardParameters(memberCard));
        }

        ///<summary>
        /// 按身份证号修改会员卡
        ///</summary>
        public int Update(MemberCard memberCard)
        {
            // Reuses CardParameters: its first sixteen values fill the set list and the last one,
            // IdentityCard, fills the where clause. This means the card number itself can be
            // changed while the identity card still locates the row.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MemberCard set ID=?,Name=?,Sex=?,Birthday=?,Telephone=?,Mobilephone=?,Address=?,IsEffective=?,"
                + "Cash=?,Fraction=?,Discount=?,LoginDate=?,StateChangeDate=?,Remarks=?,Worker=?,CardState=? where IdentityCard=?", CardParameters(memberCard));
        }

        /// <summary>
        /// The order matters for both Insert and Update(MemberCard). A new column needs its
        /// parameter at the matching position in both statements, with IdentityCard kept last for
        /// the update's where clause.
        /// </summary>
        private static OleDbParameter[] CardParameters(MemberCard m)
        {
            return new OleDbParameter[] { P("@ID", m.Id), P("@Name", m.Name), P("@Sex", m.Sex), P("@Birthday", m.Birthday), P("@Telephone", m.Telephone),
                P("@Mobilephone", m.Mobilephone), P("@Address", m.Address), P("@IsEffective", m.IsEffective), P("@Cash", m.Cash), P("@Fraction", m.Fraction),
                P("@Discount", m.Discount), P("@LoginDate", m.LoginDate), P("@StateChangeDate", m.StateChangeDate), P("@Remarks", m.Remarks),
                P("@Worker", m.Worker), P("@CardState", m.CardState), P("@IdentityCard", m.IdentityCard) };
        }

        ///<summary>
        /// 充值：余额加上cash
        ///</summary>
        public int Update(string identityCard, float cash)
        {
            // Adds inside the database; for example, a balance of 100 with cash 50 becomes 150,
            // and a negative cash lowers the balance.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MemberCard set Cash=Cash+? where IdentityCard=?", P("@Cash", cash), P("@IdentityCard", identityCard));
        }

        ///<summary>
        /// 消费后写入新的余额和总积分
        ///</summary>
        public int Update(string id, string identityCard, float cash, float fraction)
        {
            // Overwrites rather than adds, so cash and fraction must be the new totals. Nothing
            // changes unless both the ID and the identity card match.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MemberCard set Cash=?,Fraction=? where ID=? and IdentityCard=?",
                P("@Cash", cash), P("@Fraction", fraction), P("@ID", id), P("@IdentityCard", identityCard));
        }

        ///<summary>
        /// 修改卡状态（挂失、激活、注销）
        ///</summary>
        public int Update(string identityCard, bool isEffective, char cardState, DateTime stateChangeDate, string worker)
        {
            // The char is sent as a one-character string so it matches the text comparisons
            // CardState='1' and CardState='2' in SELECT.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MemberCard set IsEffective=?,CardState=?,StateChangeDate=?,Worker=? where IdentityCard=?",
                P("@IsEffective", isEffective), P("@CardState", cardState.ToString()), P("@StateChangeDate", stateChangeDate), P("@Worker", worker),
                P("@IdentityCard", identityCard));
        }

        ///<summary>
        /// 按身份证号删除会员卡
        ///</summary>
        public int Delete(string identityCard)
        {
            // This statement touches only MemberCard; DeleteMemberFillCash and
            // DeleteMemberConsumption take the same identity card for the related history.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MemberCard where IdentityCard=?", P("@IdentityCard", identityCard));
        }

        ///<summary>
        /// 删除所有会员卡
        ///</summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MemberCard", null);
        }

        #region 会员消费
        ///<summary>
        /// 会员卡在start到end（含当天）之间的消费，日期取自费用单ItemFees
        ///</summary>
        public DataTable GetMemberConsumption(string id, string identityCard, DateTime start, DateTime end)
        {
            // The end day is included by using the midnight after end as an exclusive bound. Rows
            // without an ItemFees match have a null PayDate, which fails both comparisons, so they
            // drop out here.
            return SQLHelper.ExecuteDataTable(SELECT_CONSUMPTION + "where CardID=? and IdentityCard=? and PayDate>=? and PayDate<? order by PayDate",
                P("@CardID", id), P("@IdentityCard", identityCard), P("@Start", start.Date), P("@End", end.Date.AddDays(1)));
        }

        ///<summary>
        /// 会员卡的全部消费
        ///</summary>
        public DataTable GetMemberConsumption(string id, string identityCard)
        {
            // There is no date filter, so rows without an ItemFees match are kept here.
            return SQLHelper.ExecuteDataTable(SELECT_CONSUMPTION + "where CardID=? and IdentityCard=? order by PayDate", P("@CardID", id), P("@IdentityCard", identityCard));
        }

        ///<summary>
        /// 消费单的会员消费记录
        ///</summary>
        public DataTable GetMemberConsumption(string consumptionID)
        {
            // Matches on the consumption ID alone, without checking the card ID or identity card.
            return SQLHelper.ExecuteDataTable(SELECT_CONSUMPTION + "where MemberConsumption.ConsumptionID=?", P("@ConsumptionID", consumptionID));
        }

        ///<summary>
        /// 插入会员消费记录
        ///</summary>
        public int Insert(MemberConsumption memberConsumption)
        {
            // Column and parameter order match. The date later read as PayDate comes from the
            // ItemFees row that ConsumptionID points to.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into MemberConsumption(CardID,IdentityCard,Fraction,ConsumptionID,Consumption) values(?,?,?,?,?)",
                P("@CardID", memberConsumption.CardID), P("@IdentityCard", memberConsumption.IdentityCard), P("@Fraction", memberConsumption.Fraction),
                P("@ConsumptionID", memberConsumption.ConsumptionID), P("@Consumption", memberConsumption.Consumption));
        }

        ///<summary>
        /// 收回（退货）：从消费单的会员消费记录中减去退回的积分和金额
        ///</summary>
        public int ReturnMemberConsumption(string consumptionID, float fraction, float consumption)
        {
            // Subtracts from every row with that consumption ID; for example, Fraction 30 and
            // Consumption 300 less 10 and 100 leave 20 and 200. The card's own balance and points
            // are not changed here.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MemberConsumption set Fraction=Fraction-?,Consumption=Consumption-? where ConsumptionID=?",
                P("@Fraction", fraction), P("@Consumption", consumption), P("@ConsumptionID", consumptionID));
        }
        #endregion
    }
}
