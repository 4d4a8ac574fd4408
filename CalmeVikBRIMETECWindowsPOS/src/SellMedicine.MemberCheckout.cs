/*
 * Runs checkout for the quick-sale form, and supports it with pay-way totals, role permissions,
 * sounds and start-up setup. SharedPay builds a ticket from the sale grids and decides member or
 * walk-in from the member panel. It then branches on the pay way: cash goes through the PayCash
 * dialog, where a discount can rebuild the ticket via ReComputerTicket, while other pay ways
 * confirm first and may draw on the member card. Member sales are recorded through
 * ToMemberConsumption and MemberConsumption. Pay-way totals are reset by RunPaySum, summed on a
 * background thread and shown on the UI thread. GetRolePermission fills the permission objects
 * that CheckRolePermission and SharedPay read.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// 快捷销售
    /// </summary>
    public partial class SellMedicine : Form
    {

        #region 会员结帐

        /// <summary>
        /// Checks out the current sale. The result is chosen by pay way and member state. Each path
        /// that completes a payment ends in PayEnd exactly once: either directly before an early
        /// return, or through the shared call at the bottom. Cancelling any dialog returns without
        /// PayEnd, leaving the sale open.
        /// </summary>
        private void SharedPay()
        {
            // Nothing to charge when the sum is zero or negative.
            if (nebSum.Value <= 0) return;
            // Returns focus to the barcode box so the next scan lands there, whatever path
            // follows.
            txtBarCode.Focus();
            string content = null;

            FeesTicket feesTicket = ToFeesTicket();

            // A sale counts as a member sale only when the member panel is shown and an identity
            // number has been entered. The member's point texts and name are then copied onto the
            // ticket.
            if (this.pnlMemberInfo.Visible &&
                this.txtIdentity.Text.Length > 0)
            {
                IsMember = true;
                feesTicket.SumFraction = this.nebAllFraction.Text;
                feesTicket.Fraction = this.nebCurFraction.Text;
                feesTicket.PatientName = this.txtName.Text;
            }
            else
            {
                IsMember = false;
            }

            feesTicket.PayWay = cboPayWay.Text;

            float remCash;

            // float.Parse throws if the balance box holds no number, so these boxes must always
            // hold numeric text.
            float allRemCash = float.Parse(nebAllCash.Text);

            // IsMember has already been updated at this point, even when this return is taken.
            if (feesTicket.TotalSum <= 0) return;

            // Errors from the pole display are swallowed, so a display problem never blocks the
            // checkout.
            try
            {
                if (!POSConfig.PoleDisplayer)
                {
                    decimal snum = feesTicket.TotalSum;
                    CalmeVik.BRIMETEC.Windows.POS.Print.SerialPortOutput.Sum(snum.ToString("0.00"));
                }
            }
            catch { }


            remCash = float.Parse(nebCash.Text);
            // Cash is handled by its own case. Every other pay way, including the member card,
            // goes to the default case.
            switch (cboPayWay.Text)
            {
                case "现金":
                    if (IsMember)
                    {
                        content = string.Format("诊疗卡：{0} \n本次消费：{1}\n本次积分：{2}\n确定[{3}]结帐吗？", txtName.Text, nebCurPay.Text, nebCurFraction.Text, feesTicket.PayWay);
                        if (MessageBox.Show(content, "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
                        // The | operator binds tighter than &&. The offer therefore needs a
                        // non-zero card balance, and also either the fill-cash setting or a
                        // positive balance in nebAllCash.
                        if (remCash != 0 && SysDispositionFCD.IsFillCash | allRemCash > 0)
                        {
                            // Yes pays from the card and finishes at once. No leaves this switch
                            // and continues to the cash dialog. Cancel or closing the box aborts
                            // the checkout.
                            switch (MessageBox.Show(string.Format("诊疗卡余额： {0} ￥， 是否使用<诊疗卡>内余额结帐？ \n  选择：\n     <是>：  [诊疗卡]付款；\n     <否>：  [{1}]付款；\n     <取消>：取消当前付款方式。", remCash, feesTicket.PayWay), "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                            {
                                case DialogResult.No:
                                    break;
                                case DialogResult.Yes:
                                    if (!MemberPay(feesTicket)) return;
                                    PayEnd(feesTicket);
                                    return;
                                default:
                                    return;
                            }
                        }
                    }
                    else
                    {
                        // Walk-in customers earn no points, so every point field on the ticket and
                        // its two fee parts is set to zero.
                        feesTicket.Fraction = "0";
                        feesTicket.ChineseMedicineFees.Fraction = "0";
                        feesTicket.MedicineFees.Fraction = "0";
                        feesTicket.SumFraction = "0";
                    }
                    // A manual discount is possible only for walk-in sales, and only when both
                    // sell permissions include Discount and the system setting allows pay
                    // discounts. Members never get one.
                    allowPayDiscount = false;
                    if (!IsMember && mdcChsSellPermission.Discount && mdcSellPermission.Discount)
                    {
                        allowPayDiscount = SysDispositionFCD.IsPayDiscount;
                    }
                    PayCash pcash = new PayCash(feesTicket.TotalSum.ToString("0.00"), allowPayDiscount);
                    if (pcash.ShowDialog() == DialogResult.OK)
                    {
                        // 100 means no discount. For example, a value of 90 makes ReComputerTicket
                        // scale each row to 90 percent and rebuild the ticket, so the later steps
                        // use the reduced total.
                        if (pcash.Discount < 100)
                            ReComputerTicket(ref feesTicket, pcash.Discount);
                        // PayStart runs before the member record and printing, so they work with
                        // the ticket as paid.
                        PayStart(feesTicket);
                        if (IsMember)
                        {
                            MemberConsumption(feesTicket);
                        }
                        if (!POSConfig.CashBoxEnable)
                        {
                            posPrinter.OpenCashBox(POSConfig.CashBoxType, POSConfig.CashBoxPort);
                        }
                        if (POSConfig.PayedPrint)
                        {
                            Print(feesTicket);
                        }
                    }
                    else
                    {
                        // Closing the cash dialog without OK abandons the checkout.
                        return;
                    }
                    break;
                default:
                    // Paying by member card needs an identity number. The & operator evaluates
                    // both sides, but the result is the same as &&.
                    if (txtIdentity.Text == "" & feesTicket.PayWay.Equals(MEMBERCARD))
                    {
                        MessageBox.Show(NO_MEMBER, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (IsMember)
                    {
                        // Any card state other than CARD_STATE stops the sale, and the current
                        // state is shown to the user.
                        if (txtCardState.Text != CARD_STATE)
                        {
                            MessageBox.Show(string.Format(CARD_INFO, txtCardState.Text), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        // The member card gets its own confirmation, which shows the card balance.
                        // Other pay ways show the pay way instead.
                        if (feesTicket.PayWay.Equals(MEMBERCARD))
                        {
                            content = "----诊疗卡：{0} ----\n----------------------\n卡内余额：{3}￥\n本次消费：{1}\n本次积分：{2}\n----------------------\n确定诊疗卡积分吗？";
                            content = string.Format(content, txtName.Text, nebCurPay.Text, nebCurFraction.Text, remCash);
                            if (MessageBox.Show(content, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel) return;
                        }
                        else
                        {
                            content = "诊疗卡：{0} \n本次消费：{1}\n本次积分：{2}\n确定[{3}]结帐吗？";
                            content = string.Format(content, txtName.Text, nebCurPay.Text, nebCurFraction.Text, feesTicket.PayWay);
                            if (MessageBox.Show(content, "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
                        }
                    }
                    else
                    {
                        // Walk-in payments by other pay ways are confirmed and then earn zero
                        // points, as in the cash case.
                        if (MessageBox.Show(string.Format("是否确定［{0}］结帐？", cboPayWay.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
                        feesTicket.Fraction = "0";
                        feesTicket.MedicineFees.Fraction = "0";
                        feesTicket.ChineseMedicineFees.Fraction = "0";
                        feesTicket.SumFraction = "0";
                    }

                    if (IsMember)
                    {
                        if (feesTicket.PayWay.Equals(MEMBERCARD))
                        {
                            // Paying by card needs the fill-cash setting or a positive balance in
                            // nebAllCash. Otherwise the user is told to choose another pay way.
                            // After MemberPay succeeds, control breaks to the shared PayEnd.
                            if (SysDispositionFCD.IsFillCash | allRemCash > 0)
                            {
                                if (!this.MemberPay(feesTicket)) return;
                            }
                            else
                            {
                                MessageBox.Show("诊疗卡内余额不足，请选用其它付款方式！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        else
                        {
                            
                                // The same card-balance offer as in the cash case. Here No pays by
                                // the chosen pay way but still records the member's consumption,
                                // then finishes at once.
                                if (remCash != 0 && SysDispositionFCD.IsFillCash | allRemCash > 0)
                                {
                                    switch (MessageBox.Show(string.Format("诊疗卡余额： {0} ￥， 是否使用<诊疗卡>内余额结帐？ \n  选择：\n     <是>：  [诊疗卡]付款；\n     <否>：  [{1}]付款；\n     <取消>：取消当前付款方式。", remCash, feesTicket.PayWay), "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                                    {
                                        case DialogResult.No:
                                            this.PayStart(feesTicket);
                                            this.MemberConsumption(feesTicket);
                                            if (POSConfig.PayedPrint)
                                            {
                                                Print(feesTicket);
                                            }
                                            this.PayEnd(feesTicket);
                                            return;
                                        case DialogResult.Yes:
                                            if (!this.MemberPay(feesTicket)) return;
                                            this.PayEnd(feesTicket);
                                            return;
                                        default:
                                            return;
                                    }
                                }
                                else
                                {
                                    // With no balance to offer, the chosen pay way is charged and
                                    // recorded. The break that follows reaches the shared PayEnd.
                                    PayStart(feesTicket);
                                    MemberConsumption(feesTicket);
                                    if (POSConfig.PayedPrint)
                                    {
                                        Print(feesTicket);
                                    }
                                }
                        }
                       

                    }
                    else
                    {
                        // Walk-in sales by other pay ways only start the payment and print. There
                        // is no member record.
                        PayStart(feesTicket);
                        if (POSConfig.PayedPrint)
                        {
                            Print(feesTicket);
                        }
                        break;
                    }
                    break;
            }
            // Reached only by paths that have not already called PayEnd and returned.
            PayEnd(feesTicket);
        }
        /// <summary>
        /// Scales every row's discount by the given percentage, then rebuilds the ticket from the
        /// grids. With discount 90, a row discount of 100 becomes 100 * 90 / 100 = 90. The caller's
        /// ticket is replaced; its point fields are carried over to the new one.
        /// </summary>
        private void ReComputerTicket(ref FeesTicket ticket, decimal discount)
        {
            if (dgvSellList.Rows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvSellList.Rows)
                {
                    dr.Cells["PeopleDiscount"].Value = (Convert.ToDecimal(dr.Cells["PeopleDiscount"].Value) * discount / 100);
                    dr.Cells["Discount"].Value = (Convert.ToDecimal(dr.Cells["Discount"].Value) * discount / 100);
                }
                // Totals for each grid are recalculated right after its discounts change, before
                // ToFeesTicket reads them.
                ReCompute();
            }
            if (dgvSellChsList.Rows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvSellChsList.Rows)
                {
                    dr.Cells["PeopleDiscount"].Value = (Convert.ToDecimal(dr.Cells["PeopleDiscount"].Value) * discount / 100);
                    dr.Cells["Discount"].Value = (Convert.ToDecimal(dr.Cells["Discount"].Value) * discount / 100);
                }
                ReChsCompute();
            }
            if (dgvInfos.Rows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvInfos.Rows)
                {
                    dr.Cells["PeopleDiscount"].Value = (Convert.ToDecimal(dr.Cells["Discount"].Value) * discount / 100);
                    dr.Cells["Discount"].Value = (Convert.ToDecimal(dr.Cells["Discount"].Value) * discount / 100);
                }
                RePMCompute();
            }
            FeesTicket oldTicket = ticket;
            ticket = ToFeesTicket();
            ticket.Fraction = oldTicket.Fraction;
            ticket.SumFraction = oldTicket.SumFraction;
            ticket.MedicineFees.Fraction = oldTicket.MedicineFees.Fraction;
            ticket.ChineseMedicineFees.Fraction = oldTicket.ChineseMedicineFees.Fraction;
        }

        /// <summary>
        /// Builds the consumption record from the form's card and identity boxes and from the
        /// ticket. Points are parsed from ticket.Fraction, so that text must be numeric. Walk-in
        /// sales have "0" there.
        /// </summary>
        private MemberConsumption ToMemberConsumption(FeesTicket ticket, bool IsMdc)
        {
            MemberConsumption memberConsumption = new MemberConsumption();
            memberConsumption.CardID = txtUserID.Text;
            memberConsumption.Consumption = Convert.ToSingle(ticket.TotalSum);
            memberConsumption.ConsumptionID = ticket.ID;
            memberConsumption.Fraction = float.Parse(ticket.Fraction);
            memberConsumption.IdentityCard = txtIdentity.Text;
            return memberConsumption;
        }
        /// <summary>
        /// Records a normal consumption, that is, without clearing the card balance.
        /// </summary>
        private void MemberConsumption(FeesTicket ticket)
        {
            MemberConsumption(ticket, false);
        }


        /// <summary>
        /// Inserts the consumption record first, then rewrites the card's balance and total points
        /// from the form boxes.
        /// </summary>
        private void MemberConsumption(FeesTicket ticket, bool isPayClear)
        {

            MemberConsumption memberConsumption = ToMemberConsumption(ticket, false);

            this.sellMedicineFCD.InsertMemberConsumption(memberConsumption);

            // With isPayClear the card balance is written as 0. Otherwise the balance is taken
            // from nebAllCash for member-card payments and from nebCash for any other pay way. In
            // both cases the total points come from nebAllFraction.
            if (isPayClear)
                this.sellMedicineFCD.UpdateMemberCard(txtUserID.Text, txtIdentity.Text, 0, float.Parse(nebAllFraction.Text));
            else
            {
                float balance;
                if (ticket.PayWay.Equals(MEMBERCARD))
                {
                    balance = float.Parse(nebAllCash.Text);
                    this.sellMedicineFCD.UpdateMemberCard(txtUserID.Text, txtIdentity.Text, balance, float.Parse(nebAllFraction.Text));
                }
                else
                {
                    balance = float.Parse(nebCash.Text);
                    this.sellMedicineFCD.UpdateMemberCard(txtUserID.Text, txtIdentity.Text, balance, float.Parse(nebAllFraction.Text));
                }
            }
        }
        #endregion
        #region 销售统计其它付款方式
        /// <summary>
        /// 刷新销售统计
        /// </summary>
        private void ReflashAllUserPay()
        {
            ShowChsPaySum();
        }

        /// <summary>
        /// Resets the totals to zero for each pay way in the combo, so a pay way with no sales
        /// still shows 0. It then starts a background thread to load the totals. That thread is a
        /// background thread, so it does not keep the application alive when the form closes.
        /// </summary>
        private void RunPaySum()
        {
            mdcChsUserPay.Clear();
            Bind tmpBind;
            foreach (object item in this.cboPayWay.Items)
            {
                tmpBind = item as Bind;
                mdcChsUserPay.Add(tmpBind.Name, 0);
            }


            // The handler attached here is what the worker thread raises once the sums are loaded.
            GetAllUserPaySum += ReflashAllUserPay;
            Thread getUserPaySum = new Thread(new ThreadStart(RunUserPaySum));
            getUserPaySum.IsBackground = true;
            getUserPaySum.Start();
        }

        /// <summary>
        /// Runs on the worker thread. The database sums are added there, and the display update is
        /// sent to the UI thread with BeginInvoke, because controls must only be changed from the
        /// thread that owns them.
        /// </summary>
        private void RunUserPaySum()
        {
            RefreshPayChsSum();
            this.BeginInvoke(this.GetAllUserPaySum);
        }

        /// <summary>
        /// 设置本地字典值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void SetMdcChsDictionary(string key, decimal value)
        {
            // Removing before adding lets this both insert a new key and overwrite an existing
            // one.
            mdcChsUserPay.Remove(key);
            mdcChsUserPay.Add(key, value);
        }

        /// <summary>
        /// 添加本地值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void AddMdcChsDictionaryValue(string key, decimal value)
        {
            // A missing key leaves tmpValue at 0, so the first amount for a new pay way becomes
            // its total. For example, an existing 12.5 plus 3 gives 15.5.
            decimal tmpValue = 0;
            mdcChsUserPay.TryGetValue(key, out tmpValue);
            SetMdcChsDictionary(key, tmpValue + value);
        }

        /// <summary>
        ///  显示结果
        /// </summary>
        private void ShowChsPaySum()
        {
            string disStr = "累计：";
            decimal tmpPay;

            // Builds one line listing every pay way with its total rounded to two places, for
            // example 15.456 becomes 15.46.
            foreach (string item in mdcChsUserPay.Keys)
            {
                tmpPay = 0;
                mdcChsUserPay.TryGetValue(item, out tmpPay);
                disStr += string.Format(" [{0}]:{1}元 ", item, Math.Round(tmpPay, 2));
            }
            this.lblPayChsSum.Text = disStr;
        }

        /// <summary>
        /// Adds each database row's PaySum to the total for its PayWayName. A name not in the combo
        /// becomes a new entry. Because the amounts are added, the totals must first be reset, as
        /// RunPaySum does.
        /// </summary>
        private void RefreshPayChsSum()
        {
            decimal tmpPaySum;
            DataTable tmpTable = this.sellMedicineFCD.GetItemFeesPaySum();

            foreach (DataRow item in tmpTable.Rows)
            {
                tmpPaySum = decimal.Parse(item["PaySum"].ToString());
                this.AddMdcChsDictionaryValue(item["PayWayName"].ToString(), tmpPaySum);

            }

            // With the fill-cash setting on, today's top-up total for the logged-in user is
            // counted under cash as well.
            if (SysDispositionFCD.IsFillCash)
            {
                AddMdcChsDictionaryValue("现金", this.sellMedicineFCD.GetUserMemberFillCashSum("H" + UserLogin.UserID.ToString(), DateTime.Now.Date));
            }

        }
        #endregion


        /// <summary>
        /// 权限
        /// </summary>
        private void GetRolePermission()
        {
            // Everything starts denied. Role 0 is granted every permission and returns before any
            // lookup.
            mdcSellPermission = new SellOutPermission(false);
            mdcChsSellPermission = new SellOutPermission(false);
            memberPermission = new MemberPermission(false);
            if (UserLogin.RoleID == 0)
            {
                mdcSellPermission = new SellOutPermission(true);
                mdcChsSellPermission = new SellOutPermission(true);
                memberPermission = new MemberPermission(true);
                return;
            }
            DataTable roleP = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X14");

            string code;

            // Any row at all in this group enables Sell. Each code is compared by the four
            // characters after its first, for example "ABCDEF" gives "BCDE". A code shorter than
            // five characters makes Substring throw.
            foreach (DataRow dr in roleP.Rows)
            {
                mdcSellPermission.Sell = true;
                code = dr["Code"].ToString();
                code = code.Substring(1, 4);
                if (PermissionConst.SellOut_Return.Equals(code))
                {
                    this.mdcSellPermission.ReturnMdc = true;
                }
                if (PermissionConst.Sell_Find.Equals(code))
                {
                    this.mdcSellPermission.Find = true;
                }
                if (PermissionConst.Sell_EditPrice.Equals(code))
                {
                    this.mdcSellPermission.EditPrice = true;
                }
                if (PermissionConst.Sell_EditFraction.Equals(code))
                {
                    this.mdcSellPermission.EditFraction = true;
                }
                if (PermissionConst.Sell_Scarps.Equals(code))
                {
                    this.mdcSellPermission.ScarpsMdc = true;
                }
                if (PermissionConst.Sell_Discount.Equals(code))
                {
                    this.mdcSellPermission.Discount = true;
                }
            }

            DataTable roleP2 = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z14");


            // The second group fills the other sell permission in the same way, but it has no
            // return check.
            foreach (DataRow dr in roleP2.Rows)
            {
                this.mdcChsSellPermission.Sell = true;
                code = dr["Code"].ToString();
                code = code.Substring(1, 4);
                if (PermissionConst.Sell_Find.Equals(code))
                {
                    this.mdcChsSellPermission.Find = true;
                }
                if (PermissionConst.Sell_EditPrice.Equals(code))
                {
                    this.mdcChsSellPermission.EditPrice = true;
                }
                if (PermissionConst.Sell_EditFraction.Equals(code))
                {
                    this.mdcChsSellPermission.EditFraction = true;
                }
                if (PermissionConst.Sell_Scarps.Equals(code))
                {
                    this.mdcChsSellPermission.ScarpsMdc = true;
                }
                if (PermissionConst.Sell_Discount.Equals(code))
                {
                    this.mdcChsSellPermission.Discount = true;
                }
            }
            DataTable roleP1 = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "02");
            string exec;
            // Member permissions are matched against the whole code, with no Substring.
            foreach (DataRow dr in roleP1.Rows)
            {
                exec = dr["Code"].ToString();
                if (PermissionConst.Member_Effective.Equals(exec))
                {
                    this.memberPermission.Effective = true;
                }
                if (PermissionConst.Member_Fill.Equals(exec))
                {
                    this.memberPermission.Fill = true;
                }
                if (PermissionConst.Member_Login.Equals(exec))
                {
                    this.memberPermission.Login = true;
                }
                if (PermissionConst.Member_Logout.Equals(exec))
                {
                    this.memberPermission.Logout = true;
                }
                if (PermissionConst.Member_Lost.Equals(exec))
                {
                    this.memberPermission.Lost = true;
                }
                if (PermissionConst.Member_ReturnMoney.Equals(exec))
                {
                    this.memberPermission.ReturnMoney = true;
                }
            }
        }

        /// <summary>
        /// Fills the status bar and enables menus and tabs from the permissions that
        /// GetRolePermission loaded.
        /// </summary>
        private void CheckRolePermission()
        {
            if (DataBaseInfo.IsRegister)
            {
                tsslRegsiter.Text = RegisterInfo.Drugstore;
            }
            else
            {
                tsslRegsiter.Text = "未注册";
            }
            tsslWorker.Text = UserLogin.UserName;
            tsslRole.Text = UserLogin.RoleName;
            tsslDate.Text = DateTime.Now.ToString("yyyy年MM月dd日");
            // The order decides the scraps menu. Without the first sell permission, the second
            // one's ScarpsMdc is used. Without the second, the first one's is used. When both are
            // missing, the last assignment leaves the first one's value.
            mnu_ScrapsMdc.Enabled = mdcSellPermission.ScarpsMdc;
            if (!this.mdcSellPermission.Sell)
            {
                this.tabSellMdc.TabPages.Remove(tabMdcPage);
                mnu_ScrapsMdc.Enabled = this.mdcChsSellPermission.ScarpsMdc;
            }
            if (!this.mdcChsSellPermission.Sell)
            {
                this.tabSellMdc.TabPages.Remove(tabMdcChsPage);
                mnu_ScrapsMdc.Enabled = this.mdcSellPermission.ScarpsMdc;
            }
            mnu_ReturnMdc.Enabled = this.mdcSellPermission.ReturnMdc;
            mnuLogin.Enabled = this.memberPermission.Login;
            mnu_Lost.Enabled = this.memberPermission.Lost;
            mnu_Effective.Enabled = this.memberPermission.Effective;
            mnu_Fill.Enabled = this.memberPermission.Fill;
            mnu_Logout.Enabled = this.memberPermission.Logout;
            mnu_ReturnMoney.Enabled = this.memberPermission.ReturnMoney;

        }

        /// <summary>
        /// 扫描音
        /// </summary>
        private void ScanSound()
        {
            // Plays the sound file from the wav folder under the startup path. It plays
            // asynchronously, so the UI does not wait for it to finish.
            Sound.Play(Application.StartupPath + "\\wav\\Scan.wav", PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_FILENAME);
        }

        /// <summary>
        /// 回车音
        /// </summary>
        private void EnterSound()
        {
            Sound.Play(Application.StartupPath + "\\wav\\menu.wav", PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_FILENAME);
        }
        #region 全局设置

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Prepares the form: the timer and the focus target, the three grids, the combos with
            // their default items, and fresh IDs for the next consumption, herbal consumption and
            // fee ticket.
            this.tmrSell.Interval = TIME_INTERNAL;
            tsslTime.Text = DateTime.Now.ToShortTimeString();
            this.ctrlFouc = txtBarCode;
            SoundState();

            this.InitGridOutPatientsFees();
            InitGrid();
            InitChsGrid();
            cboChsCode.Height = 20;

            this.cboPayWay.Items.Clear();
            this.cboPayWay.ValueMember = "Code";
            this.cboPayWay.DisplayMember = "Name";
            this.cboPayWay.Items.AddRange(this.sellMedicineFCD.GetMdsJS());
            // Selects the first pay way. This requires GetMdsJS to return at least one item, or
            // setting the index throws.
            this.cboPayWay.SelectedIndex = 0;

            cboChsCode.Items.Clear();
            cboChsCode.Items.Add(ITEM_DEFAULT);
            txtChsCode.Items.Clear();
            txtChsCode.Items.Add(ITEM_DEFAULT);
            cboMPChsCode.Items.Clear();
            cboMPChsCode.Items.Add(ITEM_DEFAULT);

            cboSeller.Items.Clear();
            cboSeller.ValueMember = "ID";
            cboSeller.DisplayMember = "Name";
            // The placeholder seller "无" with ID "-1" is listed first and selected by default.
            cboSeller.Items.Add(new Bind("无", "-1"));
            cboSeller.Items.AddRange(this.loginFCD.GetUserInfo());
            cboSeller.Text = "无";

            this.cboMemberDrugName.Items.Clear();
            this.cboMemberDrugName.Items.Add(ITEM_DEFAULT_N);

            this.mdcChsUserPay.Clear();//添加到销售统计数据字典
            this.lblConsumptionID.Text = this.sellMedicineFCD.GetNewMdcConsumptionID();
            this.lblChsConsumptionID.Text = this.sellMedicineFCD.GetNewMdcChsConsumptionID();
            this.lblFeesID.Text = this.sellMedicineFCD.GetItemFeesNewID();

            mnu_RegisterPrescribe.Visible = false;

            splitContainer1.SplitterDistance = 200;

            // Processes pending window messages so the changes made above are drawn before Init
            // returns.
            Application.DoEvents();
        }
        #endregion

    }

}
