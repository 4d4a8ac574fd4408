/*
 * Runs the fee-item and member-search parts of the sales form and turns the form's grids into
 * ticket objects. Typing a code into txtMPChsCode and pressing Return fills cboMPChsCode from
 * sellMedicineFCD. Choosing an entry hands its code to FindMPCode, resets the combo and recomputes
 * with RePMCompute. Count and discount edits write into the selected dgvInfos row and then
 * recompute. The member search follows the same text-box-then-combo pattern and shows the card it
 * finds. ToFeesTicket reads the header controls and all three grids into a FeesTicket, from which
 * ToItemFees and the ToRetailFees overloads derive the records to store.
 */
#region 命名空间引用
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.BaseCommon;
#endregion

namespace CalmeVik.BRIMETEC.Windows.POS
{
    public partial class SellMedicine : Form
    {
        #region 跨扳块
        public delegate void ChangeUserHandler();
        private delegate void GetUserPaySum();
        #endregion
        /// <summary>
        /// Return runs the lookup and fills the combo. A search with no result leaves only the
        /// ITEM_DEFAULT placeholder in the combo; a search with results opens the list at 120 px.
        /// Down hands focus to the combo so arrow keys keep browsing there. Any exception is
        /// reported in a message box and not rethrown.
        /// </summary>
        private void txtMPChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Blank input returns before any lookup, so the combo keeps its current items.
                    if (string.IsNullOrEmpty(txtMPChsCode.Text))
                    {
                        return;
                    }
                    this.cboMPChsCode.Items.Clear();
                    this.cboMPChsCode.Items.AddRange(this.sellMedicineFCD.GetOutPatientsFeesByChsCode(txtMPChsCode.Text));
                    this.cboMPChsCode.ValueMember = "No";
                    this.cboMPChsCode.DisplayMember = "Name";
                    // The SelectedIndexChanged this raises finds no Bind item and does nothing, so
                    // filling the list never adds a fee by itself.
                    this.cboMPChsCode.SelectedItem = null;
                    // No match leaves the combo empty, so the placeholder is put back and the list
                    // is not opened.
                    if(this.cboMPChsCode.Items.Count==0)
                    {
                        this.cboMPChsCode.Items.Clear();
                        this.cboMPChsCode.Items.Add(ITEM_DEFAULT);
                    }
                    else
                    {
                        this.cboMPChsCode.DropDownHeight = 120;
                        this.cboMPChsCode.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                if (e.KeyCode == Keys.Down&&!string.IsNullOrEmpty(txtMPChsCode.Text))
                {
                    if(!cboMPChsCode.DroppedDown)
                    {
                        cboMPChsCode.DroppedDown = true;
                    }
                    // SelectedIndex = 0 throws on an empty item list, so it is set only when there
                    // is something to select.
                    if (this.cboMPChsCode.Items.Count > 0)
                    {
                        // The list is open at this point, so cboMPChsCode_SelectedIndexChanged
                        // skips the item. Arrow browsing only previews; the choice is committed by
                        // Return or by closing the list.
                        this.cboMPChsCode.SelectedIndex = 0;
                    }
                    this.cboMPChsCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Commits a chosen code only when the item is a Bind and the list is closed. FindMPCode's
        /// result decides the next step: true recomputes the fee totals, plays the entry sound and
        /// moves to numCount for the quantity; false returns to the search box. The combo is reset
        /// to the placeholder either way.
        /// </summary>
        private void cboMPChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bind bindItem = this.cboMPChsCode.SelectedItem as Bind;
            if (bindItem != null && !cboMPChsCode.DroppedDown)
            {
                bool flag = this.FindMPCode(bindItem.Code);
                // WinForms does not allow Items to be modified while a DataSource is set, so the
                // binding is dropped before clearing.
                this.cboMPChsCode.DataSource = null;
                this.cboMPChsCode.Items.Clear();
                this.cboMPChsCode.Items.Add(ITEM_DEFAULT);
                // Only the combo text is cleared here. txtMPChsCode keeps the typed code, whereas
                // the Return path in cboMPChsCode_KeyDown empties it.
                this.cboMPChsCode.Text = "";

                if (flag)
                {
                    this.RePMCompute();
                    this.EnterSound();
                    this.numCount.Focus();
                }
                else
                {
                    this.txtMPChsCode.Focus();
                }
            }
        }

        /// <summary>
        /// Copies Count, Name and Price of the first selected row into the editors. A null cell
        /// leaves its editor showing whatever it held before.
        /// </summary>
        private void dgvInfos_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvInfos.SelectedRows.Count < 1)
                {
                    return;
                }
                if (dgvInfos.SelectedRows[0].Cells["Count"].Value != null)
                {
                    this.numCount.Text = dgvInfos.SelectedRows[0].Cells["Count"].Value.ToString();
                }
                if (dgvInfos.SelectedRows[0].Cells["Name"].Value != null)
                {
                    this.txtMPName.Text = dgvInfos.SelectedRows[0].Cells["Name"].Value.ToString();
                }
                if (dgvInfos.SelectedRows[0].Cells["Price"].Value != null)
                {
                    this.numFeesPrice.Text = dgvInfos.SelectedRows[0].Cells["Price"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each key clears the error icon. Return moves focus to the search box, and leaving
        /// numCount this way raises numCount_Validating.
        /// </summary>
        private void numCount_KeyDown(object sender, KeyEventArgs e)
        {
            this.error.Clear();
            if (e.KeyCode == Keys.Return)
            {
                this.txtMPChsCode.Focus();
            }
        }

        /// <summary>
        /// Writes the typed quantity into the selected fee row and recomputes. For example, "3"
        /// sets Count to 3 and reruns RePMCompute, while "0" is accepted. Non-numeric text makes
        /// int.Parse throw, and the exception is shown in a message box. Nothing is written when no
        /// row is selected.
        /// </summary>
        private void numCount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                this.error.Clear();

                if (dgvInfos.SelectedRows.Count > 0)
                {
                    DataGridViewRow gridRow = dgvInfos.SelectedRows[0];
                    
                    int count = int.Parse(this.numCount.Text);

                    if (count < 0)
                    {
                        // The message is attached to nebSellCount. Setting e.Cancel keeps focus in
                        // numCount until a non-negative value is entered; for example, "-2" is
                        // rejected.
                        this.error.SetError(nebSellCount, "不能录入负数！");
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        gridRow.Cells["Count"].Value = count;
                        

                        this.RePMCompute();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Return with a Bind item does the same commit as SelectedIndexChanged but also empties
        /// the search box. On success focus stays where it is instead of moving to numCount. Return
        /// on the placeholder, or with no selection, just clears the search box and focuses it. Up
        /// with the list closed goes back to the text box.
        /// </summary>
        private void cboMPChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    Bind bindItem = this.cboMPChsCode.SelectedItem as Bind;
                    if (bindItem != null)
                    {
                        bool flag = this.FindMPCode(bindItem.Code);
                        this.cboMPChsCode.DataSource = null;
                        this.cboMPChsCode.Items.Clear();
                        this.cboMPChsCode.Items.Add(ITEM_DEFAULT);
                        this.txtMPChsCode.Text = "";
                        if (flag)
                        {
                            this.RePMCompute();
                            this.EnterSound();
                        }
                        else
                        {
                            this.txtMPChsCode.Focus();
                        }
                    }
                    else
                    {
                        this.txtMPChsCode.Text = "";
                        txtMPChsCode.Focus();
                    }
                }
                if (e.KeyCode == Keys.Up && !cboMPChsCode.DroppedDown)
                {
                    // Puts the caret after the existing text so further typing appends to the
                    // code.
                    this.txtMPChsCode.SelectionStart = this.txtMPChsCode.Text.Length;
                    this.txtMPChsCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboMPChsCode_DropDownClosed(object sender, EventArgs e)
        {
        }

        #region 实现
        /// <summary>
        /// 将“SellMedicine”转换为“FeesTicket”类。
        /// </summary>
        /// <returns></returns>
        private FeesTicket ToFeesTicket()
        {
            // Header fields come from the form controls, and every dgvInfos row becomes one
            // FeesItem. The Chinese and Western medicine sections are filled only when their grids
            // have rows. With POSConfig.IsMdcFees set, each filled section also adds one summary
            // FeesItem: Count 1, Discount 100, Price equal to the section total. For example, a
            // Western total of 35.5 adds a line priced 35.5.
            FeesTicket feesTicket = new FeesTicket();
            feesTicket.BillingClerk = UserLogin.UserName;
            feesTicket.ID = this.lblFeesID.Text;
            feesTicket.LargeTotalSum = Tool.GetLargeMoney(Convert.ToDouble(this.nebSum.Value));
            feesTicket.TotalSum = this.nebSum.Value;
            feesTicket.PatientName = this.txtPatientName.Text;
            // Only the date part is kept; the time of day is dropped.
            feesTicket.PayDate = DateTime.Now.Date;
            feesTicket.PayWay = this.cboPayWay.Text;
            // The code is taken from the combo's Tag. If Tag holds something other than a string,
            // "as" gives null.
            feesTicket.PayWayCode = this.cboPayWay.Tag as string;
            
            FeesItem feesItem;
            // Text cells are read with Value.ToString(), so every row needs non-null Type, Code,
            // Name, SubjectStudio and Unit. A null here throws, and this method catches nothing. A
            // null Count, Discount or Price converts to 0.
            foreach (DataGridViewRow gridRow in this.dgvInfos.Rows)
            {
                feesItem = new FeesItem();
                feesItem.Count = Convert.ToInt32(gridRow.Cells["Count"].Value);
                feesItem.Discount = Convert.ToSingle(gridRow.Cells["Discount"].Value);
                feesItem.FeesType = gridRow.Cells["Type"].Value.ToString();
                feesItem.ItemID = gridRow.Cells["Code"].Value.ToString();
                feesItem.Name = gridRow.Cells["Name"].Value.ToString();
                feesItem.Price = Convert.ToSingle(gridRow.Cells["Price"].Value);
                feesItem.SubjectStudio = gridRow.Cells["SubjectStudio"].Value.ToString();
                feesItem.Unit = gridRow.Cells["Unit"].Value.ToString();
                feesTicket.FeesItemList.Add(feesItem);
            }

            #region 中药
            ChineseMedicine chineseMedicine;
            if (this.dgvSellChsList.Rows.Count > 0)
            {
                // This section starts from the form's feesChineseMedicine. Its ID, totals, recipe
                // count and fraction are then overwritten from the current controls.
                feesTicket.ChineseMedicineFees = this.feesChineseMedicine;
                feesTicket.ChineseMedicineFees.ID = this.lblChsConsumptionID.Text;
                feesTicket.ChineseMedicineFees.LargeTotalSum = Tool.GetLargeMoney(Convert.ToDouble(this.nebChsAllSum.Value));
                // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to
                // the even neighbour.
                feesTicket.ChineseMedicineFees.Recipes = Convert.ToInt32(this.nudAmount.Value);
                feesTicket.ChineseMedicineFees.TotalSum = this.nebChsAllSum.Value;
                feesTicket.ChineseMedicineFees.Fraction = CommonFCD.GetFraction(this.dgvSellChsList).ToString();
                if (POSConfig.IsMdcFees)
                {
                    feesItem = new FeesItem();
                    feesItem.Count = 1;
                    feesItem.Discount = 100;
                    feesItem.FeesType = "药品费";
                    feesItem.ItemID = this.lblChsConsumptionID.Text;
                    feesItem.Name = POSConfig.MdcChsFees;
                    // The summary price is parsed from the control's Text, while TotalSum above
                    // uses its Value.
                    feesItem.Price = Convert.ToSingle(this.nebChsAllSum.Text);
                    feesItem.SubjectStudio = "药房";
                    feesItem.Unit = "次";
                    feesTicket.FeesItemList.Add(feesItem);
                }
                // One ChineseMedicine per row, with quantity from SellCount and unit price from
                // OutPrice. The row's own SUM is copied as stored and not recalculated.
                foreach (DataGridViewRow gridRow in this.dgvSellChsList.Rows)
                {
                    chineseMedicine = new ChineseMedicine();
                    chineseMedicine.Count = Convert.ToInt32(gridRow.Cells["SellCount"].Value);
                    chineseMedicine.Discount = Convert.ToSingle(gridRow.Cells["Discount"].Value);
                    chineseMedicine.ID = gridRow.Cells["ChsMdcID"].Value.ToString();
                    chineseMedicine.Name = gridRow.Cells["Name"].Value.ToString();
                    chineseMedicine.Price = Convert.ToSingle(gridRow.Cells["OutPrice"].Value);
                    chineseMedicine.Standards = gridRow.Cells["Standards"].Value.ToString();
                    chineseMedicine.SUM = Convert.ToSingle(gridRow.Cells["SUM"].Value);
                    chineseMedicine.Unit = gridRow.Cells["Unit"].Value.ToString();
                    feesTicket.ChineseMedicineFees.MedicineList.Add(chineseMedicine);
                }
            }
            #endregion

            #region 西药
            Medicine medicine;
            if (dgvSellList.Rows.Count > 0)
            {
                // Fills the ticket's MedicineFees object as it comes from the constructor; unlike
                // the Chinese section, no form field is assigned first.
                feesTicket.MedicineFees.ID = lblConsumptionID.Text;
                feesTicket.MedicineFees.LargeTotalSum = Tool.GetLargeMoney(Convert.ToDouble(this.nebAllSum.Value));
                feesTicket.MedicineFees.TotalSum = this.nebAllSum.Value;
                feesTicket.MedicineFees.Fraction = CommonFCD.GetFraction(dgvSellList).ToString();
                if (POSConfig.IsMdcFees)
                {
                    feesItem = new FeesItem();
                    feesItem.Count = 1;
                    feesItem.Discount = 100;
                    feesItem.FeesType = "药品费";
                    feesItem.ItemID = this.lblConsumptionID.Text;
                    feesItem.Name = POSConfig.MdcFees;
                    feesItem.Price = Convert.ToSingle(this.nebAllSum.Text);
                    feesItem.SubjectStudio = "药房";
                    feesItem.Unit = "次";
                    feesTicket.FeesItemList.Add(feesItem);
                }
                foreach (DataGridViewRow gridRow in dgvSellList.Rows)
                {
                    medicine = new Medicine();
                    // Western medicines are identified by their BarCode cell.
                    medicine.ID = gridRow.Cells["BarCode"].Value.ToString();
                    // Each cell goes through ToString() before conversion, so a null cell throws
                    // here rather than becoming 0.
                    medicine.Count = Convert.ToInt32(gridRow.Cells["SellCount"].Value.ToString());
                    medicine.Discount = Convert.ToSingle(gridRow.Cells["Discount"].Value.ToString());
                    medicine.Name = gridRow.Cells["Name"].Value.ToString();
                    medicine.Price = Convert.ToSingle(gridRow.Cells["OutPrice"].Value.ToString());
                    medicine.ProductionFactory = gridRow.Cells["ProductionFactory"].Value.ToString();
                    medicine.Standards = gridRow.Cells["Standards"].Value.ToString();
                    medicine.SUM = Convert.ToSingle(gridRow.Cells["SUM"].Value.ToString());
                    medicine.Unit = gridRow.Cells["Unit"].Value.ToString();
                    feesTicket.MedicineFees.MedicineList.Add(medicine);
                }
            }
            #endregion

            return feesTicket;
        }

        /// <summary>
        /// Builds the payment record from an already-built ticket. It stores the pay-way code
        /// rather than its display text, and today's date without time.
        /// </summary>
        private ItemFees ToItemFees(FeesTicket ticket)
        {
            ItemFees itemFees = new ItemFees();
            itemFees.ID = ticket.ID;
            // The ticket total is converted to float for the Pay field.
            itemFees.Pay = Convert.ToSingle(ticket.TotalSum);
            itemFees.PayDate = DateTime.Now.Date;
            itemFees.PayWay = ticket.PayWayCode;
            itemFees.Worker = ticket.BillingClerk;
            itemFees.PatientName = ticket.PatientName;
            return itemFees;
        }

        /// <summary>
        /// Builds one stored line from a fee item. FeesID comes from lblFeesID rather than from a
        /// ticket, so the label must still hold the current ticket ID when this is called.
        /// </summary>
        private RetailFees ToRetailFees(FeesItem feesItem)
        {
            RetailFees retailFees = new RetailFees();
            retailFees.Count = feesItem.Count;
            retailFees.Discount = feesItem.Discount;
            retailFees.FeesID = this.lblFeesID.Text;
            retailFees.ItemID = feesItem.ItemID;
            retailFees.PayDate = DateTime.Now.Date;
            retailFees.Price = feesItem.Price;
            return retailFees;
        }

        /// <summary>
        /// Produces at most two lines, one per medicine section that has medicines. Each line has
        /// Count 1, Discount 100, the section ID as ItemID and the section total as Price. For
        /// example, a Western total of 20 with no Chinese items gives a single line priced 20.
        /// These have the same shape as the summary fee lines ToFeesTicket adds when IsMdcFees is
        /// set.
        /// </summary>
        private List<RetailFees> ToRetailFees(FeesTicket ticket)
        {
            List<RetailFees> list = new List<RetailFees>();
            RetailFees item;
            if (ticket.MedicineFees.MedicineList.Count > 0)
            {
                item = new RetailFees();
                item.Count = 1;
                item.Discount = 100;
                item.FeesID = this.lblFeesID.Text;
                item.ItemID = ticket.MedicineFees.ID;
                item.PayDate = DateTime.Now.Date;
                item.Price = Convert.ToSingle(ticket.MedicineFees.TotalSum);
                list.Add(item);
            }
            if (ticket.ChineseMedicineFees.MedicineList.Count > 0)
            {
                item = new RetailFees();
                item.Count = 1;
                item.Discount = 100;
                item.FeesID = this.lblFeesID.Text;
                item.ItemID = ticket.ChineseMedicineFees.ID;
                item.PayDate = DateTime.Now.Date;
                item.Price = Convert.ToSingle(ticket.ChineseMedicineFees.TotalSum);
                list.Add(item);
            }
            return list;
        }
        #endregion

        /// <summary>
        /// Runs after any removal from the fee grid. It resets the editors to quantity 1 with no
        /// price and recomputes, so the fee total drops the removed rows.
        /// </summary>
        private void dgvInfos_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.numCount.Text = "1";
            this.numFeesPrice.Text = "";
            this.RePMCompute();
        }

        /// <summary>
        /// On a right-click, shows the fee-grid variants of the context menu (split, fee discount,
        /// fee delete) and hides the medicine ones. The fee discount entry is hidden when
        /// SysDispositionFCD.IsPayDiscount is set.
        /// </summary>
        private void dgvInfos_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.tsmSplit.Visible = true;
                this.mnu_Discount.Visible = false;
                this.mnu_PMDiscount.Visible = true;
                if (SysDispositionFCD.IsPayDiscount)
                {
                    this.mnu_PMDiscount.Visible = false;
                }
                // With all three grids empty, the hold-bill entry becomes 取单 (retrieve) and is
                // enabled only when DelayedPayFrm.DelayPayList has entries. Otherwise it reads 挂单
                // (hold) and is always enabled. The non-short-circuit & evaluates all three
                // counts, with the same result as &&.
                if (this.dgvSellChsList.RowCount == 0 & this.dgvSellList.RowCount == 0 & this.dgvInfos.RowCount == 0)
                {
                    this.mnu_DekayPay.Text = "取单";
                    if (DelayedPayFrm.DelayPayList.Count > 0)
                    {
                        this.mnu_DekayPay.Enabled = true;
                    }
                    else
                    {
                        this.mnu_DekayPay.Enabled = false;
                    }
                }
                else
                {
                    this.mnu_DekayPay.Text = "挂单";
                    this.mnu_DekayPay.Enabled = true;
                }
                this.mnu_Delete.Visible = false;
                this.mnu_PMDelete.Visible = true;
                // Delete and discount are enabled only when the fee grid has rows.
                if (this.dgvInfos.Rows.Count > 0)
                {
                    this.mnu_PMDelete.Enabled = true;
                    this.mnu_PMDiscount.Enabled = true;
                }
                else
                {
                    this.mnu_PMDelete.Enabled = false;
                    this.mnu_PMDiscount.Enabled = false;
                }
                // Uses the screen mouse position converted to form coordinates rather than
                // e.Location. The menu therefore lands correctly when panel1 or pnlMemberInfo
                // forward their clicks here.
                this.cmsSellMdc.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Removes the first selected row, which raises dgvInfos_RowsRemoved and so recomputes the
        /// totals. It needs a selected row: rows without a selection make SelectedRows[0] throw,
        /// and nothing here catches it.
        /// </summary>
        private void mnu_PMDelete_Click(object sender, EventArgs e)
        {
            if (dgvInfos.Rows.Count > 0)
            {
                dgvInfos.Rows.Remove(dgvInfos.SelectedRows[0]);
            }
        }

        /// <summary>
        /// Does nothing when IsPayDiscount is set, the same flag that hides this menu entry. The
        /// dialog opens with the selected row's discount, or 0 with no selection.
        /// </summary>
        private void mnu_PMDiscount_Click(object sender, EventArgs e)
        {
            try
            {
                if (SysDispositionFCD.IsPayDiscount)
                {
                    return;
                }
                SellPMDiscountFrm discountFrm = null;
                int discount = 0;
                if (this.dgvInfos.SelectedRows.Count > 0)
                {
                    discount = Convert.ToInt32(this.dgvInfos.SelectedRows[0].Cells["Discount"].Value);
                }
                discountFrm = new SellPMDiscountFrm(discount);
                if (discountFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Type 0 sets Discount and PeopleDiscount on the selected row only, and type 2
                    // sets them on every row. Any other type changes nothing, though totals are
                    // still recomputed. Type 0 with no selected row throws, and the exception is
                    // shown in a message box.
                    int type = discountFrm.DiscountType;
                    switch (type)
                    {
                        case 0:
                            this.dgvInfos.SelectedRows[0].Cells["Discount"].Value = discountFrm.DiscountValue;
                            this.dgvInfos.SelectedRows[0].Cells["PeopleDiscount"].Value = discountFrm.DiscountValue;
                            break;
                        case 2:
                            foreach (DataGridViewRow gridRow in this.dgvInfos.Rows)
                            {
                                gridRow.Cells["Discount"].Value = discountFrm.DiscountValue;
                                gridRow.Cells["PeopleDiscount"].Value = discountFrm.DiscountValue;
                            }
                            break;
                    }
                    this.RePMCompute();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only an emptied identity field acts here. It drops member status and recomputes all
        /// three totals (fees, Chinese, Western) so member pricing is removed. Non-empty text
        /// changes nothing in this handler.
        /// </summary>
        private void txtIdentity_TextChanged(object sender, EventArgs e)
        {
            if(string.IsNullOrEmpty(this.txtIdentity.Text))
            {
                IsMember = false;
                this.RePMCompute();
                this.ReChsCompute();
                this.ReCompute();
            }
        }

        /// <summary>
        /// Forwards to the grid handler so a right-click on the panel opens the same context menu.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            this.dgvInfos_MouseDown(sender, e);
        }

        private void pnlMemberInfo_MouseDown(object sender, MouseEventArgs e)
        {
            this.dgvInfos_MouseDown(sender, e);
        }

        /// <summary>
        /// Return on a Bind item loads the member card for its code, then resets the combo to
        /// ITEM_DEFAULT_N and empties the search text. Return on anything else returns focus to
        /// txtDrugName. Up with the list closed goes back to the text box with the caret at the
        /// end.
        /// </summary>
        private void cboMemberDrugName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    Bind bindItem = this.cboMemberDrugName.SelectedItem as Bind;
                    if (bindItem != null)
                    {
                        DataTable dt = this.sellMedicineFCD.GetMemberCardByIdentity(bindItem.Code);
                        // The previous member is cleared before the lookup result is shown, so a
                        // lookup with no rows leaves the member area empty rather than stale.
                        ClearMember();
                        if (dt.Rows.Count > 0)
                        {
                            this.ShowMember(dt);
                        }
                        this.cboMemberDrugName.Items.Clear();
                        this.cboMemberDrugName.Items.Add(ITEM_DEFAULT_N);
                        this.cboMemberDrugName.Text = "";
                        this.txtDrugName.Text = "";
                    }
                    else
                    {
                        this.txtDrugName.Text = "";
                        txtDrugName.Focus();
                    }
                }

                if (e.KeyCode == Keys.Up && !cboMemberDrugName.DroppedDown)
                {
                    this.txtDrugName.SelectionStart = this.txtDrugName.Text.Length;
                    this.txtDrugName.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same commit as the Return path in cboMemberDrugName_KeyDown, but only when the list is
        /// closed, so arrow browsing in the open list does not load cards.
        /// </summary>
        private void cboMemberDrugName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Bind bindItem = this.cboMemberDrugName.SelectedItem as Bind;
                if (bindItem != null && !this.cboMemberDrugName.DroppedDown)
                {
                    DataTable dt = this.sellMedicineFCD.GetMemberCardByIdentity(bindItem.Code);
                    ClearMember();
                    if (dt.Rows.Count > 0)
                    {
                        this.ShowMember(dt);
                    }
                    this.cboMemberDrugName.Items.Clear();
                    this.cboMemberDrugName.Items.Add(ITEM_DEFAULT_N);
                    this.cboMemberDrugName.Text = "";
                    this.txtDrugName.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Member search in the same pattern as txtMPChsCode_KeyDown: Return queries
        /// GetMemberCardByDrugName and opens the list at 120 px, or leaves only the ITEM_DEFAULT_N
        /// placeholder when nothing matches. Down moves into the combo and selects the first entry.
        /// </summary>
        private void txtDrugName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrEmpty(txtDrugName.Text))
                    {
                        return;
                    }
                    this.cboMemberDrugName.Items.Clear();
                    this.cboMemberDrugName.Items.AddRange(this.sellMedicineFCD.GetMemberCardByDrugName(txtDrugName.Text));
                    this.cboMemberDrugName.ValueMember = "No";
                    this.cboMemberDrugName.DisplayMember = "Name";
                    this.cboMemberDrugName.SelectedItem = null;
                    if (this.cboMemberDrugName.Items.Count == 0)
                    {
                        this.cboMemberDrugName.Items.Clear();
                        this.cboMemberDrugName.Items.Add(ITEM_DEFAULT_N);
                    }
                    else
                    {
                        this.cboMemberDrugName.DropDownHeight = 120;
                        this.cboMemberDrugName.DroppedDown = true;
                        this.Cursor = Cursors.Default;
                    }
                }
                if (e.KeyCode == Keys.Down && !string.IsNullOrEmpty(txtDrugName.Text))
                {
                    if (!cboMemberDrugName.DroppedDown)
                    {
                        cboMemberDrugName.DroppedDown = true;
                    }
                    if (this.cboMemberDrugName.Items.Count > 0)
                    {
                        this.cboMemberDrugName.SelectedIndex = 0;
                    }
                    this.cboMemberDrugName.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each of these Enter handlers writes the name of the entry control that just got focus
        /// into splitContainer1.Name. At any moment it holds the last of these inputs the cursor
        /// entered.
        /// </summary>
        private void txtMPChsCode_Enter(object sender, EventArgs e)
        {
            this.splitContainer1.Name = "txtMPChsCode";
        }

        private void txtMdcChsCode_Enter(object sender, EventArgs e)
        {
            this.splitContainer1.Name = "txtMdcChsCode";
        }

        private void txtMdcChsChsCode_Enter(object sender, EventArgs e)
        {
            this.splitContainer1.Name = "txtMdcChsChsCode";
        }

        private void txtPatientName_Enter(object sender, EventArgs e)
        {
            this.splitContainer1.Name = "txtPatientName";
        }

        private void txtBarCode_Enter(object sender, EventArgs e)
        {
            this.splitContainer1.Name = "txtBarCode";
        }

        private void txtChsID_Enter(object sender, EventArgs e)
        {
            this.splitContainer1.Name = "txtChsID";
        }

        private void cboPayWay_Enter(object sender, EventArgs e)
        {
            this.splitContainer1.Name = "cboPayWay";
        }

        /// <summary>
        /// Return after the patient name jumps straight to the fee code search box.
        /// </summary>
        private void txtPatientName_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode==Keys.Return)
            {
                this.txtMPChsCode.Focus();
            }
        }
    }
}
