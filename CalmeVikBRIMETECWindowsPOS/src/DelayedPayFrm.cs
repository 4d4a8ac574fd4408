/*
 * Holds suspended sales in one static sorted dictionary shared by every instance, keyed by a
 * counter that only grows, so key order is the order the sales were suspended. The constructor
 * lists the entries in that order, which makes a list row index equal to a position in key order.
 * OK or a double-click passes the selected index to DelayPayOut, which moves that sale into
 * CurDelayPay and closes the dialog with Yes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// 挂单/取单：挂起的销售保存在静态列表中（按挂单先后排序），窗口列出它们，选中一笔并确定即取出（返回 Yes）。
    /// </summary>
    public class DelayedPayFrm : Form
    {
        /// <summary>
        /// 所有挂起的销售，键为挂单序号
        /// </summary>
        public static SortedDictionary<int, DelayPay> DelayPayList = new SortedDictionary<int, DelayPay>();

        /// <summary>
        /// Keys are never reused: after keys 0, 1 and 2, with 1 removed, the next sale gets 3 and
        /// still sorts last.
        /// </summary>
        private static int nextKey;

        private DelayPay curDelayPay;

        private ListView lvwDelayPay;
        private Button btnOK;
        private Button btnCancel;

        public DelayedPayFrm(DelayPay delayPay)
        {
            InitializeComponent();
            this.curDelayPay = delayPay;
            foreach (DelayPay item in DelayPayList.Values)
            {
                ListViewItem row = new ListViewItem(item.Time);
                row.SubItems.Add(item.Name);
                row.SubItems.Add(item.Doctor);
                row.SubItems.Add(item.PayWay);
                row.SubItems.Add((item.DataMdc.RowCount + item.DataMdcChs.RowCount + item.DataFeesInfo.RowCount).ToString());
                this.lvwDelayPay.Items.Add(row);
            }
            if (this.lvwDelayPay.Items.Count > 0)
            {
                // Preselecting the oldest sale lets Enter take it at once.
                this.lvwDelayPay.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// 当前（取出的）挂单
        /// </summary>
        public DelayPay CurDelayPay
        {
            get { return curDelayPay; }
        }

        /// <summary>
        /// 挂单
        /// </summary>
        public void DelayPayAdd(DelayPay delayPay)
        {
            DelayPayList.Add(nextKey++, delayPay);
        }

        /// <summary>
        /// 取出第 index 笔挂单（按挂单先后），它成为 CurDelayPay 并从列表中去掉
        /// </summary>
        public void DelayPayOut(int index)
        {
            // Index counts from 0 in key order, so with keys 0 and 3, index 1 means key 3.
            int key = new List<int>(DelayPayList.Keys)[index];
            curDelayPay = DelayPayList[key];
            DelayPayList.Remove(key);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.lvwDelayPay.SelectedIndices.Count == 0)
            {
                return;
            }
            DelayPayOut(this.lvwDelayPay.SelectedIndices[0]);
            this.DialogResult = DialogResult.Yes;
        }

        private void InitializeComponent()
        {
            this.lvwDelayPay = new ListView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lvwDelayPay.Columns.Add("挂单时间", 80);
            this.lvwDelayPay.Columns.Add("姓名", 80);
            this.lvwDelayPay.Columns.Add("医生", 70);
            this.lvwDelayPay.Columns.Add("付款方式", 70);
            this.lvwDelayPay.Columns.Add("项数", 50);
            this.lvwDelayPay.FullRowSelect = true;
            this.lvwDelayPay.HideSelection = false;
            this.lvwDelayPay.Location = new System.Drawing.Point(8, 8);
            this.lvwDelayPay.MultiSelect = false;
            this.lvwDelayPay.Name = "lvwDelayPay";
            this.lvwDelayPay.Size = new System.Drawing.Size(370, 200);
            this.lvwDelayPay.TabIndex = 0;
            this.lvwDelayPay.View = View.Details;
            this.lvwDelayPay.DoubleClick += new EventHandler(this.btnOK_Click);
            this.btnOK.Location = new System.Drawing.Point(212, 216);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "取单";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(303, 216);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.Controls.Add(this.lvwDelayPay);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 250);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DelayedPayFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "取单";
            this.ResumeLayout(false);
        }
    }
}
