/*
 * Runs the herbal side of the sale window. It builds and lays out the herbal grid, turns a scanned
 * ID into a new line or one more unit on an existing line, prices each line and totals the grid. A
 * scan goes FindChsMdcID → IsExistID → UpdateChsRow or AddChsRow, and both of those end in
 * ComputeChsRow. ReChsCompute then reprices every row, rebuilds feesChineseMedicine and member
 * points, and calls RePMCompute. These methods share IsMember, nebDiscount, the fee objects and
 * the oneTime flag, and they address cells by column name, so InitChsGrid must run before rows are
 * added or laid out.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Windows.POS.Print;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    public partial class SellMedicine : Form
    {
        /// <summary>
        /// Resets the window for a new sale: fee objects, the western list, entry boxes, member
        /// data, payment method, consumption ID and price boxes.
        /// </summary>
        private void Clear()
        {
            // New fee objects so no totals or points carry over into the next sale.
            feesChineseMedicine = new FeesChineseMedicine();
            feesMedicine = new FeesMedicine();

            nebCount.Text = "";
            // Setting RowCount to 0 removes every row of the western list at once.
            dgvSellList.RowCount = 0;
            txtBarCode.Text = "";
            cboChsCode.Text = "";
            nebSellCount.Text = "";

            // Member fields and payment totals are emptied before the payment method is set back
            // below.
            ClearMember();

            //付款方式
            cboPayWay.SelectedItem = null;
            // Payment method goes back to the default of cash.
            cboPayWay.Text = "现金";

            // A new consumption ID is fetched for the next sale each time the form is cleared.
            lblConsumptionID.Text = sellMedicineFCD.GetNewMdcConsumptionID();
            // The price and current-points boxes end up disabled, so nothing can be typed into
            // them at the start of a sale.
            nebPrice.Text = "0";
            nebPrice.Enabled = false;
            nebCurFraction.Enabled = false;

        }

        /// <summary>
        /// Empties member identity, card state and every points and payment box; the fields go
        /// blank, not to 0.
        /// </summary>
        private void ClearMember()
        {
            //会员消费
            txtUserID.Text = "";
            txtCardState.Text = "";
            txtName.Text = "";
            rdbWoman.Checked = false;
            rdbMan.Checked = false;
            // With IsMember false, the next recompute applies public discounts and hides the
            // points columns.
            IsMember = false;
            dtpBirthday.Value = "";
            txtIdentity.Text = "";

            // These boxes are left empty rather than 0. ReChsCompute parses nebFraction only while
            // IsMember is true, so the empty text is not parsed while no member is loaded.
            nebFraction.Text = "";
            nebCash.Text = "";
            nebCurPay.Text = "";
            nebAllCash.Text = "";
            nebCurFraction.Text = "";
            nebAllFraction.Text = "";
            nebDiscount.Text = "";

        }

        /// <summary>
        /// Writes one consumption record for the herbal sale under the given ID. Dose count, cost
        /// and paid total are read from boxes that ReChsCompute fills, so they are only as current
        /// as the last recompute.
        /// </summary>
        private void SaveChsConsumption(string id)
        {
            Consumption model = new Consumption();
            model.ID = id;
            // Convert.ToInt16 throws OverflowException for a dose count above 32767.
            model.Amount = Convert.ToInt16(nudAmount.Value);
            // Both text boxes must hold numbers; float.Parse throws on empty text.
            model.Cost = float.Parse(nebChsCost.Text);
            // Only the date is kept; the time of day is dropped.
            model.PayDate = System.DateTime.Now.Date;
            model.RealPay = float.Parse(nebChsAllSum.Text);
            // UserLogin.UserName is an empty string until someone logs in, and the record then has
            // an empty worker.
            model.Worker = UserLogin.UserName;
            sellMedicineFCD.InsertConsumption(model);
        }

        /// <summary>
        /// 判断录入列表是否存在指定ID的药品
        /// </summary>
        /// <param name="id"></param>
        private bool IsExistID(string id)
        {
            //定义变量
            string existId;

            //循环遍历
            foreach (DataGridViewRow row in dgvSellChsList.Rows)
            {
                // Matches on the medicine ID column, not the row number in the ID column.
                existId = row.Cells["ChsMdcID"].Value.ToString();

                //数据比较
                if (id == existId)
                {
                    // Selecting the found row lets the caller work on it through SelectedRows.
                    row.Cells[0].Selected = true;
                    // Only the first row with this ID is selected and reported; later rows with
                    // the same ID are not looked at.
                    return true;
                }
            }

            // With no match the current selection is left as it was.
            return false;
        }

        /// <summary>
        /// Drops any existing columns and rebuilds them, each with Name equal to its
        /// DataPropertyName. It then applies order, widths and visibility through ColumnChsSort.
        /// </summary>
        public void InitChsGrid()
        {
            //清理表格
            dgvSellChsList.Columns.Clear();

            //序号
            DataGridViewTextBoxColumn idColumn = new DataGridViewTextBoxColumn();
            idColumn.HeaderText = "序号";
            idColumn.DataPropertyName = "ID";
            // Every lookup in this form goes by column Name, so renaming a column means changing
            // all those lookups.
            idColumn.Name = "ID";
            // No column can be sorted, so row order stays the order items were added, which the
            // renumbering in ReChsCompute follows.
            idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(idColumn);

            //药品编码
            DataGridViewTextBoxColumn codeColumn1 = new DataGridViewTextBoxColumn();
            // Holds the lookup ID of the item; IsExistID matches repeat scans against this column.
            codeColumn1.HeaderText = "中药ID";
            codeColumn1.DataPropertyName = "ChsMdcID";
            codeColumn1.Name = "ChsMdcID";
            codeColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(codeColumn1);

            //名称
            DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
            nameColumn.HeaderText = "中药名称";
            nameColumn.DataPropertyName = "Name";
            nameColumn.Name = "Name";
            nameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(nameColumn);

            //产地
            DataGridViewTextBoxColumn productionAreaColumn = new DataGridViewTextBoxColumn();
            productionAreaColumn.HeaderText = "产地";
            productionAreaColumn.DataPropertyName = "ProductionArea";
            productionAreaColumn.Name = "ProductionArea";
            productionAreaColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(productionAreaColumn);

            //规格
            DataGridViewTextBoxColumn standardsColumn = new DataGridViewTextBoxColumn();
            standardsColumn.HeaderText = "规格";
            standardsColumn.DataPropertyName = "Standards";
            standardsColumn.Name = "Standards";
            standardsColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(standardsColumn);

            //货位
            DataGridViewTextBoxColumn locationColumn = new DataGridViewTextBoxColumn();
            locationColumn.HeaderText = "货位";
            locationColumn.DataPropertyName = "Location";
            locationColumn.Name = "Location";
            locationColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(locationColumn);

            //单位
            DataGridViewTextBoxColumn unitColumn = new DataGridViewTextBoxColumn();
            unitColumn.HeaderText = "单位";
            unitColumn.DataPropertyName = "Unit";
            unitColumn.Name = "Unit";
            unitColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(unitColumn);

            //价格代码
            DataGridViewTextBoxColumn priceCodeColumn = new DataGridViewTextBoxColumn();
            // PriceCode and UnitCode are copied from the lookup and kept hidden; none of the
            // computations here read them.
            priceCodeColumn.HeaderText = "价格代码";
            priceCodeColumn.DataPropertyName = "PriceCode";
            priceCodeColumn.Name = "PriceCode";
            priceCodeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            dgvSellChsList.Columns.Add(priceCodeColumn);
            //单位代码
            DataGridViewTextBoxColumn unitCodeColumn = new DataGridViewTextBoxColumn();
            unitCodeColumn.HeaderText = "单位代码";
            unitCodeColumn.DataPropertyName = "UnitCode";
            unitCodeColumn.Name = "UnitCode";
            unitCodeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            dgvSellChsList.Columns.Add(unitCodeColumn);
            //进价
            NumEditDataGridViewColumn inPriceColumn = new NumEditDataGridViewColumn();
            inPriceColumn.HeaderText = "进价";
            inPriceColumn.DataPropertyName = "InPrice";
            inPriceColumn.Name = "InPrice";
            inPriceColumn.DecimalLength = 4;
            inPriceColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(inPriceColumn);

            //单价 放在原单价前
            NumEditDataGridViewColumn sePriceColumn = new NumEditDataGridViewColumn();
            sePriceColumn.HeaderText = "单价";
            sePriceColumn.DataPropertyName = "OutPrice";
            sePriceColumn.Name = "OutPrice";
            sePriceColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            sePriceColumn.DecimalLength = 4;
            dgvSellChsList.Columns.Add(sePriceColumn);

            //原单价
            NumEditDataGridViewColumn priceColumn = new NumEditDataGridViewColumn();
            // A hidden copy of the selling price found at lookup, kept apart from the visible
            // OutPrice.
            priceColumn.HeaderText = "原单价";
            priceColumn.DataPropertyName = "Price";
            priceColumn.Name = "Price";
            priceColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            priceColumn.DecimalLength = 4;
            dgvSellChsList.Columns.Add(priceColumn);

            //库存
            NumEditDataGridViewColumn countColumn = new NumEditDataGridViewColumn();
            // Stock on hand when the row was added; SetAmount warns when quantity times doses
            // exceeds it.
            countColumn.HeaderText = "当前库存";
            countColumn.DataPropertyName = "Count";
            countColumn.Name = "Count";
            countColumn.DecimalLength = 0;
            countColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(countColumn);

            //数量
            NumEditDataGridViewColumn sellCountColumn = new NumEditDataGridViewColumn();
            sellCountColumn.HeaderText = "数量";
            sellCountColumn.DataPropertyName = "SellCount";
            sellCountColumn.Name = "SellCount";
            sellCountColumn.DecimalLength = 0;
            sellCountColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(sellCountColumn);

            //剂量
            NumEditDataGridViewColumn AmountColumn = new NumEditDataGridViewColumn();
            // Number of doses; each row's SUM and Cost are multiplied by it.
            AmountColumn.HeaderText = "剂量";
            AmountColumn.DataPropertyName = "Amount";
            AmountColumn.Name = "Amount";
            AmountColumn.DecimalLength = 0;
            AmountColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(AmountColumn);

            //折扣
            NumEditDataGridViewColumn discountColumn = new NumEditDataGridViewColumn();
            // A percentage where 100 means full price. ComputeChsRow overwrites it on every
            // recompute from PeopleDiscount or nebDiscount.
            discountColumn.HeaderText = "折扣";
            discountColumn.DataPropertyName = "Discount";
            discountColumn.Name = "Discount";
            discountColumn.DecimalLength = 2;
            discountColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(discountColumn);

            //大众折扣
            NumEditDataGridViewColumn peopleDiscountColumn = new NumEditDataGridViewColumn();
            peopleDiscountColumn.HeaderText = "大众折扣";
            peopleDiscountColumn.DataPropertyName = "PeopleDiscount";
            peopleDiscountColumn.Name = "PeopleDiscount";
            peopleDiscountColumn.DecimalLength = 2;
            peopleDiscountColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(peopleDiscountColumn);

            //积分基数
            NumEditDataGridViewColumn fractionBaseColumn = new NumEditDataGridViewColumn();
            // Amount of SUM needed per point; ComputeChsRow divides SUM by it.
            fractionBaseColumn.HeaderText = "积分基数";
            fractionBaseColumn.DataPropertyName = "FractionBase";
            fractionBaseColumn.Name = "FractionBase";
            fractionBaseColumn.DecimalLength = 0;
            fractionBaseColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(fractionBaseColumn);

            //积分
            NumEditDataGridViewColumn fractionColumn = new NumEditDataGridViewColumn();
            fractionColumn.HeaderText = "积分";
            fractionColumn.DataPropertyName = "Fraction";
            fractionColumn.Name = "Fraction";
            fractionColumn.DecimalLength = 0;
            fractionColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(fractionColumn);

            //金额
            NumEditDataGridViewColumn sumColumn = new NumEditDataGridViewColumn();
            sumColumn.HeaderText = "金额";
            sumColumn.DataPropertyName = "SUM";
            sumColumn.Name = "SUM";
            sumColumn.DecimalLength = 4;
            sumColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(sumColumn);

            //成本
            NumEditDataGridViewColumn costColumn = new NumEditDataGridViewColumn();
            costColumn.HeaderText = "成本";
            costColumn.DataPropertyName = "Cost";
            costColumn.Name = "Cost";
            costColumn.DecimalLength = 4;
            costColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(costColumn);

            //是否积分
            DataGridViewTextBoxColumn isFractionColumn = new DataGridViewTextBoxColumn();
            // IsFraction and IsDiscount are read with bool.Parse on the cell text, so each row
            // needs text that bool.Parse accepts there.
            isFractionColumn.HeaderText = "是否积分";
            isFractionColumn.DataPropertyName = "IsFraction";
            isFractionColumn.Name = "IsFraction";
            isFractionColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(isFractionColumn);

            //是否诊疗折扣
            DataGridViewTextBoxColumn isDiscountColumn = new DataGridViewTextBoxColumn();
            isDiscountColumn.HeaderText = "诊疗折扣";
            isDiscountColumn.DataPropertyName = "IsDiscount";
            isDiscountColumn.Name = "IsDiscount";
            isDiscountColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(isDiscountColumn);

            //入库时间
            DataGridViewTextBoxColumn inStorageDateColumn = new DataGridViewTextBoxColumn();
            inStorageDateColumn.HeaderText = "入库时间";
            inStorageDateColumn.DataPropertyName = "InStorageDate";
            inStorageDateColumn.Name = "InStorageDate";
            inStorageDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSellChsList.Columns.Add(inStorageDateColumn);

            //显示顺序
            ColumnChsSort();
        }

        /// <summary>
        /// Columns are looked up by name, so InitChsGrid must have created them before this runs.
        /// </summary>
        private void ColumnChsSort()
        {

            //显示顺序
            dgvSellChsList.Columns["ID"].DisplayIndex = 0;
            // DisplayIndex changes only the on-screen order. Cells are still addressed by name, so
            // this order can change without touching other code.
            dgvSellChsList.Columns["Name"].DisplayIndex = 1;
            dgvSellChsList.Columns["ChsMdcID"].DisplayIndex = 2;

            dgvSellChsList.Columns["Location"].DisplayIndex = 3;
            dgvSellChsList.Columns["Standards"].DisplayIndex = 4;
            dgvSellChsList.Columns["InPrice"].DisplayIndex = 5;
            dgvSellChsList.Columns["OutPrice"].DisplayIndex = 6;
            dgvSellChsList.Columns["Unit"].DisplayIndex = 7;
            dgvSellChsList.Columns["Count"].DisplayIndex = 8;
            dgvSellChsList.Columns["SellCount"].DisplayIndex = 9;
            dgvSellChsList.Columns["Discount"].DisplayIndex = 10;
            dgvSellChsList.Columns["Amount"].DisplayIndex = 11;
            dgvSellChsList.Columns["SUM"].DisplayIndex = 12;
            dgvSellChsList.Columns["ProductionArea"].DisplayIndex = 13;
            dgvSellChsList.Columns["Cost"].DisplayIndex = 14;
            
            dgvSellChsList.Columns["UnitCode"].DisplayIndex = 15;
            dgvSellChsList.Columns["Fraction"].DisplayIndex = 16;
            dgvSellChsList.Columns["PeopleDiscount"].DisplayIndex = 17;
            dgvSellChsList.Columns["FractionBase"].DisplayIndex = 18;
            dgvSellChsList.Columns["IsFraction"].DisplayIndex = 19;
            dgvSellChsList.Columns["IsDiscount"].DisplayIndex = 20;

            //设置宽度
            dgvSellChsList.Columns["ID"].Width = 40;
            // Widths are in pixels and apply only to the visible columns set up here.
            dgvSellChsList.Columns["Name"].Width = 120;
            dgvSellChsList.Columns["Standards"].Width = 80;
            dgvSellChsList.Columns["Unit"].Width = 40;
            dgvSellChsList.Columns["Discount"].Width = 40;
            dgvSellChsList.Columns["OutPrice"].Width = 60;
            dgvSellChsList.Columns["InPrice"].Width = 60;
            dgvSellChsList.Columns["SellCount"].Width = 40;
            dgvSellChsList.Columns["Cost"].Width = 70;
            dgvSellChsList.Columns["SUM"].Width = 70;
            dgvSellChsList.Columns["Amount"].Width = 40;
            dgvSellChsList.Columns["PeopleDiscount"].Width = 50;
            dgvSellChsList.Columns["FractionBase"].Width = 60;
            dgvSellChsList.Columns["Fraction"].Width = 50;
            dgvSellChsList.Columns["IsFraction"].Width = 50;
            dgvSellChsList.Columns["IsDiscount"].Width = 50;
            dgvSellChsList.Columns["ChsMdcID"].Width = 60;
            dgvSellChsList.Columns["Location"].Width = 60;


            //设置行标题宽度
            dgvSellChsList.RowHeadersWidth = 25;

            //设置不显示的列
            dgvSellChsList.Columns["Price"].Visible = false;
            // Hidden columns still carry the values that ComputeChsRow, SetAmount and IsExistID
            // read, so they are hidden rather than removed.
            dgvSellChsList.Columns["PriceCode"].Visible = false;
            dgvSellChsList.Columns["ChsMdcID"].Visible = true;
            dgvSellChsList.Columns["UnitCode"].Visible = false;
            dgvSellChsList.Columns["Count"].Visible = false;
            dgvSellChsList.Columns["ProductionArea"].Visible = false;
            dgvSellChsList.Columns["InStorageDate"].Visible = false;
            dgvSellChsList.Columns["InPrice"].Visible = false;
            dgvSellChsList.Columns["Cost"].Visible = false;
            dgvSellChsList.Columns["PeopleDiscount"].Visible = false;
            // ReChsCompute shows Fraction and FractionBase again while a member is loaded and
            // hides them otherwise.
            dgvSellChsList.Columns["FractionBase"].Visible = false;
            dgvSellChsList.Columns["Fraction"].Visible = false;
            dgvSellChsList.Columns["IsFraction"].Visible = false;
            dgvSellChsList.Columns["IsDiscount"].Visible = false;

        }

        /// <summary>
        /// Returns true when the scanned ID becomes a new row or one more unit on its existing row.
        /// Returns false when the ID is unknown, withdrawn or unpriced, or when a call is already
        /// running. Every exit, including an exception, sets oneTime back to false. Only one row
        /// changes; grid totals are left to ReChsCompute.
        /// </summary>
        private bool FindChsMdcID(string chsMdcID)
        {
            //查找本地数据库
            if (oneTime)
            {
                // A second call while oneTime is set is dropped without any message, for example
                // one raised while a message box from the first call is open.
                return false;

            }

            //防止重复扫描
            oneTime = true;

            try
            {
            // Only the first row of the lookup result is used.
            DataTable mdcTable = sellMedicineFCD.GetSellMdcChsRoom(chsMdcID);
            if (mdcTable.Rows.Count > 0)
            {

                // The flag is parsed from its text. If bool.Parse rejects that text it throws, and
                // the outer catch clears oneTime before rethrowing.
                bool isUnSell = bool.Parse(mdcTable.Rows[0]["IsUnSell"].ToString());
                // Withdrawn items are refused before the price check and before the list is
                // touched.
                if (isUnSell)
                {
                    MessageBox.Show("该中药已经停售！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMdcChsChsCode.Focus();
                    oneTime = false;
                    return false;
                }

                float outPrice = 0;
                // An empty OutPrice is left at 0 and then rejected below as unpriced.
                if (mdcTable.Rows[0]["OutPrice"].ToString() != "")
                {
                    outPrice = float.Parse(mdcTable.Rows[0]["OutPrice"].ToString());
                }

                // Unpriced items are refused before any row is added or changed.
                if (outPrice == 0)
                {
                    MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMdcChsChsCode.Focus();
                    oneTime = false;
                    return false;
                }


                // IsExistID selects a cell of the matching row, and UpdateChsRow reads
                // SelectedRows[0], so an existing item is counted up on the row found here.
                if (IsExistID(chsMdcID))
                {
                    UpdateChsRow();
                }
                else
                {
                    //判断初始数量
                    txtSellCount.Text = "10";
                    // AddChsRow takes the new row's quantity from txtSellCount, so a new herbal
                    // line starts at 10 units, while a repeat scan adds 1.
                    AddChsRow(mdcTable.Rows[0]);

                }
                // Failure to write the unit price to the serial port does not undo the sale line:
                // the row is already added or updated, so the catch still resets the flag and
                // returns true.
                try
                {
                    //单价显示
                    if (!POSConfig.PoleDisplayer)
                    {
                        // The price goes out with two decimals, e.g. 3.5 is sent as "3.50". This
                        // happens only when POSConfig.PoleDisplayer is false.
                        SerialPortOutput.UnitPrice(outPrice.ToString("0.00"));

                    }

                    oneTime = false;
                }
                catch
                {
                    oneTime = false;
                    return true;
                }

            }
            else
            {
                // An unknown ID leaves the grid unchanged.
                MessageBox.Show("未找到该ID的药品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                oneTime = false;
                return false;
            }
            return true;
            }
            catch
            {
                oneTime = false;
                // The bare throw passes on the original exception and its stack once the flag is
                // cleared.
                throw;
            }
        }

        //合计
        private void ReChsCompute()
        {
            // Every row is renumbered and repriced before totals are taken, so the totals include
            // edits made to any row since the last recompute.
            int index;
            //计算行
            foreach (DataGridViewRow row in dgvSellChsList.Rows)
            {
                // Rows are renumbered 1..n on every recompute so the numbering stays in order
                // after rows are removed.
                index = dgvSellChsList.Rows.IndexOf(row) + 1;
                row.Cells["ID"].Value = index;

                ComputeChsRow(row);
            }
            // A fresh object each time means nothing from an earlier recompute carries over. Only
            // ID, TotalSum and, for members, Fraction are set on it.
            feesChineseMedicine = new FeesChineseMedicine();
            feesChineseMedicine.ID = lblChsConsumptionID.Text;
            // The float total is cast to decimal and rounded to two places; the same rounded value
            // is shown in nebChsAllSum.
            feesChineseMedicine.TotalSum = Math.Round((decimal)CommonFCD.GetSum(dgvSellChsList), 2);

            // The box always shows two decimals, e.g. a total of 60 shows as "60.00".
            nebChsAllSum.Text = Math.Round((decimal)CommonFCD.GetSum(dgvSellChsList), 2).ToString("0.00");
            // Cost is written unrounded; SaveChsConsumption parses this text back into the stored
            // cost.
            nebChsCost.Text = CommonFCD.GetCost(dgvSellChsList).ToString();

            //是否是会员
            if (IsMember)
            {
                // Points are kept as text on both fee objects. Current points add the western side
                // from feesMedicine, e.g. 12 and 8 give "20.00", and the member's total adds that
                // to nebFraction.
                feesChineseMedicine.Fraction = CommonFCD.GetFraction(dgvSellChsList).ToString();

                //当次积分
                float curFraction = float.Parse(feesMedicine.Fraction) + float.Parse(feesChineseMedicine.Fraction);
                nebCurFraction.Text = curFraction.ToString("0.00");

                //总积分
                nebAllFraction.Text = Convert.ToString(float.Parse(nebFraction.Text) + float.Parse(nebCurFraction.Text));

                //显示列
                dgvSellChsList.Columns["Fraction"].Visible = true;
                dgvSellChsList.Columns["FractionBase"].Visible = true;
            }
            else
            {
                //不显示积分
                dgvSellChsList.Columns["Fraction"].Visible = false;
                dgvSellChsList.Columns["FractionBase"].Visible = false;
            }
            // Called with null sender and args to refresh what depends on the current selection
            // after the values change.
            dgvSellChsList_SelectionChanged(null, null);

            //计算付款
            RePMCompute();
        }

        //设置剂量
        private void SetAmount()
        {
            //判断是否库存超过
            float stock;
            float sellCount;

            // Applies nudAmount to every row and checks stock, but neither reprices nor totals.
            // SUM and Cost reflect the new dose count only after ComputeChsRow or ReChsCompute
            // runs.
            foreach (DataGridViewRow row in dgvSellChsList.Rows)
            {

                // The dose count from nudAmount is applied to every row, not only the selected
                // one.
                row.Cells["Amount"].Value = nudAmount.Value;
                // Both values are parsed from cell text, so an empty cell makes float.Parse throw
                // here.
                stock = float.Parse(row.Cells["Count"].Value.ToString());
                sellCount = float.Parse(row.Cells["SellCount"].Value.ToString());

                // Stock must cover the quantity times the number of doses, e.g. stock 25 with
                // SellCount 10 and 3 doses needs 30 and warns. This only warns; the row and the
                // dose count stay as set.
                if (stock < sellCount * Convert.ToSingle(nudAmount.Value))
                {
                    MessageBox.Show(string.Format("［{0}］库存不足！", row.Cells["Name"].Value.ToString()), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }


            }

        }

        //计算行
        private void ComputeChsRow(DataGridViewRow curRow)
        {
            // Prices one row from its own cells. It first picks the Discount, then sets SUM =
            // OutPrice × SellCount × Discount/100 × Amount and Cost = InPrice × SellCount ×
            // Amount. For example, price 2.5, quantity 10, discount 80 and 3 doses give SUM 60;
            // purchase price 1.2 gives Cost 36. Empty price or quantity cells count as 0.
            float outPrice = 0;
            if (curRow.Cells["OutPrice"].Value.ToString() != "")
            {
                // Price keeps the price read at lookup time, so each recompute puts OutPrice back
                // to it whenever OutPrice is not empty; a value typed into OutPrice lasts only
                // until the next recompute.
                curRow.Cells["OutPrice"].Value = curRow.Cells["Price"].Value;
                outPrice = float.Parse(curRow.Cells["OutPrice"].Value.ToString());
            }

            float inPrice = 0;
            if (curRow.Cells["InPrice"].Value.ToString() != "")
            {
                inPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());
            }

            float sellCount = 0;
            if (curRow.Cells["SellCount"].Value.ToString() != "")
            {
                sellCount = float.Parse(curRow.Cells["SellCount"].Value.ToString());
            }

            //不是会员
            if (IsMember == false)
            {
                // Non-members pay the public discount, which AddChsRow has already turned from
                // empty or 0 into 100.
                curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
            }
            else
            {
                //是会员
                if (bool.Parse(curRow.Cells["IsDiscount"].Value.ToString()))
                {
                    //非大众折扣
                    if (nebDiscount.Text == "0")
                    {
                        // Member discount text "0" means no card discount, so the row is charged
                        // at 100 percent. Only that exact text is mapped.
                        curRow.Cells["Discount"].Value = "100";
                    }
                    else
                    {
                        // Any other text is copied as it is and parsed as a percentage below, e.g.
                        // "85" charges 85 percent.
                        curRow.Cells["Discount"].Value = nebDiscount.Text;
                    }
                }
                else
                {
                    //会员是大众折扣
                    if (curRow.Cells["PeopleDiscount"].Value.ToString() == "0" | curRow.Cells["PeopleDiscount"].Value.ToString() == "")
                    {
                        // A member buying an item without card discount gets the public discount,
                        // with empty or 0 read as 100.
                        curRow.Cells["Discount"].Value = "100";
                    }
                    else
                    {
                        curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
                    }
                }

                //是否积分
                if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()) && curRow.Cells["FractionBase"].Value.ToString() == "")
                {
                    // An empty base is set to "0" so the parse below gives 0 and the row earns no
                    // points.
                    curRow.Cells["FractionBase"].Value = "0";
                }
            }

            //折扣转为百分比
            float discount = float.Parse(curRow.Cells["Discount"].Value.ToString()) / 100;
            //剂量
            int amount = int.Parse(curRow.Cells["Amount"].Value.ToString());

            //金额
            float sum = outPrice * sellCount * discount * amount;
            // SUM stays a float here; ReChsCompute rounds only the grid total to two places.
            curRow.Cells["SUM"].Value = sum;
            //成本
            curRow.Cells["Cost"].Value = inPrice * sellCount * amount;

            //计算积分
            if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()))
            {
                float f = 0;
                // A null base leaves f at 0, which the check below treats as having no base.
                if (curRow.Cells["FractionBase"].Value != null)
                {
                    f = float.Parse(curRow.Cells["FractionBase"].Value.ToString());
                }

                // The base is compared after rounding to two places, so a base below 0.005 counts
                // as zero and Fraction is left as it was. Otherwise points are whole units of SUM
                // per base, truncated: SUM 60 with base 7 gives 8.57, stored as 8.
                if (f.ToString("0.00") != "0.00")
                {
                    curRow.Cells["Fraction"].Value = Math.Truncate(Convert.ToDecimal(float.Parse(curRow.Cells["SUM"].Value.ToString()) / f));
                }
            }
            else
            {
                // Rows that earn no points show 0, whether or not a member is loaded.
                curRow.Cells["Fraction"].Value = 0;
            }
        }

        /// <summary>
        /// Works on SelectedRows[0], so a row must be selected, as IsExistID arranges for the
        /// match; with no row selected the index throws. Only that row is repriced, and grid totals
        /// wait for ReChsCompute.
        /// </summary>
        private void UpdateChsRow()
        {
            //获取现有的数量，进行加1
            float count = float.Parse(dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value.ToString());
            // A repeat scan of an item already in the list adds one unit to its quantity.
            count++;
            //显示在数量输入框
            txtSellCount.Text = count.ToString();

            //更新行的数据
            dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value = count;

            //计算
            ComputeChsRow(dgvSellChsList.SelectedRows[0]);
        }

        /// <summary>
        /// Appends one row by raising RowCount. With 3 rows, index is 3 and the new row's ID is 4.
        /// OutPrice and Price both get the lookup's selling price so that ComputeChsRow can restore
        /// it later.
        /// </summary>
        private void AddChsRow(DataRow curRow)
        {
            //获取当前行
            int index = dgvSellChsList.RowCount;
            //添加一行
            dgvSellChsList.RowCount += 1;

            //为每行添加数据
            dgvSellChsList.Rows[index].Cells["ID"].Value = dgvSellChsList.RowCount;
            dgvSellChsList.Rows[index].Cells["ChsMdcID"].Value = curRow["ID"];
            dgvSellChsList.Rows[index].Cells["Name"].Value = curRow["Name"];
            dgvSellChsList.Rows[index].Cells["Standards"].Value = curRow["Standards"];
            dgvSellChsList.Rows[index].Cells["Unit"].Value = curRow["Unit"];
            dgvSellChsList.Rows[index].Cells["InPrice"].Value = curRow["InPrice"];
            dgvSellChsList.Rows[index].Cells["OutPrice"].Value = curRow["OutPrice"];
            dgvSellChsList.Rows[index].Cells["Price"].Value = curRow["OutPrice"];
            dgvSellChsList.Rows[index].Cells["Count"].Value = curRow["Count"];

            // Quantity and doses come from the entry boxes, not the lookup; FindChsMdcID puts 10
            // in txtSellCount just before calling this.
            dgvSellChsList.Rows[index].Cells["SellCount"].Value = txtSellCount.Text;
            dgvSellChsList.Rows[index].Cells["Amount"].Value = nudAmount.Value.ToString();
            dgvSellChsList.Rows[index].Cells["ProductionArea"].Value = curRow["ProductionArea"];
            dgvSellChsList.Rows[index].Cells["UnitCode"].Value = curRow["UnitCode"];
            dgvSellChsList.Rows[index].Cells["IsDiscount"].Value = curRow["IsDiscount"];
            dgvSellChsList.Rows[index].Cells["IsFraction"].Value = curRow["IsFraction"];
            dgvSellChsList.Rows[index].Cells["FractionBase"].Value = curRow["FractionBase"];
            dgvSellChsList.Rows[index].Cells["InStorageDate"].Value = curRow["InStorageDate"];

            dgvSellChsList.Rows[index].Cells["PriceCode"].Value = curRow["PriceCode"];
            dgvSellChsList.Rows[index].Cells["Location"].Value = curRow["Location"];

            //大众折扣
            if (curRow["Discount"].ToString() == "" | curRow["Discount"].ToString() == "0")
            {
                // A stored discount that is empty or 0 becomes 100, so a non-member pays full
                // price instead of nothing.
                dgvSellChsList.Rows[index].Cells["PeopleDiscount"].Value = "100";
            }
            else
            {
                dgvSellChsList.Rows[index].Cells["PeopleDiscount"].Value = curRow["Discount"];
            }

            //计算
            ComputeChsRow(dgvSellChsList.Rows[index]);
            // Selecting the new row lets a repeat scan of the same item find it through the
            // selection.
            dgvSellChsList.Rows[index].Cells[0].Selected = true;
        }

        private void SellMedicine_Load(object sender, EventArgs e)
        {
            // Both grids need their columns in place before the load event, since these calls look
            // columns up by name.
            ColumnSort();
            // ColumnChsSort looks up the herbal columns by name, so InitChsGrid must already have
            // created them.
            ColumnChsSort();
        }
    }
}
