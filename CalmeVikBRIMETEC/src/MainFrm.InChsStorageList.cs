/*
 * Builds a modeless window with two grids. The upper grid lists the lines of one Chinese-medicine
 * stock-in slip, and the lower grid lists stocked medicines whose pinyin code matches a text box.
 * Each text box re-queries only its own grid, and Load fills both. Opening a waiting line, editing
 * it, or picking a stock row all go through the modal InChsStorage dialog, and both grids reload
 * afterwards so they show what the dialog saved.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC
{
    /// <summary>
    /// 主窗体的中药入库单：入库单中等待入库的中药（双击审核入库，编辑后仍等待入库），
    /// 以及按拼音码查找的在库中药（双击再入库一批）
    /// </summary>
    public partial class MainFrm
    {
        private Form InChsStorageList()
        {
            Form frm = new Form();
            frm.Name = "frmInChsStorageList";
            frm.Text = "中药入库单";
            frm.Size = new Size(800, 600);
            TextBox txtInStorageID = new TextBox();
            txtInStorageID.Name = "txtInStorageID";
            // The slip number is set before the TextChanged handler below is attached, so no query
            // runs here and the first fill waits for Load.
            txtInStorageID.Text = NewInChsStorageView().InStorageID;
            Button btnEdit = new Button();
            btnEdit.Name = "btnEdit";
            btnEdit.Text = "编辑(&E)";
            TextBox txtChsCode = new TextBox();
            txtChsCode.Name = "txtChsCode";
            DataGridView dgvInChsStorage = ListGrid("dgvInChsStorage");
            DataGridView dgvMdcChsRoom = ListGrid("dgvMdcChsRoom");
            MethodInvoker showPending = delegate
            {
                // Every listed name must exist in the returned table. Columns left hidden still
                // reach the model when a row is opened, because ToModelValue reads all grid
                // columns.
                ShowColumns(dgvInChsStorage, new InChsStorageBLL().GetInChsStorageByID(txtInStorageID.Text), "ChsMdcID:中药ID",
                    "Name:名称", "Standards:规格", "Unit:单位", "Price:进价", "Count:数量", "SupplyFactory:供应厂商", "Worker:入库人员");
            };
            MethodInvoker showStock = delegate
            {
                ShowColumns(dgvMdcChsRoom, new MdcChsRoomBLL().GetInStorageByChsCode(txtChsCode.Text), "ID:中药ID", "Name:名称",
                    "ChsCode:拼音码", "Type:分类", "Standards:规格", "Unit:单位", "ProductionArea:产地", "Count:库存");
            };
            MethodInvoker reload = delegate { showPending(); showStock(); };
            txtInStorageID.TextChanged += delegate { showPending(); };
            txtChsCode.TextChanged += delegate { showStock(); };
            // 选中的待入库中药：isCreate 为审核入库，否则编辑后仍等待入库
            Action<bool> openPending = delegate(bool isCreate)
            {
                // Fills a fresh InChsStorageView from the selected row by column name; reload runs
                // only after the modal dialog closes.
                InChsStorage((InChsStorageView)Common.Tool.ToModelValue(dgvInChsStorage, new InChsStorageView()), isCreate);
                reload();
            };
            dgvInChsStorage.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                // RowIndex is -1 when the header is double-clicked.
                if (e.RowIndex >= 0) openPending(true);
            };
            btnEdit.Click += delegate
            {
                // CurrentRow is null when the grid is empty.
                if (dgvInChsStorage.CurrentRow != null) openPending(false);
            };
            dgvMdcChsRoom.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex < 0) return;
                // The grid is bound to a DataTable, so each bound item is a DataRowView. Reading
                // it by name also reaches the hidden code columns, which the stock query must
                // therefore return.
                DataRow row = ((DataRowView)dgvMdcChsRoom.Rows[e.RowIndex].DataBoundItem).Row;
                // The new batch goes under today's slip number. Price, count and supplier are not
                // copied from the stock row and are left for the dialog to fill.
                InChsStorageView view = NewInChsStorageView();
                view.ChsMdcID = row["ID"].ToString();
                view.Name = row["Name"].ToString();
                view.ChsCode = row["ChsCode"].ToString();
                view.Unit = row["Unit"].ToString();
                view.UnitCode = row["UnitCode"].ToString();
                view.Type = row["Type"].ToString();
                view.TypeCode = row["TypeCode"].ToString();
                view.Standards = row["Standards"].ToString();
                view.ProductionArea = row["ProductionArea"].ToString();
                view.ProductionAreaCode = row["ProductionAreaCode"].ToString();
                InChsStorage(view, true);
                reload();
            };
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            // The Fill grid is added before its Top bar because WinForms docks the last-added
            // control first. This way the bar takes its strip and the grid fills what is left, in
            // both panels.
            split.Panel1.Controls.Add(dgvInChsStorage);
            split.Panel1.Controls.Add(ListBar("入库单号：", txtInStorageID, btnEdit));
            split.Panel2.Controls.Add(dgvMdcChsRoom);
            split.Panel2.Controls.Add(ListBar("在库中药 拼音码：", txtChsCode));
            frm.Controls.Add(split);
            frm.Load += delegate { reload(); };
            return frm;
        }

        private static DataGridView ListGrid(string name)
        {
            DataGridView grid = new DataGridView();
            grid.Name = name;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            return grid;
        }

        private static FlowLayoutPanel ListBar(string text, params Control[] controls)
        {
            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Top;
            bar.Height = 32;
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Margin = new Padding(3, 8, 3, 3);
            bar.Controls.Add(label);
            bar.Controls.AddRange(controls);
            return bar;
        }

        /// <summary>
        /// 表格显示表中的数据，只显示列出的列（"列名:标题"）
        /// </summary>
        private static void ShowColumns(DataGridView grid, DataTable table, params string[] columns)
        {
            // Binding generates one column per table column, so all are hidden first and only the
            // listed ones are shown again.
            grid.DataSource = table;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.Visible = false;
            }
            foreach (string column in columns)
            {
                // An entry like 'Price:进价' gives column Price the header 进价. Shown columns keep
                // the table's order, not the order of this list.
                string[] nameText = column.Split(':');
                grid.Columns[nameText[0]].HeaderText = nameText[1];
                grid.Columns[nameText[0]].Visible = true;
            }
        }
    }
}
