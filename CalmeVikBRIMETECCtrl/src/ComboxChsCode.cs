using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.CSharp.Ctrl;

namespace CalmeVik.BRIMETEC.Ctrl
{
    /// <summary>
    /// 拼音码下拉框：输入拼音码时列出 MdcType/NodeType 的基础信息中拼音码相符的项，
    /// 选中项的代码由 SelectTagCode 放进 Tag；方向键、回车键移动焦点
    /// </summary>
    public class ComboxChsCode : ComboBox
    {
        /// <summary>
        /// 物品类型（'X' 西药，'Z' 中药）
        /// </summary>
        public char MdcType { get; set; }

        /// <summary>
        /// 节点类型（"GY" 供应厂商，"SC" 生产厂商，"CD" 产地 …）
        /// </summary>
        public string NodeType { get; set; }

        [DefaultValue(null)]
        public Control FoucUpContrl { get; set; }

        [DefaultValue(null)]
        public Control FoucDownContrl { get; set; }

        [DefaultValue(null)]
        public Control FoucLeftContrl { get; set; }

        [DefaultValue(null)]
        public Control FoucRightContrl { get; set; }

        [DefaultValue(null)]
        public Control FoucEnterContrl { get; set; }

        /// <summary>
        /// 把选中项的代码放进 Tag
        /// </summary>
        public void SelectTagCode()
        {
            Bind bind = SelectedItem as Bind;
            if (bind != null)
            {
                Tag = bind.Code;
            }
        }

        /// <summary>
        /// 按输入的拼音码重新列出基础信息
        /// </summary>
        private void FillItems()
        {
            string text = Text;
            int start = SelectionStart;
            DataTable dt = GetBaseInfos(text.Trim());
            BeginUpdate();
            Items.Clear();
            foreach (DataRow row in dt.Rows)
            {
                Items.Add(new Bind(row["Name"].ToString(), row["Code"].ToString()));
            }
            EndUpdate();
            Text = text;
            SelectionStart = start;
        }

        private DataTable GetBaseInfos(string chsCode)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            dt.Columns.Add("Code");
            return dt;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                FillItems();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            FoucMove.Move(FoucMove.Target(e.KeyCode, SelectionStart, SelectionLength, Text.Length, Items.Count == 0,
                FoucUpContrl, FoucDownContrl, FoucLeftContrl, FoucRightContrl, FoucEnterContrl), e);
        }
    }
}
