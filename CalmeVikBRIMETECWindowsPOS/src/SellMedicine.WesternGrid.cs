/*
 * Runs the medicine sales grid dgvSellList on the SellMedicine form. InitGrid builds the columns,
 * and ColumnSort orders, sizes and hides them. A scanned barcode goes through FindBarCode to
 * sellMedicineFCD.GetSell and then to IsExistBarCode, which selects any matching row. After that
 * UpdateRow adds one to the selected row, or AddRow appends a new row, and both finish in
 * ComputeRow, which prices that one row. ReCompute reprices every row and writes the totals into
 * feesMedicine and the neb text boxes, and SaveConsumption reads those boxes, so ReCompute must
 * run before saving. Form state shared here includes IsMember, nebDiscount, nebSellCount and the
 * oneTime guard, and ShowMember, ClearChs and ClearFees set or reset it.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// SellMedicine 销售的摘要说明。
    /// </summary>
    public partial class SellMedicine : System.Windows.Forms.Form
    {
        /// <summary>
        /// 初始化药品表格
        /// </summary>
        public void InitGrid()
        {
            // Clearing first lets InitGrid run again without doubling the columns. Each column's
            // Name is the key every other method uses in Cells["..."] and Columns["..."], so
            // renaming a column here breaks those lookups.
            this.dgvSellList.Columns.Clear();
            DataGridViewTextBoxColumn colId = new DataGridViewTextBoxColumn();
            colId.HeaderText = "序号";
            colId.DataPropertyName = "ID";
            colId.Name = "ID";
            colId.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colId);
            DataGridViewTextBoxColumn colBarCode = new DataGridViewTextBoxColumn();
            colBarCode.HeaderText = "条形码";
            colBarCode.DataPropertyName = "BarCode";
            colBarCode.Name = "BarCode";
            colBarCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colBarCode);
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "药品名称";
            colName.DataPropertyName = "Name";
            colName.Name = "Name";
            colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colName);
            DataGridViewTextBoxColumn colLicenseTitle = new DataGridViewTextBoxColumn();
            colLicenseTitle.HeaderText = "批准文号";
            colLicenseTitle.DataPropertyName = "LicenseTitle";
            colLicenseTitle.Name = "LicenseTitle";
            colLicenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colLicenseTitle);
            DataGridViewTextBoxColumn colProduction = new DataGridViewTextBoxColumn();
            colProduction.HeaderText = "生产厂商";
            colProduction.DataPropertyName = "ProductionFactory";
            colProduction.Name = "ProductionFactory";
            colProduction.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colProduction);
            DataGridViewTextBoxColumn colStandards = new DataGridViewTextBoxColumn();
            colStandards.HeaderText = "规格";
            colStandards.DataPropertyName = "Standards";
            colStandards.Name = "Standards";
            colStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colStandards);
            DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
            colUnit.HeaderText = "单位";
            colUnit.DataPropertyName = "Unit";
            colUnit.Name = "Unit";
            colUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colUnit);
            DataGridViewTextBoxColumn colPriceCode = new DataGridViewTextBoxColumn();
            colPriceCode.HeaderText = "价格代码";
            colPriceCode.DataPropertyName = "PriceCode";
            colPriceCode.Name = "PriceCode";
            colPriceCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colPriceCode);
            DataGridViewTextBoxColumn colUnitCode = new DataGridViewTextBoxColumn();
            colUnitCode.HeaderText = "单位代码";
            colUnitCode.DataPropertyName = "UnitCode";
            colUnitCode.Name = "UnitCode";
            colUnitCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colUnitCode);
            DataGridViewTextBoxColumn colBatchNumber = new DataGridViewTextBoxColumn();
            colBatchNumber.HeaderText = "批号";
            colBatchNumber.DataPropertyName = "BatchNumber";
            colBatchNumber.Name = "BatchNumber";
            colBatchNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colBatchNumber);
            DataGridViewTextBoxColumn colEffectiveDate = new DataGridViewTextBoxColumn();
            colEffectiveDate.HeaderText = "有效日期";
            colEffectiveDate.DataPropertyName = "EffectiveDate";
            colEffectiveDate.Name = "EffectiveDate";
            colEffectiveDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colEffectiveDate);
            // NumEditDataGridViewColumn takes a DecimalLength. This grid uses 2 for prices,
            // discounts and money and 0 for stock, quantity and points.
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colInPrice = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colInPrice.HeaderText = "进价";
            colInPrice.DataPropertyName = "InPrice";
            colInPrice.Name = "InPrice";
            colInPrice.DecimalLength = 2;
            colInPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colInPrice);
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colOutprice = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colOutprice.HeaderText = "单价";
            colOutprice.DataPropertyName = "OutPrice";
            colOutprice.Name = "OutPrice";
            colOutprice.SortMode = DataGridViewColumnSortMode.NotSortable;
            colOutprice.DecimalLength = 2;
            this.dgvSellList.Columns.Add(colOutprice);
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colStock = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colStock.HeaderText = "当前库存";
            colStock.DataPropertyName = "Count";
            colStock.Name = "Count";
            colStock.DecimalLength = 0;
            colStock.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colStock);
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colCount = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colCount.HeaderText = "数量";
            colCount.DataPropertyName = "SellCount";
            colCount.Name = "SellCount";
            colCount.DecimalLength = 0;
            colCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colCount);
            // Discount holds the percentage that ComputeRow applies, where 100 means full price.
            // PeopleDiscount keeps the row's default rate that AddRow takes from the database.
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colDiscount = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colDiscount.HeaderText = "折扣";
            colDiscount.DataPropertyName = "Discount";
            colDiscount.Name = "Discount";
            colDiscount.DecimalLength = 2;
            colDiscount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colDiscount);
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colMDiscount = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colMDiscount.HeaderText = "大众折扣";
            colMDiscount.DataPropertyName = "PeopleDiscount";
            colMDiscount.Name = "PeopleDiscount";
            colMDiscount.DecimalLength = 2;
            colMDiscount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colMDiscount);
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colRadix = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colRadix.HeaderText = "积分基数";
            colRadix.DataPropertyName = "FractionBase";
            colRadix.Name = "FractionBase";
            colRadix.DecimalLength = 0;
            colRadix.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colRadix);
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colFraction = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colFraction.HeaderText = "积分";
            colFraction.DataPropertyName = "Fraction";
            colFraction.Name = "Fraction";
            colFraction.DecimalLength = 0;
            colFraction.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colFraction);
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colCost1 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colCost1.HeaderText = "金额";
            colCost1.DataPropertyName = "SUM";
            colCost1.Name = "SUM";
            colCost1.DecimalLength = 2;
            colCost1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colCost1);
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colCost = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colCost.HeaderText = "成本";
            colCost.DataPropertyName = "Cost";
            colCost.Name = "Cost";
            colCost.DecimalLength = 2;
            colCost.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colCost);
            DataGridViewTextBoxColumn colIsFraction = new DataGridViewTextBoxColumn();
            colIsFraction.HeaderText = "是否积分";
            colIsFraction.DataPropertyName = "IsFraction";
            colIsFraction.Name = "IsFraction";
            colIsFraction.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colIsFraction);
            DataGridViewTextBoxColumn colIsDiscount = new DataGridViewTextBoxColumn();
            colIsDiscount.HeaderText = "诊疗折扣";
            colIsDiscount.DataPropertyName = "IsDiscount";
            colIsDiscount.Name = "IsDiscount";
            colIsDiscount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colIsDiscount);
            DataGridViewTextBoxColumn colInStoragedate = new DataGridViewTextBoxColumn();
            colInStoragedate.HeaderText = "入库时间";
            colInStoragedate.DataPropertyName = "InStorageDate";
            colInStoragedate.Name = "InStorageDate";
            colInStoragedate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colInStoragedate);
            DataGridViewTextBoxColumn colLocation = new DataGridViewTextBoxColumn();
            colLocation.HeaderText = "货位";
            colLocation.DataPropertyName = "Location";
            colLocation.Name = "Location";
            colLocation.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSellList.Columns.Add(colLocation);
            // ColumnSort looks up each column by name, so it must run after all the columns above
            // have been added.
            ColumnSort();
        }

        /// <summary>
        /// 查找药品
        /// </summary>
        /// <param name="barCode"></param>
        private bool FindBarCode(string barCode)
        {
            // oneTime blocks re-entry. While a lookup is still running, for example while one of
            // its modal message boxes is open, a second scan returns false at once instead of
            // adding the item twice.
            if (oneTime)
            {
                return false;
            }
            // Every exit below sets oneTime back to false. A new return path that skips this reset
            // would make every later scan fail silently.
            oneTime = true;
            try
            {
            // GetSell returns the matching stock rows, and only row 0 is used from here on.
            DataTable tblSell = sellMedicineFCD.GetSell(barCode);
            //该条形码对应的药品
            if (tblSell.Rows.Count > 0)
            {
                //是否停售
                bool isUnSell = bool.Parse(tblSell.Rows[0]["IsUnSell"].ToString());
                // IsUnSell goes through bool.Parse, so the column must hold text like "True" or
                // "False". Any other text throws, and the outer catch resets the guard and
                // rethrows.
                if (isUnSell)
                {
                    MessageBox.Show("该药品已经停售！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMdcChsCode.Focus();
                    oneTime = false;
                    return false;
                }
                //判断是否定价
                float price = 0F;
                // An empty OutPrice counts as 0, so a missing price and a zero price both get the
                // same not-priced warning and the item is not added.
                if (tblSell.Rows[0]["OutPrice"].ToString() != "")
                {
                    price = float.Parse(tblSell.Rows[0]["OutPrice"].ToString());
                }
                if (price == 0)
                {
                    MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMdcChsCode.Focus();
                    oneTime = false;
                    return false;
                }
                // IsExistBarCode also selects the matching row, and UpdateRow reads that row
                // through SelectedRows[0]. The two calls therefore have to stay together and in
                // this order.
                if (IsExistBarCode(barCode))
                {
                    UpdateRow();

                }
                else
                {
                    // AddRow copies nebSellCount.Text into the new row's SellCount, so a new item
                    // starts at quantity 1 only because this is set first.
                    nebSellCount.Text = "1";
                    AddRow(tblSell.Rows[0]);
                }
                try
                {
                    // The price goes to SerialPortOutput.UnitPrice only when
                    // POSConfig.PoleDisplayer is false. It is formatted with two decimals, so 12.5
                    // is sent as "12.50".
                    if (!POSConfig.PoleDisplayer)
                    {
                        CalmeVik.BRIMETEC.Windows.POS.Print.SerialPortOutput.UnitPrice(price.ToString("0.00"));
                    }
                    oneTime = false;
                }
                catch
                {
                    // A failure while sending the price is swallowed and the method still returns
                    // true, because the grid row has already been added or updated by then.
                    oneTime = false;
                    return true;
                }
            }
            else
            {
                //提示未找到药品！
                MessageBox.Show("未找到该条形码的药品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                oneTime = false;
                return false;
            }
            return true;
            }
            catch
            {
                // Any other exception, such as a failed bool.Parse or float.Parse above, clears
                // the guard before rethrowing so that later scans are not blocked.
                oneTime = false;
                throw;
            }
        }


        /// <summary>
        /// 判断当前条形码对应的药品是否在表中存在
        /// </summary>
        private bool IsExistBarCode(string barCode)
        {
            // Rows are compared by the text of their BarCode cell. The first match wins, and its
            // first cell is selected as a side effect that UpdateRow depends on.
            foreach (DataGridViewRow curRow in this.dgvSellList.Rows)
            {
                string curBarCode = curRow.Cells["BarCode"].Value.ToString();
                if (barCode == curBarCode)
                {
                    curRow.Cells[0].Selected = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 增加行
        /// </summary>
        /// <param name="curRow"></param>
        private void AddRow(DataRow curRow)
        {
            int newRow;
            // newRow is the zero-based index of the row about to be created, and ID gets the new
            // RowCount, so IDs start at 1. For example, with 2 rows, newRow is 2 and the new ID is
            // 3.
            newRow = this.dgvSellList.RowCount;
            this.dgvSellList.RowCount = this.dgvSellList.RowCount + 1;
            this.dgvSellList.Rows[newRow].Cells["ID"].Value = this.dgvSellList.RowCount;
            this.dgvSellList.Rows[newRow].Cells["BarCode"].Value = curRow["BarCode"];
            this.dgvSellList.Rows[newRow].Cells["Name"].Value = curRow["Name"];
            this.dgvSellList.Rows[newRow].Cells["Standards"].Value = curRow["Standards"];
            this.dgvSellList.Rows[newRow].Cells["Unit"].Value = curRow["Unit"];
            this.dgvSellList.Rows[newRow].Cells["InPrice"].Value = curRow["InPrice"];
            this.dgvSellList.Rows[newRow].Cells["OutPrice"].Value = curRow["OutPrice"];
            this.dgvSellList.Rows[newRow].Cells["Count"].Value = curRow["Count"];
            // SellCount comes from the nebSellCount box, not from the database row. FindBarCode
            // sets that box to "1" just before calling here.
            this.dgvSellList.Rows[newRow].Cells["SellCount"].Value = nebSellCount.Text;
            this.dgvSellList.Rows[newRow].Cells["LicenseTitle"].Value = curRow["LicenseTitle"];
            this.dgvSellList.Rows[newRow].Cells["ProductionFactory"].Value = curRow["ProductionFactory"];
            this.dgvSellList.Rows[newRow].Cells["UnitCode"].Value = curRow["UnitCode"];
            this.dgvSellList.Rows[newRow].Cells["IsDiscount"].Value = curRow["IsDiscount"];
            this.dgvSellList.Rows[newRow].Cells["IsFraction"].Value = curRow["IsFraction"];
            this.dgvSellList.Rows[newRow].Cells["FractionBase"].Value = curRow["FractionBase"];
            this.dgvSellList.Rows[newRow].Cells["InStorageDate"].Value = curRow["InStorageDate"];
            this.dgvSellList.Rows[newRow].Cells["BatchNumber"].Value = curRow["BatchNumber"];
            this.dgvSellList.Rows[newRow].Cells["PriceCode"].Value = curRow["PriceCode"];
            this.dgvSellList.Rows[newRow].Cells["EffectiveDate"].Value = curRow["EffectiveDate"];
            this.dgvSellList.Rows[newRow].Cells["Location"].Value = curRow["Location"];
            // A source Discount of "" or "0" means no default rate, so it becomes "100", which is
            // full price. Any other value, such as 85, is kept and means 85% of the price.
            if (curRow["Discount"].ToString() == "" | curRow["Discount"].ToString() == "0")
            {
                this.dgvSellList.Rows[newRow].Cells["PeopleDiscount"].Value = "100";
            }
            else
            {
                this.dgvSellList.Rows[newRow].Cells["PeopleDiscount"].Value = curRow["Discount"];
            }
            // The new row is priced at once, so SUM, Cost and Fraction are filled before the row
            // is selected.
            ComputeRow(this.dgvSellList.Rows[newRow]);
            // Selecting the new row's first cell sets the selection that later calls to UpdateRow
            // and SelectedRows read.
            this.dgvSellList.Rows[newRow].Cells[0].Selected = true;
        }

        /// <summary>
        /// 计算行
        /// </summary>
        /// <param name="curRow"></param>
        private void ComputeRow(DataGridViewRow curRow)
        {
            //获得单价
            float price = 0F;
            // Empty price, cost and quantity cells count as 0. Each non-empty cell must parse as a
            // float.
            if (curRow.Cells["OutPrice"].Value.ToString() != "")
            {
                price = float.Parse(curRow.Cells["OutPrice"].Value.ToString());
            }
            //获得进价
            float inPrice = 0F;
            if (curRow.Cells["InPrice"].Value.ToString() != "")
            {
                inPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());
            }
            //获得数量
            float sellCount = 0F;
            if (curRow.Cells["SellCount"].Value.ToString() != "")
            {
                sellCount = float.Parse(curRow.Cells["SellCount"].Value.ToString());
            }
            // For a member, a row flagged IsDiscount takes the card's rate from nebDiscount, with
            // "0" becoming 100. Other rows fall back to PeopleDiscount, with "0" or "" becoming
            // 100.
            if (IsMember)
            {
                if (bool.Parse(curRow.Cells["IsDiscount"].Value.ToString()))
                {
                    if (nebDiscount.Text == "0")
                    {
                        curRow.Cells["Discount"].Value = "100";
                    }
                    else
                    {
                        curRow.Cells["Discount"].Value = nebDiscount.Text;
                    }
                }
                else
                {
                    if (curRow.Cells["PeopleDiscount"].Value.ToString() == "0" | curRow.Cells["PeopleDiscount"].Value.ToString() == "")
                    {
                        curRow.Cells["Discount"].Value = "100";
                    }
                    else
                    {
                        curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
                    }
                }

                // A member row that earns points with an empty FractionBase is set to "0", which
                // the check further down treats as no points.
                if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()))
                {
                    if (curRow.Cells["FractionBase"].Value.ToString() == "")
                    {
                        curRow.Cells["FractionBase"].Value = "0";
                    }
                }
            }
            else
            {
                // A non-member always pays the row's PeopleDiscount rate, which AddRow has already
                // turned from empty or 0 into 100.
                curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
            }
            // Discount is a percentage, so SUM = price × quantity × Discount/100. For example,
            // OutPrice 12.50, SellCount 2 and Discount 90 give SUM 22.5.
            float curDiscount = float.Parse(curRow.Cells["Discount"].Value.ToString()) / 100F;
            //计算单行金额
            curRow.Cells["SUM"].Value = price * sellCount * curDiscount;
            //计算成本
            curRow.Cells["Cost"].Value = inPrice * sellCount;
            //计算积分
            if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()))
            {
                // A null FractionBase leaves the base at 0, which the next check skips.
                float tmpFraction = 0F;
                if (curRow.Cells["FractionBase"].Value != null)
                {
                    tmpFraction = float.Parse(curRow.Cells["FractionBase"].Value.ToString());
                }
                // Bases whose two-decimal text is "0.00" are skipped, which avoids dividing by
                // zero, and in that case Fraction keeps whatever value it had. Otherwise points
                // are SUM divided by the base, truncated toward zero: SUM 22.5 with base 10 gives
                // 2.
                if (tmpFraction.ToString("0.00") != "0.00")
                {
                    curRow.Cells["Fraction"].Value = Math.Truncate(Convert.ToDecimal(float.Parse(curRow.Cells["SUM"].Value.ToString()) / tmpFraction));
                }
            }
            else
            {
                // Rows not flagged IsFraction always earn 0 points, even for members.
                curRow.Cells["Fraction"].Value = 0;
            }
        }

        /// <summary>
        /// 更新行
        /// </summary>
        private void UpdateRow()
        {
            // This reads the row that IsExistBarCode just selected, and its SellCount must parse
            // as a float.
            float count = float.Parse(this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value.ToString());
            count = count + 1;
            // The new quantity is shown in nebSellCount and written back to the row before
            // repricing. For example, 3 becomes 4, and SUM is recomputed for 4.
            nebSellCount.Text = count.ToString();
            this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value = count;
            ComputeRow(this.dgvSellList.SelectedRows[0]);
        }

        /// <summary>
        /// 重新整理
        /// </summary>
        private void ReCompute()
        {
            int i = 0;
            foreach (DataGridViewRow curRow in this.dgvSellList.Rows)
            {
                // IDs are rebuilt from each row's current index, so they stay 1 to n after rows
                // are removed or moved.
                i = this.dgvSellList.Rows.IndexOf(curRow) + 1;
                curRow.Cells["ID"].Value = i;
                // Repricing every row makes a change to IsMember or nebDiscount, such as one from
                // ShowMember, reach rows that were already in the grid.
                ComputeRow(curRow);
            }
            // feesMedicine is replaced on every call, so its totals always reflect the whole grid
            // as it is now, with ID taken from lblConsumptionID.
            feesMedicine = new CalmeVik.BRIMETEC.Model.FeesMedicine();
            feesMedicine.ID = lblConsumptionID.Text;
            // Math.Round on a decimal uses banker's rounding by default, so 10.125 becomes 10.12.
            // nebAllSum shows the same rounded sum, and SaveConsumption later reads it as RealPay.
            feesMedicine.TotalSum = Math.Round((decimal)CalmeVik.BRIMETEC.Facade.CommonFCD.GetSum(this.dgvSellList), 2);
            feesMedicine.LargeTotalSum =
                                   CalmeVik.BRIMETEC.Common.Tool.GetLargeMoney(System.Convert.ToDouble(feesMedicine.TotalSum));
            nebAllSum.Text = Math.Round((decimal)CalmeVik.BRIMETEC.Facade.CommonFCD.GetSum(this.dgvSellList), 2).ToString("0.00");
            // The cost total is shown without rounding, unlike the sum above.
            nebCost.Text = CalmeVik.BRIMETEC.Facade.CommonFCD.GetCost(this.dgvSellList).ToString();
            if (IsMember)
            {
                // Members' points add this grid's total to feesChineseMedicine.Fraction.
                // nebAllFraction is then the card's existing nebFraction plus those points, so
                // both boxes must hold numbers.
                feesMedicine.Fraction = CalmeVik.BRIMETEC.Facade.CommonFCD.GetFraction(this.dgvSellList).ToString();
                float curFraction = Convert.ToSingle(feesMedicine.Fraction) + Convert.ToSingle(feesChineseMedicine.Fraction);
                nebCurFraction.Text = curFraction.ToString("0.00");
                nebAllFraction.Text = Convert.ToString(float.Parse(nebFraction.Text) + float.Parse(nebCurFraction.Text));
                // The points columns are shown only while a member is loaded and hidden again
                // otherwise, which overrides what ColumnSort set.
                this.dgvSellList.Columns["Fraction"].Visible = true;
                this.dgvSellList.Columns["FractionBase"].Visible = true;
            }
            else
            {
                this.dgvSellList.Columns["Fraction"].Visible = false;
                this.dgvSellList.Columns["FractionBase"].Visible = false;
            }
            // The selection handler is called directly with null arguments to refresh what depends
            // on the current row, and then RePMCompute runs.
            dgvSellList_SelectionChanged(null, null);
            RePMCompute();
        }

        /// <summary>
        /// 列排序
        /// </summary>
        private void ColumnSort()
        {
            // DisplayIndex only changes the order on screen. Code that finds cells by Name is not
            // affected by it.
            this.dgvSellList.Columns["ID"].DisplayIndex = 0;
            this.dgvSellList.Columns["Name"].DisplayIndex = 1;
            this.dgvSellList.Columns["Location"].DisplayIndex = 2;
            this.dgvSellList.Columns["Standards"].DisplayIndex = 3;
            this.dgvSellList.Columns["Unit"].DisplayIndex = 4;
            this.dgvSellList.Columns["BatchNumber"].DisplayIndex = 5;
            this.dgvSellList.Columns["OutPrice"].DisplayIndex = 6;
            this.dgvSellList.Columns["Count"].DisplayIndex = 7;
            this.dgvSellList.Columns["SellCount"].DisplayIndex = 7;
            this.dgvSellList.Columns["Discount"].DisplayIndex = 8;
            this.dgvSellList.Columns["SUM"].DisplayIndex = 9;
            this.dgvSellList.Columns["LicenseTitle"].DisplayIndex = 10;
            this.dgvSellList.Columns["ProductionFactory"].DisplayIndex = 11;
            this.dgvSellList.Columns["Cost"].DisplayIndex = 12;
            this.dgvSellList.Columns["UnitCode"].DisplayIndex = 13;
            this.dgvSellList.Columns["Fraction"].DisplayIndex = 14;
            this.dgvSellList.Columns["PeopleDiscount"].DisplayIndex = 15;
            this.dgvSellList.Columns["FractionBase"].DisplayIndex = 16;
            this.dgvSellList.Columns["IsFraction"].DisplayIndex = 17;
            this.dgvSellList.Columns["IsDiscount"].DisplayIndex = 18;
            this.dgvSellList.Columns["InPrice"].DisplayIndex = 19;
            // Widths are set only for the columns named here, and the rest keep the grid's
            // defaults.
            this.dgvSellList.Columns["ID"].Width = 40;
            this.dgvSellList.Columns["Name"].Width = 120;
            this.dgvSellList.Columns["Standards"].Width = 80;
            this.dgvSellList.Columns["Unit"].Width = 40;
            this.dgvSellList.Columns["Discount"].Width = 40;
            this.dgvSellList.Columns["OutPrice"].Width = 60;
            this.dgvSellList.Columns["InPrice"].Width = 60;
            this.dgvSellList.Columns["SellCount"].Width = 40;
            this.dgvSellList.Columns["Cost"].Width = 70;
            this.dgvSellList.Columns["SUM"].Width = 70;
            this.dgvSellList.Columns["PeopleDiscount"].Width = 50;
            this.dgvSellList.Columns["FractionBase"].Width = 60;
            this.dgvSellList.Columns["Fraction"].Width = 50;
            this.dgvSellList.Columns["IsFraction"].Width = 50;
            this.dgvSellList.Columns["IsDiscount"].Width = 50;
            this.dgvSellList.Columns["BatchNumber"].Width = 70;
            this.dgvSellList.Columns["Location"].Width = 60;
            this.dgvSellList.RowHeadersWidth = 25;
            // Hidden columns still hold the values that ComputeRow and the totals read, such as
            // InPrice, IsDiscount and FractionBase.
            this.dgvSellList.Columns["BarCode"].Visible = false;
            this.dgvSellList.Columns["UnitCode"].Visible = false;
            this.dgvSellList.Columns["PriceCode"].Visible = false;
            this.dgvSellList.Columns["Count"].Visible = false;
            this.dgvSellList.Columns["LicenseTitle"].Visible = false;
            this.dgvSellList.Columns["ProductionFactory"].Visible = false;
            this.dgvSellList.Columns["InStorageDate"].Visible = false;
            this.dgvSellList.Columns["InPrice"].Visible = false;
            this.dgvSellList.Columns["Cost"].Visible = false;
            this.dgvSellList.Columns["PeopleDiscount"].Visible = false;
            this.dgvSellList.Columns["FractionBase"].Visible = false;
            this.dgvSellList.Columns["Fraction"].Visible = false;
            this.dgvSellList.Columns["IsFraction"].Visible = false;
            this.dgvSellList.Columns["IsDiscount"].Visible = false;
            this.dgvSellList.Columns["EffectiveDate"].Visible = false;
        }

        /// <summary>
        /// 保存药品消费信息
        /// </summary>
        /// <param name="id"></param>
        private void SaveConsumption(string id)
        {
            // This builds the sale record from the totals already shown on the form and passes it
            // to sellMedicineFCD.InsertConsumption.
            CalmeVik.BRIMETEC.Model.Consumption curModel = new CalmeVik.BRIMETEC.Model.Consumption();
            curModel.ID = id;
            // Amount is the number of grid lines, not the number of units sold. Convert.ToInt16
            // throws OverflowException above 32767 lines.
            curModel.Amount = System.Convert.ToInt16(this.dgvSellList.Rows.Count);
            // Cost and RealPay parse the text that ReCompute wrote into nebCost and nebAllSum.
            // ReCompute must run before saving, and empty text makes float.Parse throw.
            curModel.Cost = float.Parse(nebCost.Text);
            // Only the date part of the current time is stored.
            curModel.PayDate = System.DateTime.Now.Date;
            curModel.RealPay = float.Parse(nebAllSum.Text);
            curModel.Worker = CalmeVik.BRIMETEC.Facade.UserLogin.UserName;
            curModel.IsPrescribe = false;
            this.sellMedicineFCD.InsertConsumption(curModel);
        }

        /// <summary>
        /// 显示会员信息
        /// </summary>
        /// <param name="tblMember"></param>
        private void ShowMember(DataTable tblMember)
        {
            // ClearMember runs first so no fields from a previously loaded card remain.
            ClearMember();

            // Only the first row is used. An empty table throws IndexOutOfRangeException here,
            // before any field changes.
            DataRow curRow = tblMember.Rows[0];
            txtCardState.Text = curRow["CardState"].ToString();
            txtUserID.Text = curRow["ID"].ToString();
            txtPatientName.Text = txtName.Text = curRow["Name"].ToString();
            // Any Sex value other than "女" selects rdbMan.
            if (curRow["Sex"].ToString() == "女")
            {
                rdbWoman.Checked = true;
            }
            else
            {
                rdbMan.Checked = true;
            }
            // The birthday is set only when it is neither DEFALT_DATE nor empty, and it is passed
            // to the control as "yyyy-MM-dd" text.
            if (!curRow["Birthday"].ToString().Equals(DEFALT_DATE) & !curRow["Birthday"].ToString().Equals(""))
            {
                dtpBirthday.Value = (DateTime.Parse(curRow["Birthday"].ToString())).ToString("yyyy-MM-dd");
            }
            txtIdentity.Text = curRow["IdentityCard"].ToString();
            nebFraction.Text = curRow["Fraction"].ToString();
            nebCash.Text = curRow["Cash"].ToString();
            nebDiscount.Text = curRow["Discount"].ToString();
            // A card whose state is not CARD_STATE still has its details shown. The method returns
            // before IsMember is set, though, so no member prices are applied.
            if (txtCardState.Text != CARD_STATE)
            {
                MessageBox.Show(string.Format("该卡已经 {0}！", txtCardState.Text), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IsMember = true;
            // When both grids have rows, both are repriced. Otherwise only the grid for the active
            // tab is repriced: ReCompute for "tabMdcPage", ReChsCompute for any other tab.
            if (dgvSellChsList.RowCount > 0 & dgvSellList.RowCount > 0)
            {
                ReCompute();
                ReChsCompute();
            }
            else
            {
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                {
                    ReCompute();
                }
                else
                {
                    ReChsCompute();
                }
            }
        }

        /// <summary>
        /// 清除中药信息
        /// </summary>
        private void ClearChs()
        {
            // These reset the inputs of the Chinese-medicine sale, which the ClearChs summary
            // names.
            txtCount.Text = "";
            txtChsCode.Text = "";
            txtSellCount.Text = "";
            nudAmount.Value = 1;
            nebChsCost.Text = "";
            nebChsAllSum.Text = "";
            // Setting RowCount to 0 empties dgvSellChsList without rebuilding its columns.
            dgvSellChsList.RowCount = 0;
            // A new consumption ID is fetched on every clear, so the next Chinese-medicine sale
            // starts with a fresh ID.
            lblChsConsumptionID.Text = this.sellMedicineFCD.GetNewMdcChsConsumptionID();
            nebChsOutPrice.Text = "0";
            nebChsOutPrice.Enabled = false;
            nebCurFraction.Enabled = false;
            //会员信息
            ClearMember();
        }

        /// <summary>
        /// 清除窗体信息
        /// </summary>
        private void ClearFees()
        {
            // These reset the fees part of the form, and then Clear and ClearChs clear the rest.
            txtPatientName.Text = "";
            txtMPChsCode.Text = "";
            txtMPName.Text = "";
            numCount.Text = "1";
            numFeesPrice.Text = "0";
            // A new fees ID is fetched on every clear, just as ClearChs fetches a new consumption
            // ID.
            lblFeesID.Text = this.sellMedicineFCD.GetItemFeesNewID();
            dgvInfos.RowCount = 0;
            cboPayWay.SelectedIndex = 0;
            cboSeller.Text = "无";
            // ClearChs calls ClearMember, so clearing the fees also drops any loaded member.
            Clear();
            ClearChs();
            numCount.Enabled = false;
            cboPayWay.Enabled = false;
            // The last Focus call wins. Focus goes to txtMPChsCode unless
            // POSConfig.HasPatientsName is set, in which case it moves to txtPatientName.
            txtMPChsCode.Focus();
            if (POSConfig.HasPatientsName)
            {
                txtPatientName.Focus();
            }
        }
    }
}
