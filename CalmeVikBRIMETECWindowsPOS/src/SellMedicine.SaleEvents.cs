/*
 * Handles the events of a two-tab point-of-sale form: one tab sells medicine through dgvSellList,
 * the other sells Chinese medicine through dgvSellChsList. When a code is entered, scanned or
 * picked from a drop-down, FindBarCode or FindChsMdcID is called; on success ReCompute or
 * ReChsCompute runs and focus moves to the sell-count box. Enter in that box sends focus back: to
 * the control stored in the shared field ctrlFouc on the medicine tab, and to txtMdcChsChsCode on
 * the Chinese tab. Member cards are looked up by card number or identity number and shown through
 * ShowMember, and member-card dialogs re-read the member after they close. Menu items are gated by
 * the mdcSellPermission, mdcChsSellPermission and memberPermission objects, and ProcessCmdKey maps
 * single keys to tab switching, paging, payment and price editing.
 */
using System;
using System.Data;
using System.ComponentModel;
using CalmeVik.BRIMETEC.Windows.POS.Properties;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.Login;
using CalmeVik.BRIMETEC.Windows.Member;
using CalmeVik.BRIMETEC.Windows.Find;


namespace CalmeVik.BRIMETEC.Windows.POS
{
    public partial class SellMedicine : Form
    {
        #region 药品销售事件

