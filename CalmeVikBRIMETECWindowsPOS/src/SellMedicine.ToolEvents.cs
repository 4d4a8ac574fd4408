/*
 * Handles the sale form's menu, grid, key and validation events for two parallel sale lists:
 * dgvSellList on the tabMdcPage tab and dgvSellChsList on the other tab, plus the dgvInfos fees
 * grid. Edits to counts, prices and discounts are written straight into the selected grid row, and
 * then ReCompute or ReChsCompute is called so the totals read the new cell values. Each
 * right-click rebuilds the shared context menu cmsSellMdc from the current row counts and
 * DelayedPayFrm.DelayPayList. Those values decide whether the hold-bill item parks the current
 * sale or restores a parked one. Many handlers catch exceptions and show the message in a box
 * instead of letting them reach the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Windows.POS.Print;
using CalmeVik.BRIMETEC.Windows.Find;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.Login;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    public partial class SellMedicine : Form
    {
        #region 添加药品事件

        /// <summary>
        /// Prints a fee ticket for the current sale. It does nothing when nebSum is zero or
        /// negative, so an empty sale never reaches Print.
        /// </summary>
        private void mnuPrintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (nebSum.Value <= 0)
                {
                    return;
                }
                // Clears errors left by an earlier attempt before it checks again.
                error.Clear();
                // When POSConfig requires a patient name, an empty name stops printing and puts
                // focus on the name box so the operator can type it.
                if (POSConfig.HasPatientsName && string.IsNullOrEmpty(txtPatientName.Text))
                {
                    error.SetError(txtPatientName, "患者姓名不能为空！");
                    txtPatientName.Focus();
                    return;
                }
                FeesTicket ticket = ToFeesTicket();
                // Member data is used only when the member panel is shown and an identity is
                // loaded. The member's name then replaces any patient name set by ToFeesTicket,
                // and the member's fractions are added to the ticket.
                if (pnlMemberInfo.Visible && txtIdentity.Text.Length > 0)
                {
                    ticket.SumFraction = nebAllFraction.Text;
                    ticket.Fraction = nebCurFraction.Text;
                    ticket.PatientName = txtName.Text;  
                }
                ticket.PayWay = cboPayWay.Text;
                Print(ticket);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes the typed sell count into the selected dgvSellList row. A negative count is
        /// refused with e.Cancel, which keeps focus in the box.
        /// </summary>
        private void nebSellCount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                error.Clear();
                if (dgvSellList.SelectedRows.Count > 0)
                {
                    DataGridViewRow row = dgvSellList.SelectedRows[0];
                    // int.Parse throws on non-numeric text. The catch below shows the message, but
                    // e.Cancel is not set in that case, so focus can still leave the box.
                    int sellNo = int.Parse(nebSellCount.Text);
                    if (sellNo < 0)
                    {
                        error.SetError(nebSellCount, "不能录入负数！");
                        e.Cancel = true;
                        return;
                    }
                    // The count is stored before the stock check, so a count above stock still
                    // stays in the row; the user only gets the UNNEED warning.
                    row.Cells["SellCount"].Value = sellNo;
                    int CountNo = Convert.ToInt32(row.Cells["Count"].Value);
                    // Example: with Count 10 and 12 typed, the warning shows. With 8 typed,
                    // nebCount shows 10. ReCompute runs in both cases.
                    if (CountNo < sellNo)
                    {
                        MessageBox.Show(UNNEED, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        nebCount.Text = CountNo.ToString();
                    }
                    ReCompute();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sell-count check for the dgvSellChsList row. The quantity needed is the sell count times
        /// nudAmount, and it is compared with the row's Count.
        /// </summary>
        private void txtSellCount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (dgvSellChsList.SelectedRows.Count > 0)
                {
                    // The error provider is cleared only when a row is selected; with no
                    // selection, any old error stays shown.
                    error.Clear();
                    DataGridViewRow row = dgvSellChsList.SelectedRows[0];
                    int sellNo = int.Parse(txtSellCount.Text);
                    if (sellNo < 0)
                    {
                        error.SetError(txtSellCount, "不能录入负数！");
                        e.Cancel = true;
                        return;
                    }
                    int amountNo = Convert.ToInt32(nudAmount.Value);
                    row.Cells["SellCount"].Value = sellNo;
                    row.Cells["Amount"].Value = amountNo;
                    int CountNo = Convert.ToInt32(row.Cells["Count"].Value);
                    // Example: a sell count of 3 and an amount of 5 need 15. A Count of 10
                    // triggers the warning, but both values already written to the row are kept.
                    if (CountNo < sellNo * amountNo)
                    {
                        MessageBox.Show(UNNEED, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    ReChsCompute();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }        
        /// <summary>
        /// Blocks the single-quote character in this code box by marking the key as handled. Every
        /// other key goes to the form's own OnKeyPress.
        /// </summary>
        private void cboChsCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyPress(e);
            }
        }
        /// <summary>
        /// Same single-quote block as cboChsCode_KeyPress, applied to the txtChsCode box.
        /// </summary>
        private void txtChsCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyPress(e);
            }
        }             
        /// <summary>
        /// On a right-click in dgvSellList, sets up the grid version of cmsSellMdc. This shows
        /// Delete, the separator and Discount, and hides the PM items. Discount is hidden again
        /// when SysDispositionFCD.IsPayDiscount is set.
        /// </summary>
        private void dgvSellList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnu_PMDelete.Visible = false;
                mnu_Delete.Visible = true;
                tsmSplit.Visible = true;
                mnu_Discount.Visible = true;
                mnu_PMDiscount.Visible = false;
                if (SysDispositionFCD.IsPayDiscount)
                {
                    mnu_Discount.Visible = false;
                }
                // With & all three row counts are always read; the outcome matches &&. Only when
                // the whole sale is empty does the item switch to 取单 (retrieve). It is then
                // enabled only if at least one bill is parked.
                if (dgvSellChsList.RowCount == 0 & dgvSellList.RowCount == 0 & dgvInfos.RowCount==0)
                {
                    mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    mnu_DekayPay.Text = "挂单";
                    mnu_DekayPay.Enabled = true;
                }
                // Delete is enabled only when dgvSellList has rows, because mnu_Delete_Click
                // removes a selected row.
                if (dgvSellList.RowCount > 0)
                {
                    mnu_Delete.Enabled = true;
                }
                else
                {
                    mnu_Delete.Enabled = false;
                }
                // MousePosition is in screen coordinates, so it is converted to this form's client
                // space before the menu is shown at it.
                cmsSellMdc.Show(this, PointToClient(MousePosition));
            }
        }
        /// <summary>
        /// Right-click menu setup for dgvSellChsList. It matches the dgvSellList handler except
        /// that Delete is enabled from this grid's row count.
        /// </summary>
        private void dgvSellChsList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnu_PMDelete.Visible = false;
                mnu_Delete.Visible = true;
                tsmSplit.Visible = true;
                mnu_Discount.Visible = true;
                mnu_PMDiscount.Visible = false;
                if (SysDispositionFCD.IsPayDiscount)
                {
                    mnu_Discount.Visible = false;
                }
                if (dgvSellChsList.RowCount == 0 & dgvSellList.RowCount == 0 && dgvInfos.RowCount == 0)
                {
                    mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    mnu_DekayPay.Text = "挂单";
                    mnu_DekayPay.Enabled = true;
                }
                if (dgvSellChsList.RowCount > 0)
                {
                    mnu_Delete.Enabled = true;
                }
                else
                {
                    mnu_Delete.Enabled = false;
                }
                cmsSellMdc.Show(this, PointToClient(MousePosition));
            }
        } 
        /// <summary>
        /// Opens the password dialog for the logged-in user as a modal dialog.
        /// </summary>
        private void mnuPassword_Click(object sender, EventArgs e)
        {
            try
            {
                EditPasswordFrm pass = new EditPasswordFrm(UserLogin.UserID);
                pass.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }        
        /// <summary>
        /// Opens the sale search for the active tab. It is a silent no-op when the matching
        /// permission has Find off. The first constructor argument is true for tabMdcPage and false
        /// otherwise.
        /// </summary>
        private void mnuFind_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    if (mdcSellPermission.Find)
                    {
                        FindSellFrm frm = new FindSellFrm(true, new MdcRoomPermission(true));
                        frm.ShowDialog();
                    }
                }
                else
                {
                    if (mdcChsSellPermission.Find)
                    {
                        FindSellFrm frm = new FindSellFrm(false, new MdcRoomPermission(true));
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Menu alias that forwards to mnuFind_Click with the same sender and arguments.
        /// </summary>
        private void mnu_Find_Click(object sender, EventArgs e)
        {
            try
            {
                mnuFind_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Enables the current-fraction box according to the EditFraction permission of the active
        /// tab's sale type. When the permission is off, the box stays disabled and the Focus call
        /// has no effect.
        /// </summary>
        private void mnuEditFraction_Click(object sender, EventArgs e)
        {
            if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                nebCurFraction.Enabled = mdcSellPermission.EditFraction;
                nebCurFraction.Focus();
            }
            else
            {
                nebCurFraction.Enabled = mdcChsSellPermission.EditFraction;
                nebCurFraction.Focus();
            }
        }
        /// <summary>
        /// Removes the first selected row of the active tab's grid. The context menus enable this
        /// item only when the clicked grid has rows.
        /// </summary>
        private void mnu_Delete_Click(object sender, EventArgs e)
        {
            if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
            {
                dgvSellList.Rows.Remove(dgvSellList.SelectedRows[0]);
            }
            else
            {
                dgvSellChsList.Rows.Remove(dgvSellChsList.SelectedRows[0]);
            }
        }
        /// <summary>
        /// Validates a price typed for the selected dgvSellList row and stores it as OutPrice. A
        /// negative price is refused with e.Cancel, which keeps focus in the box.
        /// </summary>
        private void nebPrice_Validating(object sender, CancelEventArgs e)
        {
            error.Clear();
            if (dgvSellList.SelectedRows.Count > 0)
            {
                DataGridViewRow row = dgvSellList.SelectedRows[0];
                // float.Parse throws on non-numeric text, and this handler has no catch of its
                // own.
                float floatPrice = float.Parse(nebPrice.Text);
                if (floatPrice < 0)
                {
                    error.SetError(nebPrice, "不能录入负数！");
                    e.Cancel = true;
                    return;
                }
                row.Cells["OutPrice"].Value = floatPrice;
                ReCompute();
            }
        }
        /// <summary>
        /// For dgvSellChsList, the typed price is written to both Price and OutPrice before
        /// ReChsCompute runs.
        /// </summary>
        private void nebChsOutPrice_Validating(object sender, CancelEventArgs e)
        {
            if (dgvSellChsList.SelectedRows.Count > 0)
            {
                error.Clear();
                DataGridViewRow row = dgvSellChsList.SelectedRows[0];
                float floatPrice = float.Parse(nebChsOutPrice.Text);
                if (floatPrice < 0)
                {
                    error.SetError(nebChsOutPrice, "不能录入负数！");
                    e.Cancel = true;
                    return;
                }                
                row.Cells["Price"].Value = floatPrice;
                row.Cells["OutPrice"].Value = floatPrice;
                ReChsCompute();
            }
        }
        /// <summary>
        /// Asks for confirmation only while nebSum is above zero, because &amp;&amp; skips the
        /// dialog otherwise. Choosing Cancel sets e.Cancel, which keeps the form open.
        /// </summary>
        private void SellMedicine_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (nebSum.Value > 0 && MessageBox.Show("还有未结帐的收费项目，确定退出吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Enter applies the price at once, without waiting for validation. KeyEventArgs has no
        /// Cancel, so a negative value only shows the error and leaves the row unchanged.
        /// </summary>
        private void nebPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                try
                {
                    error.Clear();
                    if (dgvSellList.SelectedRows.Count > 0)
                    {
                        DataGridViewRow row = dgvSellList.SelectedRows[0];
                        float floatPrice = float.Parse(nebPrice.Text);
                        if (floatPrice < 0)
                        {
                            error.SetError(nebPrice, "不能录入负数！");
                            return;
                        }
                        row.Cells["OutPrice"].Value = floatPrice;
                        ReCompute();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Enter handler for the dgvSellChsList price. Like nebChsOutPrice_Validating, it sets both
        /// Price and OutPrice.
        /// </summary>
        private void nebChsOutPrice_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Enter)
                {
                    if (dgvSellChsList.SelectedRows.Count > 0)
                    {
                        error.Clear();
                        DataGridViewRow row = dgvSellChsList.SelectedRows[0];
                        float floatPrice = float.Parse(nebChsOutPrice.Text);
                        if (floatPrice < 0)
                        {
                            error.SetError(nebChsOutPrice, "不能录入负数！");
                            return;
                        }
                        row.Cells["Price"].Value = floatPrice;
                        row.Cells["OutPrice"].Value = floatPrice;
                        ReChsCompute();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs once the form is first shown. It calls RunPaySum, then checks that a tab is
        /// selected; with no tab the program shows the 未分配权限 error and exits.
        /// </summary>
        private void SellMedicine_Shown(object sender, EventArgs e)
        {
            try
            {
                RunPaySum();
                if (tabSellMdc.SelectedTab == null)
                {
                    MessageBox.Show("未分配权限！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
                else
                {
                    // Focus goes to txtMPChsCode first. When patient names are required, the
                    // second Focus call moves it to txtPatientName, so that box wins.
                    txtMPChsCode.Focus();
                    if (POSConfig.HasPatientsName)
                    {
                        txtPatientName.Focus();
                    }
                    // The serial output is given its port from POSConfig and initialised only when
                    // PoleDisplayer is false. SellMedicine_FormClosed uses the same condition
                    // before calling AllBlack.
                    if (!POSConfig.PoleDisplayer)
                    {
                        SerialPortOutput.PortName = POSConfig.PoleDisplayerPort;
                        SerialPortOutput.Init();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 工具事件
        /// <summary>
        /// Keeps nebAllFraction equal to nebFraction plus nebCurFraction, for example 120 + 30
        /// gives 150. It reruns on every text change of the current fraction.
        /// </summary>
        private void nebCurFraction_TextChanged(object sender, EventArgs e)
        {
            nebAllFraction.Text = Convert.ToString(nebFraction.Value + nebCurFraction.Value);
        }
        /// <summary>
        /// Kills every running process named calc, then starts calc.exe, so one fresh calculator is
        /// left open. A failure in Kill or Start is shown in the message box.
        /// </summary>
        private void mnu_Calc_Click(object sender, EventArgs e)
        {
            try
            {
                Process[] ps = Process.GetProcessesByName("calc");
                foreach (Process p in ps)
                {
                    p.Kill();
                }
                Process.Start("calc.exe");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Ticking or clearing the prescription box calls ReChsCompute again.
        /// </summary>
        private void chkIsPrescribe_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                ReChsCompute();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens the scrap dialog for the active tab. Its permission hides purchase prices
        /// (ViewInPrice false) and shows sale prices (ViewOutPrice true).
        /// </summary>
        private void mnuScrapsMdc_Click(object sender, EventArgs e)
        {
            try
            {
                MdcRoomPermission roomPermission = new MdcRoomPermission();
                roomPermission.ViewInPrice = false;
                roomPermission.ViewOutPrice = true;
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    BaseCommon.ScrapsMdcFrm mdc = new BaseCommon.ScrapsMdcFrm(roomPermission);
                    mdc.ShowDialog();
                }
                else
                {
                    BaseCommon.ScrapsMdcChsFrm mdcChs = new BaseCommon.ScrapsMdcChsFrm(roomPermission);
                    mdcChs.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 挂单操作

        /// <summary>
        /// One menu item does two jobs. When all three grids are empty it restores a parked bill.
        /// Otherwise it parks the current sale as a DelayPay and clears the form.
        /// </summary>
        private void mnuDekayPay_Click(object sender, EventArgs e)
        {
            try
            {
                DelayedPayFrm frmDekayPay = new DelayedPayFrm(new DelayPay());
                if (dgvSellList.RowCount == 0 && dgvSellChsList.RowCount == 0 && dgvInfos.RowCount==0)
                {
                    // With no parked bills nothing happens. With exactly one, DelayPayOut(0) takes
                    // it directly with no dialog. With more, the picker dialog must return Yes
                    // before anything is restored.
                    if (DelayedPayFrm.DelayPayList.Keys.Count == 0)
                    {
                        return;
                    }
                    else if (DelayedPayFrm.DelayPayList.Keys.Count == 1)
                    {
                        frmDekayPay.DelayPayOut(0);
                    }
                    else
                    {
                        if (frmDekayPay.ShowDialog() != DialogResult.Yes)
                        {
                            return;
                        }
                    }          
                    // Copies the parked grids back into the form's grids. Tool.CopyDataGrid takes
                    // the source first and the target second, which is the reverse of the parking
                    // branch below.
                    CalmeVik.BRIMETEC.Common.Tool.CopyDataGrid(frmDekayPay.CurDelayPay.DataMdc, this.dgvSellList);
                    CalmeVik.BRIMETEC.Common.Tool.CopyDataGrid(frmDekayPay.CurDelayPay.DataMdcChs, this.dgvSellChsList);
                    CalmeVik.BRIMETEC.Common.Tool.CopyDataGrid(frmDekayPay.CurDelayPay.DataFeesInfo, this.dgvInfos);
                    // Member fields are cleared before any member lookup. This way a parked
                    // non-member bill never keeps the previous customer's card.
                    ClearMember();
                    if (frmDekayPay.CurDelayPay.IsMember)
                    {
                        this.cboPayWay.Text = frmDekayPay.CurDelayPay.PayWay;
                        // A member is looked up again by the stored identity. If the card is no
                        // longer found, the pay way is still restored but no member is shown.
                        DataTable dtMember = sellMedicineFCD.GetMemberCardByIdentity(frmDekayPay.CurDelayPay.Identfy);
                        if (dtMember.Rows.Count > 0)
                        {
                            ShowMember(dtMember);
                        }
                    }
                    this.txtPatientName.Text = frmDekayPay.CurDelayPay.Name;
                    this.cboSeller.Text = frmDekayPay.CurDelayPay.Doctor;
                    // Opens the tabMdcChsPage tab when the parked bill has rows in that list,
                    // otherwise tabMdcPage.
                    if (frmDekayPay.CurDelayPay.DataMdcChs.RowCount > 0)
                    {
                        this.tabSellMdc.SelectedTab = tabMdcChsPage;
                    }
                    else
                    {
                        this.tabSellMdc.SelectedTab = tabMdcPage;
                    }                    
                    // Sorting and count refreshes run before the three recomputes, so the totals
                    // come from the restored rows.
                    ColumnSort();
                    ColumnChsSort();
                    RefreshMdcCount();
                    RefreshMdcChsCount();
                    ReChsCompute();
                    ReCompute();
                    RePMCompute();                    
                }
                else
                {
                    //添加挂单信息
                    DelayPay dp = new DelayPay();
                    // Name starts as the patient name. A loaded identity marks the bill as a
                    // member bill and replaces the name with the member's name.
                    dp.Name = txtPatientName.Text;
                    if (txtIdentity.Text.Length > 0)
                    {
                        dp.IsMember = true;
                        dp.Name = txtName.Text;
                    }
                    dp.Doctor = cboSeller.Text;
                    dp.Identfy = txtIdentity.Text.Trim();
                    // The "hh" format is a 12-hour clock with no AM or PM marker, so 14:05:09 is
                    // stored as 02:05:09.
                    dp.Time = DateTime.Now.ToString("hh:mm:ss");
                    dp.PayWay = cboPayWay.Text;
                    Tool.CopyDataGrid(dgvSellList, dp.DataMdc);
                    Tool.CopyDataGrid(dgvSellChsList, dp.DataMdcChs);
                    Tool.CopyDataGrid(dgvInfos, dp.DataFeesInfo);                   
                    // The bill is added to the parked list before the form is cleared, so its grid
                    // data has already been copied into dp.
                    frmDekayPay.DelayPayAdd(dp);
                    ClearFees();
                    ClearMember();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }        
        /// <summary>
        /// Right-click on the panel around dgvSellList. Delete, the separator and the PM delete are
        /// hidden here, while the hold/retrieve item is set as in the grid handlers. mnu_Discount
        /// is not touched, so it keeps the visibility set by the last grid right-click.
        /// </summary>
        private void plnMdc_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnu_PMDelete.Visible = false;
                mnu_Delete.Visible = false;
                tsmSplit.Visible = false;
                if (dgvSellChsList.RowCount == 0 & dgvSellList.RowCount == 0 & dgvInfos.RowCount == 0)
                {
                    mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    mnu_DekayPay.Text = "挂单";
                    mnu_DekayPay.Enabled = true;
                }
                if (dgvSellList.RowCount > 0)
                {
                    mnu_Delete.Enabled = true;
                }
                else
                {
                    mnu_Delete.Enabled = false;
                }
                cmsSellMdc.Show(this, PointToClient(MousePosition));
            }
        }
        /// <summary>
        /// Panel version for the dgvSellChsList side. It matches plnMdc_MouseDown except that
        /// Delete's enabled state comes from dgvSellChsList.
        /// </summary>
        private void plnMdcChs_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mnu_PMDelete.Visible = false;
                mnu_Delete.Visible = false;
                tsmSplit.Visible = false;
                if (dgvSellChsList.RowCount == 0 & dgvSellList.RowCount == 0 & dgvInfos.RowCount == 0)
                {
                    mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    mnu_DekayPay.Text = "挂单";
                    mnu_DekayPay.Enabled = true;
                }
                if (dgvSellChsList.RowCount > 0)
                {
                    mnu_Delete.Enabled = true;
                }
                else
                {
                    mnu_Delete.Enabled = false;
                }
                cmsSellMdc.Show(this, PointToClient(MousePosition));
            }
        }
        #endregion

        /// <summary>
        /// Opens prescription registration for whichever lists hold rows. When dgvSellList has
        /// rows, lblConsumptionID and "0" are passed, along with dgvSellChsList too if it is not
        /// empty. When only dgvSellChsList has rows, lblChsConsumptionID and "1" are passed. With
        /// both empty, the parameterless form created first is shown.
        /// </summary>
        private void mnuRegisterPrescribe_Click(object sender, EventArgs e)
        {
            try
            {
                BaseCommon.RegisterPrescribeFrm prescribe = new BaseCommon.RegisterPrescribeFrm();
                if (dgvSellList.RowCount > 0)
                {
                    if (dgvSellChsList.RowCount > 0)
                    {
                        prescribe = new BaseCommon.RegisterPrescribeFrm(lblConsumptionID.Text, "0",dgvSellList, dgvSellChsList);
                    }
                    else
                    {
                        prescribe = new BaseCommon.RegisterPrescribeFrm(lblConsumptionID.Text, "0",dgvSellList);
                    }
                }
                else if (dgvSellChsList.RowCount > 0)
                {
                    prescribe = new BaseCommon.RegisterPrescribeFrm(lblChsConsumptionID.Text, "1", dgvSellChsList);
                }
                prescribe.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Records a guide entry for itemID under the selected seller. The seller must be a Bind
        /// whose Code parses as an int; with no seller selected selectBind is null and the call
        /// throws to the caller.
        /// </summary>
        private void InsertGuideRecord(string itemID)
        {
            Bind selectBind = cboSeller.SelectedItem as Bind;
            sellMedicineFCD.InsertGuideRecord(itemID, int.Parse(selectBind.Code));
        }

        /// <summary>
        /// Applies a discount from SellDiscountFrm. It is skipped entirely when
        /// SysDispositionFCD.IsPayDiscount is set, which is the same flag that hides the menu item.
        /// </summary>
        private void mnu_Discount_Click(object sender, EventArgs e)
        {
            try
            {
                if (SysDispositionFCD.IsPayDiscount)
                {
                    return;
                }
                BaseCommon.SellDiscountFrm discount = null;
                int discountValue = 0;
                // The dialog starts from the selected row's Discount on the active tab, or 0 when
                // no row is selected. Its first argument tells it which list is active.
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    if (dgvSellList.SelectedRows.Count > 0)
                    {
                        discountValue = Convert.ToInt32(dgvSellList.SelectedRows[0].Cells["Discount"].Value);
                    }
                    discount = new BaseCommon.SellDiscountFrm(true, discountValue);
                }
                else
                {
                    if (dgvSellChsList.SelectedRows.Count > 0)
                    {
                        discountValue = Convert.ToInt32(dgvSellChsList.SelectedRows[0].Cells["Discount"].Value);
                    }
                    discount = new BaseCommon.SellDiscountFrm(false, discountValue);
                }
                if (discount.ShowDialog() == DialogResult.OK)
                {
                    // DiscountType 0 changes only the selected row of the list chosen by IsMdc, 1
                    // changes every dgvSellList row, and 2 changes every dgvSellChsList row.
                    // Discount and PeopleDiscount are always set to the same value.
                    switch (discount.DiscountType)
                    {
                        case 0:
                            if (discount.IsMdc)
                            {
                                if (dgvSellList.SelectedRows.Count > 0)
                                {
                                    dgvSellList.SelectedRows[0].Cells["Discount"].Value = discount.DiscountValue;
                                    dgvSellList.SelectedRows[0].Cells["PeopleDiscount"].Value = discount.DiscountValue;
                                }
                            }
                            else
                            {
                                if (dgvSellChsList.SelectedRows.Count > 0)
                                {
                                    dgvSellChsList.SelectedRows[0].Cells["Discount"].Value = discount.DiscountValue;
                                    dgvSellChsList.SelectedRows[0].Cells["PeopleDiscount"].Value = discount.DiscountValue;
                                }
                            }
                            break;
                        case 1:
                            foreach (DataGridViewRow dgvRow in dgvSellList.Rows)
                            {
                                dgvRow.Cells["Discount"].Value = discount.DiscountValue;
                                dgvRow.Cells["PeopleDiscount"].Value = discount.DiscountValue;
                            }
                            break;
                        case 2:
                            foreach (DataGridViewRow dgvRow in dgvSellChsList.Rows)
                            {
                                dgvRow.Cells["Discount"].Value = discount.DiscountValue;
                                dgvRow.Cells["PeopleDiscount"].Value = discount.DiscountValue;
                            }
                            break;
                    }
                    // The recompute follows discount.IsMdc rather than the case taken above.
                    if (discount.IsMdc)
                    {
                        ReCompute();
                    }
                    else
                    {
                        ReChsCompute();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The phone box is usable only while phone lookup is chosen. Leaving that mode disables
        /// and empties it, so a stale number is not used later.
        /// </summary>
        private void rdoPhone_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoPhone.Checked)
            {
                txtPhone.Enabled = true;
                txtPhone.Focus();
            }
            else
            {
                txtPhone.Enabled = false;
                txtPhone.Text = "";
            }
        }
        /// <summary>
        /// Up and Down arrows switch the lookup mode to identity card or ID. Enter clears the
        /// current member and looks up a card by the trimmed phone number.
        /// </summary>
        private void txtPhone_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Up)
                {
                    rdbIdentityCard.Checked = true;
                }
                if (e.KeyCode == Keys.Down)
                {
                    rdbID.Checked = true;
                }
                if (e.KeyCode == Keys.Enter)
                {
                    ClearMember();
                    DataTable dt = sellMedicineFCD.GetMemberCardByPhone(txtPhone.Text.Trim());
                    // A match loads the member through ShowMember. No match shows 未找到该诊疗卡 and
                    // leaves the member fields cleared.
                    if (dt.Rows.Count > 0)
                    {
                        ShowMember(dt);
                    }
                    else
                    {
                        MessageBox.Show("未找到该诊疗卡！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Calls AllBlack on the serial output under the same condition used for Init in
        /// SellMedicine_Shown. Any exception is swallowed so closing never shows an error box.
        /// </summary>
        private void SellMedicine_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (!POSConfig.PoleDisplayer)
                {
                    SerialPortOutput.AllBlack();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enter runs a search by the typed code and fills cboChsCode with the matches. Down then
        /// opens the list, selects the first entry and moves focus into it. An empty code box does
        /// nothing for either key.
        /// </summary>
        private void txtMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    if (string.IsNullOrEmpty(txtMdcChsCode.Text))
                    {
                        return;
                    }
                    // oneTime is reset before the list is refilled.
                    oneTime = false;
                    cboChsCode.Items.Clear();
                    cboChsCode.Items.AddRange(sellMedicineFCD.GetMdcRoomByChsCode(txtMdcChsCode.Text));
                    cboChsCode.ValueMember = "No";
                    cboChsCode.DisplayMember = "Name";
                    cboChsCode.SelectedItem = null;
                    // With no matches, only ITEM_DEFAULT is shown and the list stays closed.
                    // Pressing Down afterwards selects that placeholder, since the item count is
                    // then 1.
                    if (cboChsCode.Items.Count == 0)
                    {
                        cboChsCode.Items.Clear();
                        cboChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        // The drop-down height is limited to 120 pixels; the list opens by itself
                        // and the cursor is set back to the default arrow.
                        cboChsCode.DropDownHeight = 120;
                        cboChsCode.DroppedDown = true;
                        Cursor = Cursors.Default;
                    }
                }
                if (e.KeyCode == Keys.Down && !string.IsNullOrEmpty(txtMdcChsCode.Text))
                {
                    if (!cboChsCode.DroppedDown)
                    {
                        cboChsCode.DroppedDown = true;
                    }
                    if (cboChsCode.Items.Count > 0)
                    {
                        cboChsCode.SelectedIndex = 0;
                    }
                    cboChsCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same search and key handling as txtMdcChsCode_KeyDown, but for the other list. It calls
        /// GetMdcChsRoomByChsCode and fills the txtChsCode combo box.
        /// </summary>
        private void txtMdcChsChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    if (string.IsNullOrEmpty(txtMdcChsChsCode.Text))
                    {
                        return;
                    }
                    oneTime = false;
                    txtChsCode.Items.Clear();
                    txtChsCode.Items.AddRange(sellMedicineFCD.GetMdcChsRoomByChsCode(txtMdcChsChsCode.Text));
                    txtChsCode.ValueMember = "No";
                    txtChsCode.DisplayMember = "Name";
                    txtChsCode.SelectedItem = null;
                    // With no matches the combo holds only ITEM_DEFAULT and stays closed;
                    // otherwise it opens at a height of 120.
                    if (txtChsCode.Items.Count == 0)
                    {
                        txtChsCode.Items.Clear();
                        txtChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        txtChsCode.DropDownHeight = 120;
                        txtChsCode.DroppedDown = true;
                        Cursor = Cursors.Default;
                    }
                }
                if (e.KeyCode == Keys.Down && !string.IsNullOrEmpty(txtMdcChsChsCode.Text))
                {
                    if (!txtChsCode.DroppedDown)
                    {
                        txtChsCode.DroppedDown = true;
                    }
                    if (txtChsCode.Items.Count > 0)
                    {
                        txtChsCode.SelectedIndex = 0;
                    }
                    txtChsCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