        /// <summary>
        /// 处理药品查询界面商品代码的改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSellList_SelectionChanged(object sender, EventArgs e)
        {
            // The body sits in a try block, so an exception here, such as a missing column named
            // "Count", is shown in a message box instead of escaping the event.
            try
            {
                // With no selected row the three boxes keep their previous values; without this
                // return, SelectedRows[0] below would throw.
                if (this.dgvSellList.SelectedRows.Count < 1) return; //如果当前没有选中的行
                // Each cell is checked on its own. A row with an empty OutPrice therefore updates
                // the count and sell-count boxes but leaves nebPrice showing the previous row's
                // price.
                if (this.dgvSellList.SelectedRows[0].Cells["Count"].Value != null)  //如果该行的库存数量不为空
                {
                    // The box gets the cell value's ToString, so the text keeps whatever format
                    // the grid value has.
                    this.nebCount.Text =
                        this.dgvSellList.SelectedRows[0].Cells["Count"].Value.ToString();
                }
                if (this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value != null) //如果该行的销售数量不为空
                {
                    this.nebSellCount.Text =
                        this.dgvSellList.SelectedRows[0].Cells["SellCount"].Value.ToString();
                }
                if (this.dgvSellList.SelectedRows[0].Cells["OutPrice"].Value != null)  //如果该行的零售价格不为空
                {
                    this.nebPrice.Text =
                        this.dgvSellList.SelectedRows[0].Cells["OutPrice"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// 商品代码的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers a lookup; every other key falls through to normal text editing
            // in the box.
            try
            {
                if (e.KeyCode == Keys.Enter) //如果按下的是回车键
                {
                    //添加对商品的处理
                    if (!FindBarCode(this.txtBarCode.Text))  //如果调用方法没有找到该商品
                    {
                        // On a failed lookup the box is emptied so the next scan starts clean;
                        // ReCompute, ctrlFouc and the sound are skipped, and focus stays here.
                        txtBarCode.Text = "";
                        return;
                    }
                    else
                    {
                        // The steps run in this order: ReCompute only after FindBarCode returned
                        // true, then ctrlFouc is set, then the sound plays, and the box is emptied
                        // last.
                        ReCompute(); //调用方法计算价格
                        // Storing txtBarCode in ctrlFouc makes Enter in nebSellCount
                        // (nebSellCount_KeyDown) return focus here for the next scan.
                        ctrlFouc = this.txtBarCode;   //指定回车时的控件
                        this.ScanSound(); //调用方法发出扫描提示音
                        this.txtBarCode.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 销售数量的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nebSellCount_KeyDown(object sender, KeyEventArgs e)
        {
            // The error provider is cleared on every key, not only Enter, so an earlier error
            // marker disappears as soon as the user types.
            this.error.Clear();//错误清空
            if (e.KeyCode == Keys.Enter) //如果按下回车键
            {
                // ctrlFouc holds the entry control that last found an item: txtBarCode after a
                // scan, or txtMdcChsCode after a pick from cboChsCode.
                ctrlFouc.Focus();  //指定控件获取焦点
            }
        }

        /// <summary>
        /// 删除销售列表的行后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSellList_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Stock and price are blanked because no row is selected after a removal, while
            // nebSellCount is left unchanged; ReCompute runs afterwards so that its result
            // reflects the rows that remain.
            this.nebCount.Text = "";  //库存数量为空
            this.nebPrice.Text = "";  //零售价格为空
            this.ReCompute();  //调用方法重新计算
        }

        /// <summary>
        /// 支付方式改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is chosen, for example after the list is cleared,
            // and in that case nothing is recomputed.
            if (this.cboPayWay.SelectedItem != null)
            {
                Bind bind = this.cboPayWay.SelectedItem as Bind;
                // The chosen Bind's Code is put into Tag before ReCompute, so anything that reads
                // cboPayWay.Tag during that call already sees the new payment way.
                cboPayWay.Tag = bind.Code;
                ReCompute(); //调用方法重新计算
            }
        }

        /// <summary>
        /// RDO诊疗卡号改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbID_CheckedChanged(object sender, EventArgs e)
        {
            // Each card-number radio button enables and focuses its own box when checked. When it
            // is unchecked, the box is emptied and disabled, so a stale number does not stay in an
            // unused box.
            if (this.rdbID.Checked)  //如果该项被选中
            {
                this.txtID.Enabled = true;  //设置为可用
                this.txtID.Focus();  //获取焦点
            }
            else
            {
                // Here the text is cleared before the box is disabled, while the identity handler
                // disables first; either order leaves an empty, disabled box.
                this.txtID.Text = "";  //设置为空
                this.txtID.Enabled = false;  //不可用
            }
        }

        /// <summary>
        /// RDO身份证号改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbIdentityCard_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdbIdentityCard.Checked)  //如果该项被选中
            {
                this.txtIdentityCard.Enabled = true;  //设置为可用
                this.txtIdentityCard.Focus();  //获取焦点
            }
            else
            {
                this.txtIdentityCard.Enabled = false;  //不可用
                this.txtIdentityCard.Text = "";  //设置为空
            }
        }

        /// <summary>
        /// 身份证号的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIdentityCard_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The arrow keys cycle the radio buttons: from the identity box, Up checks rdbID
                // and Down checks rdoPhone. Setting Checked fires the other buttons'
                // CheckedChanged handlers, which enable and focus the matching box.
                if (e.KeyCode == Keys.Up)  //如果按键上
                {
                    this.rdbID.Checked = true;  //设置为选中
                }
                if (e.KeyCode == Keys.Down) //如果是按键下
                {
                    rdoPhone.Checked = true;    //设置为选中
                }
                if (e.KeyCode == Keys.Enter)  //如果按下回车键
                {
                    // ClearMember runs before the lookup, so a failed lookup leaves the member
                    // area empty instead of showing the previous member.
                    this.ClearMember(); //清空会员数据
                    // The text is passed as typed. Unlike txtID_KeyDown, an empty or blank
                    // identity box still reaches the lookup.
                    DataTable dt = sellMedicineFCD.GetMemberCardByIdentity(this.txtIdentityCard.Text);  //获取特定身份证号的会员数据
                    // If any row comes back, the whole table goes to ShowMember; with zero rows
                    // only the information box appears.
                    if (dt.Rows.Count > 0)  //如果行数大于0
                    {
                        this.ShowMember(dt); //显示会员信息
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
        /// 诊疗卡号的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtID_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // From the card-number box, Down moves to the identity card button and Up moves to
                // phone, mirroring the order used in txtIdentityCard_KeyDown.
                if (e.KeyCode == Keys.Down) //如果按下下键
                {
                    rdbIdentityCard.Checked = true; //设置为选中
                }
                if (e.KeyCode == Keys.Up) //如果按下上键
                {
                    rdoPhone.Checked = true;  //设置为选中
                }
                if (e.KeyCode == Keys.Enter) //如果按下回车键
                {
                    this.ClearMember();   //调用方法清空会员数据
                    // Blank or whitespace-only input returns after ClearMember has already run, so
                    // Enter on an empty box just empties the member area without a message.
                    if (this.txtID.Text.Trim() == "")    //如果该文本框为空
                    {
                        return;
                    }
                    // The check above uses the trimmed text, but the untrimmed text is what gets
                    // passed to GetMemberCardByID.
                    DataTable dt = sellMedicineFCD.GetMemberCardByID(this.txtID.Text);  //调用方法获取特定的会员数据
                    if (dt.Rows.Count > 0)  //如果有返回数据
                    {
                        this.ShowMember(dt);  //调用方法显示数据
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
        /// 药品自编码的Click事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboChsCode_Click(object sender, EventArgs e)
        {
            try
            {

                // The as-cast yields null for any item that is not a Bind, and the click is then
                // ignored entirely, including the reset below.
                Bind bind = this.cboChsCode.SelectedItem as Bind;  //bind对象等于下拉框的所选药品
                if (bind != null)  //如果所选项不为空
                {

                    // On success the sequence is ReCompute, sound, then focus to nebSellCount.
                    // Unlike the SelectedIndexChanged and KeyDown paths, ctrlFouc is not changed
                    // here, so Enter in the sell count returns to whichever control was stored
                    // before.
                    if (FindBarCode(bind.Code))  //如果调用方法找到了这个商品
                    {
                        ReCompute();  //调用方法重新计算

                        EnterSound(); //调用方法发声

                        this.nebSellCount.Focus(); //使销售数量获取焦点
                    }
                    // The reset runs whether or not the lookup succeeded: height goes back to 20,
                    // both texts are emptied and the selection is dropped. Unlike the other two
                    // paths, Items is not rebuilt here.
                    this.cboChsCode.Height = 20; //查询界面的药品界面的下拉框高度
                    this.cboChsCode.Text = "";  //查询界面的药品界面的下拉框为空
                    this.txtMdcChsCode.Text = ""; //输入框为空
                    // Setting SelectedItem to null raises SelectedIndexChanged; that handler's
                    // null check stops it from running a second lookup.
                    this.cboChsCode.SelectedItem = null; //选项为空
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 药品自编码的Changed事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Bind bind = cboChsCode.SelectedItem as Bind; //bind对象等于下拉框的所选药品
                // While the list is open, arrow keys change the selection and raise this event.
                // The lookup waits until the list is closed, so items the user only scrolls past
                // are not added.
                if (bind != null && !this.cboChsCode.DroppedDown) //如果所选项不为空且下拉列表未展开
                {
                    if (FindBarCode(bind.Code)) //如果调用方法找到了这个商品
                    {
                        ReCompute(); //调用方法重新计算

                        EnterSound(); //调用方法发声

                        // Pointing ctrlFouc at txtMdcChsCode sends the user back to the code text
                        // box after Enter in nebSellCount.
                        this.ctrlFouc = this.txtMdcChsCode;

                        this.nebSellCount.Focus(); //使销售数量获取焦点
                    }
                    cboChsCode.Height = 20; //药品界面的下拉框高度
                    // The list built for the previous search is dropped and only ITEM_DEFAULT is
                    // left, so the next search starts from a single default entry.
                    cboChsCode.Items.Clear(); //选项为空
                    cboChsCode.Items.Add(ITEM_DEFAULT); //添加默认选项
                    cboChsCode.Text = ""; //下拉框文本为空
                    this.txtMdcChsCode.Text = ""; //输入框为空
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 药品自编码的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // DoEvents processes pending window messages before SelectedItem is read below, so
                // the selection reflects any updates still queued when the key arrived.
                Application.DoEvents(); //处理当前在消息队列中的所有消息
                if (e.KeyCode == Keys.Enter)
                {
                    // This follows the same sequence as the SelectedIndexChanged path but has no
                    // DroppedDown check, so Enter commits the highlighted item even while the list
                    // is open.
                    Bind brand = this.cboChsCode.SelectedItem as Bind; //brand对象等于下拉框的所选药品
                    if (brand != null)   //如果所选项不为空
                    {
                        if (this.FindBarCode(brand.Code))  //如果调用方法找到了这个药品
                        {
                            ReCompute();  //调用方法重新计算

                            EnterSound(); //调用方法发声

                            this.ctrlFouc = this.txtMdcChsCode;

                            this.nebSellCount.Focus(); //使销售数量获取焦点
                        }
                        this.cboChsCode.Height = 20; //药品界面的下拉框高度
                        cboChsCode.Items.Clear(); //选项为空
                        cboChsCode.Items.Add(ITEM_DEFAULT); //添加默认选项
                        cboChsCode.Text = ""; //下拉框文本为空
                        this.txtMdcChsCode.Text = ""; //输入框为空
                    }
                    else
                    {
                        // With no Bind selected, Enter acts only when the text equals
                        // ITEM_DEFAULT: it empties txtMdcChsCode and focuses it for a new search.
                        // Any other unmatched text is left alone.
                        if (this.cboChsCode.Text.Equals(ITEM_DEFAULT))  //如果输入框的值为默认选项
                        {
                            this.txtMdcChsCode.Text = ""; //输入框为空
                            this.txtMdcChsCode.Focus(); //使药品自编码文本框获取焦点
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 删除中药销售列表的行后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSellChsList_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // This is the Chinese-medicine counterpart of dgvSellList_RowsRemoved: stock and price
            // are blanked, txtSellCount is kept, and ReChsCompute runs on the remaining rows.
            txtCount.Text = ""; //库存数量为空
            nebChsOutPrice.Text = ""; //零售价格为空
            this.ReChsCompute(); //调用方法重新计算
        }

        /// <summary>
        /// 中药自编码的Click事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsCode_Click(object sender, EventArgs e)
        {
            try
            {
                // txtChsCode is used as a drop-down here (SelectedItem, Items, DroppedDown), and
                // its non-Bind items are ignored through the null cast.
                Bind bind = this.txtChsCode.SelectedItem as Bind; //bind对象等于下拉框的所选中药
                if (bind != null)  //如果所选项不为空
                {
                    // On success focus goes to txtSellCount. The Chinese tab uses no ctrlFouc,
                    // because txtSellCount_KeyDown always sends Enter back to txtMdcChsChsCode.
                    if (FindChsMdcID(bind.Code) == true)  //如果调用方法找到了这个药品
                    {
                        ReChsCompute();  //调用方法重新计算
                        EnterSound(); //调用方法发声
                        this.txtSellCount.Focus(); //使销售数量获取焦点
                    }
                    // The reset runs whether or not the lookup succeeded. This click path does not
                    // empty txtMdcChsChsCode; only the KeyDown path below does.
                    this.txtChsCode.Height = 20; //查询界面的药品界面的下拉框高度
                    this.txtChsCode.Text = ""; //查询界面的药品界面的下拉框为空
                    this.txtChsCode.SelectedItem = null; //选项为空
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 中药自编码的Changed事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Bind bind = this.txtChsCode.SelectedItem as Bind;  //bind对象等于下拉框的所选中药
                // The same DroppedDown guard as cboChsCode applies: scrolling an open list with
                // arrows does not look up each item passed.
                if (bind != null && !this.txtChsCode.DroppedDown) //如果所选项不为空且下拉列表未展开
                {
                    if (FindChsMdcID(bind.Code) == true)  //如果调用方法找到了这个药品
                    {
                        ReChsCompute();  //调用方法重新计算
                        // Focus moves before EnterSound here, the reverse of the click path; both
                        // paths end with focus in txtSellCount.
                        this.txtSellCount.Focus(); //使销售数量获取焦点
                        EnterSound(); //调用方法发声
                    }
                    this.txtChsCode.Height = 20; //药品界面的下拉框高度
                    // The item list is rebuilt to contain only ITEM_DEFAULT, discarding the
                    // matches from the last search.
                    this.txtChsCode.Items.Clear(); //选项为空
                    this.txtChsCode.Items.Add(ITEM_DEFAULT); //添加默认选项
                    this.txtChsCode.Text = ""; //下拉框文本为空
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 中药自编码的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Pending messages are handled first, so SelectedItem below reflects any selection
                // change still queued when Enter arrived.
                Application.DoEvents(); //处理当前在消息队列中的所有消息
                if (e.KeyCode == Keys.Enter) //如果按下回车键
                {
                    Bind bind = this.txtChsCode.SelectedItem as Bind; //bind对象等于下拉框的所选中药
                    if (bind != null) //如果所选项不为空
                    {
                        if (this.FindChsMdcID(bind.Code))  //如果调用方法找到了这个药品
                        {
                            ReChsCompute();  //调用方法重新计算
                            this.txtSellCount.Focus(); //使销售数量获取焦点
                            EnterSound(); //调用方法发声
                        }
                        this.txtChsCode.Height = 20; //药品界面的下拉框高度
                        this.txtChsCode.Items.Clear(); //选项为空
                        this.txtChsCode.Items.Add(ITEM_DEFAULT); //添加默认选项
                        this.txtChsCode.Text = ""; //下拉框文本为空
                        // Only this Enter path empties txtMdcChsChsCode after a pick, whether or
                        // not FindChsMdcID succeeded.
                        txtMdcChsChsCode.Text = ""; //中药药品编号为空
                    }
                    else
                    {
                        // Without a Bind selection, Enter on the default entry returns the user to
                        // an emptied txtMdcChsChsCode; other unmatched text is ignored.
                        if (this.txtChsCode.Text.Equals(ITEM_DEFAULT)) //如果输入框的值为默认选项
                        {
                            txtMdcChsChsCode.Text = ""; //中药药品编号为空
                            txtMdcChsChsCode.Focus(); //使中药药品编号文本框获取焦点
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// 处理中药销售列表选中行的改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSellChsList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // `<= 0` behaves the same as the `< 1` check in the medicine grid handler: with no
                // selection, the boxes keep their old values.
                if (dgvSellChsList.SelectedRows.Count <= 0) return; //如果当前没有选中的行
                // The column names are the same as in dgvSellList_SelectionChanged. Count fills
                // txtCount, SellCount fills txtSellCount and OutPrice fills nebChsOutPrice, each
                // only when its cell is not null.
                if (dgvSellChsList.SelectedRows[0].Cells["Count"].Value != null)  //如果该行的库存数量不为空
                {
                    txtCount.Text =
                        this.dgvSellChsList.SelectedRows[0].Cells["Count"].Value.ToString();
                }
                if (dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value != null)  //如果该行的销售数量不为空
                {
                    this.txtSellCount.Text =
                        dgvSellChsList.SelectedRows[0].Cells["SellCount"].Value.ToString();
                }
                if (dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value != null)  //如果该行的零售价格不为空
                {
                    this.nebChsOutPrice.Text =
                        dgvSellChsList.SelectedRows[0].Cells["OutPrice"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// 数量设置为数字验证事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudAmount_Validating(object sender, CancelEventArgs e)
        {
            // A zero quantity is raised to 1 before SetAmount runs. For example, leaving the box
            // at 0 gives 1, then SetAmount, then ReChsCompute. e.Cancel is never set, so focus may
            // always leave.
            if (this.nudAmount.Value == 0)  //如果最后设置的数量为0
            {
                this.nudAmount.Value = 1;  //最后数量设置为1
            }
            SetAmount(); //调用方法设置数量
            ReChsCompute(); //调用方法价格计算
        }

        /// <summary>
        /// 销售数量的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSellCount_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key clears the error marks, so a marker set earlier disappears as soon as the
            // user edits the quantity.
            error.Clear(); //错误提示框重置
            if (e.KeyCode == Keys.Enter) //如果按下回车键
            {
                // Enter from the sell count always goes back to txtMdcChsChsCode, ready for the
                // next Chinese-medicine code.
                txtMdcChsChsCode.Focus(); //使中药药品编号获取焦点
            }
        }

        /// <summary>
        /// 数量设置为数字KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudAmount_KeyDown(object sender, KeyEventArgs e)
        {
            // The Enter path skips the 0-to-1 adjustment, so a value of 0 reaches SetAmount here;
            // the Validating handler applies the adjustment when it runs.
            if (e.KeyCode == Keys.Enter) //如果按下回车键
            {
                SetAmount(); //调用方法设置数量
                ReChsCompute(); //调用方法重新计算价格
            }
        }

        #endregion
        #region 工具栏事件

        /// <summary>
        /// 处理药品销售和中药销售页面改变的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabSellMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedTab is null when the tab control has no selected page, and nothing is
                // changed then.
                if (tabSellMdc.SelectedTab == null) 
                {
                    return;
                }
                // The price and fraction boxes are disabled on every tab switch; the Home key in
                // ProcessCmdKey re-enables a price box only if EditPrice allows it.
                nebCurFraction.Enabled = false;
                nebPrice.Enabled = false;
                nebChsOutPrice.Enabled = false;
                // When IsPayDiscount is true both discount menu items are hidden; when it is false
                // both are shown, and Enabled below still depends on the tab's permission.
                mnu_PMDiscount.Visible = mnu_Discount.Visible = !SysDispositionFCD.IsPayDiscount;  //是否设置付款页面允许打折的功能
                // The tab is recognised by its Name string; any page not named "tabMdcPage" takes
                // the Chinese-medicine branch.
                if (tabSellMdc.SelectedTab.Name == "tabMdcPage")  //如果选择的是药品销售界面
                {
                    // A new sale number is requested on every switch to this tab, so switching
                    // back and forth asks for a fresh number each time.
                    this.lblConsumptionID.Text = sellMedicineFCD.GetNewMdcConsumptionID(); //得到新的药品销售单号
                    this.mnu_Find.Enabled = this.mdcSellPermission.Find;
                    this.mnu_ScrapsMdc.Enabled = this.mdcSellPermission.ScarpsMdc;
                    this.mnu_Discount.Enabled = this.mdcSellPermission.Discount;
                    // Focus returns to ctrlFouc, the entry control that last found a medicine
                    // item.
                    this.ctrlFouc.Focus();
                }
                else
                {
                    // The Chinese tab likewise gets a fresh number on each switch, and its menus
                    // follow mdcChsSellPermission.
                    this.lblChsConsumptionID.Text = sellMedicineFCD.GetNewMdcChsConsumptionID(); //得到新的中药销售单号
                    this.mnu_Find.Enabled = mdcChsSellPermission.Find;
                    this.mnu_ScrapsMdc.Enabled = mdcChsSellPermission.ScarpsMdc;
                    this.mnu_Discount.Enabled = this.mdcChsSellPermission.Discount;
                    this.txtChsCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 中药编码的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsID_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter looks up the typed code. Both txtChsID and txtChsCode are emptied whatever
                // the result, and a failed lookup gives no sound and no message.
                if (e.KeyCode == Keys.Enter) //如果按下的是回车键
                {
                    if (this.FindChsMdcID(txtChsID.Text))  //如果调用方法找到了这个药品
                    {
                        ReChsCompute(); //调用方法重新计算

                        EnterSound(); //调用方法发声

                        this.txtSellCount.Focus(); //使销售数量获取焦点
                    }
                    this.txtChsID.Text = ""; //药品编码为空
                    this.txtChsCode.Text = ""; //药品自编码为空
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tmrSell_Tick(object sender, EventArgs e)
        {
            // ToShortTimeString uses the current culture's short time pattern, so the label
            // changes at most once a minute however often the timer fires.
            tsslTime.Text = DateTime.Now.ToShortTimeString();
        }

        /// <summary>
        /// 开关销售提示声音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsslSoundState_Click(object sender, EventArgs e)
        {
            // The flag is flipped first and SoundState then redraws the label, so the icon and
            // text always show the new value.
            POSConfig.PaySound = !POSConfig.PaySound;
            SoundState();
        }

        /// <summary>
        /// 显示销售提示声音的开关状态
        /// </summary>
        private void SoundState() 
        {
            try
            {
                // On shows "开" with the Sound image and off shows "关" with UnSound. The method
                // also runs after the POS settings dialog closes.
                if (POSConfig.PaySound)
                {
                    tsslSoundState.Image = Resources.Sound;
                    tsslSoundState.Text = "开";
                }
                else
                {
                    tsslSoundState.Image = Resources.UnSound;
                    tsslSoundState.Text = "关";
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// 处理菜单栏确认事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuPay_Click(object sender, EventArgs e)
        {
            try
            {
                error.Clear(); //错误提示框清空
                // The patient name is required only when HasPatientsName is true. IsNullOrEmpty
                // lets a name made only of spaces pass.
                if ((POSConfig.HasPatientsName == true) && (string.IsNullOrEmpty(this.txtPatientName.Text))) //如果要求填写患者姓名且姓名为空
                {
                    // The error icon is set on the name box and focus moves there; SharedPay is
                    // not reached until the name is filled.
                    error.SetError(this.txtPatientName, "患者姓名不能为空！"); //患者姓名框弹出错误信息
                    this.txtPatientName.Focus(); //使患者姓名文本框获取焦点
                    return;
                }
                this.SharedPay();  //调用方法进行共享付款
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 处理右键菜单栏的会员付款点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberPay_Click(object sender, EventArgs e)
        {
            try
            {
                // The payment way is set by Text to MEMBERCARD. When that text matches an item,
                // the selection changes and cboPayWay_SelectedIndexChanged can store its Code and
                // run ReCompute.
                cboPayWay.Text = MEMBERCARD; //付款方式设置为诊疗卡
                // txtIdentityCard is enabled only while rdbIdentityCard is checked, as set in
                // rdbIdentityCard_CheckedChanged; a disabled box cannot take focus.
                this.txtIdentityCard.Focus(); //使身份证文本框获取焦点
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 处理右键菜单栏的退药的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuReturnMdc_Click(object sender, EventArgs e)
        {
            // Without ReturnMdc permission the click does nothing and shows no status message,
            // unlike the member-card items below.
            if (mdcSellPermission.ReturnMdc == true)  //如果登录用户有药品退药的权限
            {
                ReturnedMedicineFrm frm = new ReturnedMedicineFrm();  //创建退药窗体对象
                frm.ShowDialog(); //显示退药窗体
                // RunPaySum runs after the return dialog closes, whatever result the dialog
                // returned.
                this.RunPaySum(); //调用方法统计今天付款信息
            }
        }

        /// <summary>
        /// 处理右键菜单栏的取消的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSellCancel_Click(object sender, EventArgs e)
        {
            ClearFees();//取消
        }

        /// <summary>
        /// 处理右键菜单栏的诊疗卡登记的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberLogin_Click(object sender, EventArgs e)
        {
            // A denied permission is reported in the status strip (tsslMsg) rather than in a
            // dialog, and the text stays until something else replaces it.
            if (memberPermission.Login) //如果该操作人员具有诊疗卡登记的权限
            {
                MemberCardLogin memberCardLogin = new MemberCardLogin();  //创建诊疗卡登记窗体对象
                memberCardLogin.ShowDialog(); //显示诊疗卡登记窗体
            }
            else
            {
                tsslMsg.Visible = true;//诊疗卡消息可视
                tsslMsg.Text = "未设定诊疗卡申请的权限"; //弹出信息
            }
        }

        /// <summary>
        /// 处理右键菜单栏的诊疗卡充值的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberFill_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.memberPermission.Fill) //如果该操作人员具有诊疗卡充值的权限
                {
                    // The fill, lost, effective, logout and return-money handlers share one
                    // pattern. With an empty txtIdentity the dialog opens with no identity;
                    // otherwise it gets txtIdentity.Text, and the member is re-read after it
                    // closes.
                    if (this.txtIdentity.Text == "") //如果身份证文本框为空
                    {
                        MemberCardFill memberCardFill = new MemberCardFill(); //创建诊疗卡充值窗体对象
                        memberCardFill.ShowDialog(); //显示诊疗卡充值窗体
                    }
                    else
                    {
                        MemberCardFill memberCardFill = new MemberCardFill(this.txtIdentity.Text);  //创建诊疗卡充值窗体对象
                        memberCardFill.ShowDialog(); //显示诊疗卡充值窗体

                        // The member is re-read after the dialog closes regardless of its result.
                        // If no row comes back, the member area keeps what it showed before.
                        DataTable dt = sellMedicineFCD.GetMemberCardByIdentity(this.txtIdentity.Text); //获取特定身份证号的会员信息
                        if (dt.Rows.Count > 0)  //如果返回数据存在
                        {
                            this.ShowMember(dt); //调用共享方法显示特定会员信息
                        }
                    }
                }
                else
                {
                    tsslMsg.Visible = true; //诊疗卡消息可视
                    tsslMsg.Text = "未设定诊疗卡充值的权限"; //弹出消息

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// 处理右键菜单栏的诊疗卡挂失的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberLost_Click(object sender, EventArgs e)
        {
            try
            {
                if (memberPermission.Lost) //如果设置的诊疗卡挂失的权限为允许
                {
                    // This follows the same pattern as the fill handler, with the dialog opened in
                    // FormType.Lost mode.
                    if (this.txtIdentity.Text == "") //如果身份证号不存在
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Lost); //创建诊疗卡挂失窗体实例
                        memberCardLog.ShowDialog(); //显示窗体
                    }
                    else
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Lost, this.txtIdentity.Text); //创建诊疗卡挂失窗体实例
                        memberCardLog.ShowDialog(); //显示窗体
                        // The re-read makes the member area show the card's state as it is after
                        // the dialog.
                        DataTable dt = sellMedicineFCD.GetMemberCardByIdentity(this.txtIdentity.Text); //获取特定身份证号的会员信息
                        if (dt.Rows.Count > 0) //如果返回数据存在
                        {
                            this.ShowMember(dt); //调用方法显示会员信息
                        }
                    }
                }
                else
                {
                    tsslMsg.Visible = true; //诊疗卡消息可视
                    tsslMsg.Text = "未设定诊疗卡挂失的权限"; //弹出信息
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// 处理右键菜单栏的诊疗卡启用的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberEffective_Click(object sender, EventArgs e)
        {
            try
            {
                if (memberPermission.Effective) //如果设置的诊疗卡启用的权限为允许
                {
                    // This is the same pattern with FormType.Effective, gated by
                    // memberPermission.Effective.
                    if (this.txtIdentity.Text == "") //如果身份证号不存在
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Effective); //创建诊疗卡启用窗体实例
                        memberCardLog.ShowDialog();  //显示窗体
                    }
                    else
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Effective, this.txtIdentity.Text); //创建诊疗卡启用窗体实例
                        memberCardLog.ShowDialog(); //显示窗体
                        DataTable dt = sellMedicineFCD.GetMemberCardByIdentity(this.txtIdentity.Text); //获取特定身份证号的会员信息
                        if (dt.Rows.Count > 0) //如果返回数据存在
                        {
                            this.ShowMember(dt); //调用方法显示会员信息
                        }
                    }
                }
                else
                {
                    tsslMsg.Visible = true; //诊疗卡消息可视
                    tsslMsg.Text = "未设定诊疗卡启用的权限"; //弹出信息
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 处理右键菜单栏的诊疗卡注销的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberLogout_Click(object sender, EventArgs e)
        {
            try
            {
                if (memberPermission.Logout == true)//如果设置的诊疗卡注销的权限为允许
                {
                    // This is the same pattern with FormType.Logout, gated by
                    // memberPermission.Logout.
                    if (this.txtIdentity.Text == "") //如果身份证号不存在
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Logout); //创建诊疗卡注销窗体实例
                        memberCardLog.ShowDialog();  //显示窗体
                    }
                    else
                    {
                        MemberCardLog memberCardLog = new MemberCardLog(MemberCardLog.FormType.Logout, this.txtIdentity.Text); //创建诊疗卡注销窗体实例
                        memberCardLog.ShowDialog(); //显示窗体
                        DataTable dt = sellMedicineFCD.GetMemberCardByIdentity(this.txtIdentity.Text); //获取特定身份证号的会员信息
                        if (dt.Rows.Count > 0) //如果返回数据存在
                        {
                            this.ShowMember(dt);  //调用方法显示会员信息
                        }
                    }
                }
                else
                {
                    tsslMsg.Visible = true; //诊疗卡消息可视
                    tsslMsg.Text = "未设定诊疗卡注销的权限"; //弹出信息
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 处理右键菜单栏的诊疗卡积分返利的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMemberReturnMoney_Click(object sender, EventArgs e)
        {
            try
            {
                if (memberPermission.ReturnMoney)  //如果设置的诊疗卡积分返利的权限为允许
                {
                    // This is the same pattern with ReturnMoneyFrm, which takes the identity
                    // number only when txtIdentity is not empty.
                    if (txtIdentity.Text == "")  //如果身份证号不存在
                    {
                        Member.ReturnMoneyFrm frm = new Member.ReturnMoneyFrm();  //创建积分返利窗体对象
                        frm.ShowDialog(); //显示积分返利窗体
                    }
                    else
                    {
                        Member.ReturnMoneyFrm frm = new Member.ReturnMoneyFrm(txtIdentity.Text);  //创建积分返利窗体对象
                        frm.ShowDialog(); //显示积分返利窗体
                        DataTable dt = sellMedicineFCD.GetMemberCardByIdentity(txtIdentity.Text); //获取特定身份证号的会员信息
                        if (dt.Rows.Count > 0)  //如果返回数据存在
                        {
                            ShowMember(dt);  //调用方法显示会员信息
                        }
                    }
                }
                else
                {
                    tsslMsg.Visible = true;  //诊疗卡消息可视
                    tsslMsg.Text = "未设定诊疗卡积分返利的权限"; //弹出信息
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 业务操作员交班
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tmnuUserLogout_Click(object sender, EventArgs e)
        {
            try
            {
                 // Closing this OKCancel box with its close button also returns Cancel, so only an
                 // explicit OK starts the handover.
                 if (MessageBox.Show("确定现在交接班吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                    DialogResult.Cancel)
                {
                    return;
                }
                ChangeWorkFrm changeWorkFrm = new ChangeWorkFrm(this.mdcChsUserPay); //实例化交班界面类
                // Any result other than OK from the handover dialog leaves the current session as
                // it is.
                if (changeWorkFrm.ShowDialog() == DialogResult.OK)    //显示交班界面
                {
                    // After a successful handover a login dialog titled 接班登陆 opens. OK
                    // reinitialises the form, raises Logout and refreshes the payment summary; any
                    // other result ends the program.
                    LogoutFrm logoutFrm = new LogoutFrm();  //实例化退出登陆界面
                    logoutFrm.Text = "接班登陆";    //设置退出登陆界面的标题
                    if (logoutFrm.ShowDialog() == DialogResult.OK)     //显示退出登陆界面
                    {
                        // SellMedicineInit runs before the Logout event is raised, so subscribers
                        // run against the reinitialised form.
                        this.SellMedicineInit(); //重新调用药品销售窗体初始化方法
                        // The event is null when no handler is attached, and invoking it then
                        // would throw.
                        if (Logout != null)     //如果登陆事件不为空
                        {
                            Logout();    //执行登陆事件
                        }                             
                        this.RunPaySum();
                    }
                    else
                    {
                        // The tray icon is hidden before Application.Exit so that it does not
                        // linger in the notification area after the process ends.
                        SplashFrm.notifyIcon.Visible = false;  //托盘不可视
                        Application.Exit();   //退出程序
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// 离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtChsCode_Leave(object sender, EventArgs e)
        {
            // Leaving the combo only resets its height and text; the Items list built by the last
            // search stays.
            txtChsCode.Height = 20;
            txtChsCode.Text = "";
        }

        /// <summary>
        /// 处理药品自编码下拉框的离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboChsCode_Leave(object sender, EventArgs e)
        {
            // This is the same reset as txtChsCode_Leave, and the Items list is likewise left as
            // it is.
            this.cboChsCode.Height = 20;
            this.cboChsCode.Text = "";
        }

        /// <summary>
        /// 处理右键菜单栏帮助的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuHelp_Click(object sender, EventArgs e)
        {
            // The topic path is relative to the help file named by helpBRIMETEC.
            Help.ShowHelp(this, helpBRIMETEC.HelpNamespace, @"Work/Sell.htm");
        }
        #endregion
        #region WndProc
        /// <summary>
        /// 确认响应快捷键按下事件消息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // keyData includes modifier flags, so each case matches only the bare key;
                // Ctrl+Escape or Shift+Tab fall through to default handling.
                switch (keyData)
                {
                    case Keys.Snapshot://键盘【PrintScreen】
                        // PrintScreen runs the print menu handler with null arguments and returns
                        // true, so the key is consumed.
                        mnuPrintToolStripMenuItem_Click(null, null);
                        return true;
                    case Keys.Escape:
                        // Escape closes the form from any control, and the key is consumed.
                        this.Close();
                        return true;//关闭窗体
                    case Keys.Tab:
                        // Tab switches pages only when there is more than one page; with a single
                        // page, Tab keeps its normal focus navigation.
                        if (this.tabSellMdc.TabCount > 1)//如果切换页面存在
                        {
                            // Any page other than tabMdcPage switches to tabMdcPage. The change
                            // raises tabSellMdc_SelectedIndexChanged, which fetches a new sale
                            // number.
                            if (this.tabSellMdc.SelectedTab == this.tabMdcPage)//如果选择的是药品销售界面
                            {
                                this.tabSellMdc.SelectedTab = this.tabMdcChsPage;//切换到中药药品销售界面
                            }
                            else
                            {
                                this.tabSellMdc.SelectedTab = this.tabMdcPage;//切换到药品销售界面
                            }
                            return true;
                        }
                        return base.ProcessCmdKey(ref msg, keyData);
                    case Keys.PageUp:
                        // Returning true keeps PageUp and PageDown from also scrolling the focused
                        // control.
                        this.PageUP();//向上翻页
                        return true;
                    case Keys.PageDown:
                        PageDown();
                        return true;
                    case Keys.End://热键“结束”
                        if (this.splitContainer1.Name == "cboPayWay")//如果分隔栏的名称为付款方式
                        {
                            this.mnuPay_Click(null, null);
                        }
                        else
                        {
                            // The payment way box gets focus and its list opens, so a payment way
                            // can be picked with the arrows and Enter.
                            this.cboPayWay.Focus();//付款方式获取焦点
                            this.cboPayWay.DroppedDown = true;//下拉框是否显示下拉列表部分
                        }
                        return true;
                    // Home enables the current tab's price box only according to that tab's
                    // EditPrice permission. Because every tab switch disables it again, the
                    // permission is re-checked on each Home.
                    case Keys.Home:
                        if (tabSellMdc.SelectedTab.Name == "tabMdcPage")
                        {
                            // When EditPrice is false the box stays disabled, so the Focus call
                            // that follows has no effect.
                            nebPrice.Enabled = mdcSellPermission.EditPrice;
                            nebPrice.Focus();
                        }
                        else
                        {
                            nebChsOutPrice.Enabled = mdcChsSellPermission.EditPrice;
                            nebChsOutPrice.Focus();
                        }
                        return true;
                    default:
                        // Keys not listed above go to the base processing so that normal shortcuts
                        // and dialog keys still work.
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch 
            {
                // If a case above throws, for example when SelectedTab is null on Home, the key
                // falls back to default processing instead of being consumed.
                return base.ProcessCmdKey(ref msg, keyData);
            }
            
        }

        /// <summary>
        /// 响应快捷键打开钱箱
        /// </summary>
        private void mnuOpenCashBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The cash drawer type and port both come from POSConfig; any failure is shown in
                // a message box.
                posPrinter.OpenCashBox(POSConfig.CashBoxType, POSConfig.CashBoxPort);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 打开POS设置窗体
        /// </summary>
        public void posDispositionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings dialog receives the current tab's Name. A null SelectedTab throws
                // here and is reported by the catch below.
                PosDisposition posDis = new PosDisposition(tabSellMdc.SelectedTab.Name);
                posDis.ShowDialog();
                // SoundState re-reads POSConfig.PaySound after the dialog closes, so the status
                // label follows any change made in the settings.
                this.SoundState();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
