using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.CSharp.Ctrl;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    public class CtrlTests
    {
        // Raises a key event the way a key stroke does (OnKeyDown/OnKeyPress/OnKeyUp are protected).
        static T Key<T>(Control c, string method, T e) where T : EventArgs
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(T) }, null)
                .Invoke(c, new object[] { e });
            return e;
        }

        [Fact]
        public void ArrowAndEnterKeysMoveFocusToTheNamedControls()
        {
            using (Form form = new Form())
            {
                TextBoxComm name = new TextBoxComm();
                EditNumBox price = new EditNumBox();
                TextBoxComm code = new TextBoxComm();
                price.Top = 30; code.Top = 60;
                form.Controls.AddRange(new Control[] { name, price, code });
                name.FoucEnterContrl = price;
                price.FoucLeftContrl = name;
                price.FoucRightContrl = code;
                price.DecimalLength = 2;
                form.Show();

                name.Focus();
                Key(name, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Same(price, form.ActiveControl);

                // Right moves on only from the end of the text; Left only from its start.
                price.Text = "12.5";
                price.SelectionStart = 1;
                Key(price, "OnKeyDown", new KeyEventArgs(Keys.Right));
                Assert.Same(price, form.ActiveControl);
                price.SelectionStart = 0;
                Key(price, "OnKeyDown", new KeyEventArgs(Keys.Left));
                Assert.Same(name, form.ActiveControl);
            }
        }

        [Fact]
        public void EditNumBoxTakesOnlyNumbersRoundedToDecimalLength()
        {
            EditNumBox box = new EditNumBox();
            box.DecimalLength = 2;
            box.Text = "3.456";
            Assert.Equal("3.46", box.Text);
            Assert.Equal(3.46m, box.Value);
            box.Text = "abc";
            Assert.Equal("3.46", box.Text);

            box.Text = "";
            Assert.True(Key(box, "OnKeyPress", new KeyPressEventArgs('a')).Handled);
            Assert.False(Key(box, "OnKeyPress", new KeyPressEventArgs('7')).Handled);
            box.Text = "7";
            Assert.Equal("7.00", box.Text);
            box.Select(1, 3);
            Assert.False(Key(box, "OnKeyPress", new KeyPressEventArgs('.')).Handled);
            box.Select(4, 0);
            Assert.True(Key(box, "OnKeyPress", new KeyPressEventArgs('.')).Handled);

            // A count box (DecimalLength 0) takes no decimal point, so int.Parse(Text) holds.
            EditNumBox count = new EditNumBox();
            count.Text = "2.6";
            Assert.Equal("3", count.Text);
            Assert.True(Key(count, "OnKeyPress", new KeyPressEventArgs('.')).Handled);
        }

        [Fact]
        public void ToExcelWritesTheVisibleColumnsAndRows()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ctrl" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (Form form = new Form())
                {
                    DataGridExtend grid = new DataGridExtend(new Container());
                    grid.AllowUserToAddRows = false;
                    grid.Columns.Add("Name", "名称");
                    grid.Columns.Add("Code", "代码");
                    NumEditDataGridViewColumn price = new NumEditDataGridViewColumn();
                    price.HeaderText = "单价";
                    price.DecimalLength = 2;
                    grid.Columns.Add(price);
                    grid.Columns["Code"].Visible = false;
                    grid.Rows.Add("阿莫西林", "001", 12.5);
                    grid.Rows.Add("甘草", "002", 3.25);
                    grid.Rows.Add("板蓝根", "003", 8.0);
                    form.Controls.Add(grid);
                    form.Show();
                    grid.Rows[1].Visible = false;
                    List<int> progress = new List<int>();
                    grid.ExcelCompelete += delegate(int percent) { progress.Add(percent); };

                    // The save dialog opens on the offered name; press its Save button.
                    Timer timer = new Timer();
                    timer.Interval = 200;
                    timer.Tick += delegate
                    {
                        foreach (Form f in Application.OpenForms)
                        {
                            if (f != form && f.AcceptButton != null)
                            {
                                timer.Stop();
                                f.AcceptButton.PerformClick();
                                break;
                            }
                        }
                    };
                    timer.Start();
                    grid.ToExcel(Path.Combine(dir, "供应药品"), form);
                    timer.Dispose();
                    Assert.Equal(100, progress[progress.Count - 1]);
                }

                using (FileStream stream = File.OpenRead(Path.Combine(dir, "供应药品.xls")))
                {
                    ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal(2, sheet.LastRowNum);
                    Assert.Equal("名称", sheet.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal("单价", sheet.GetRow(0).GetCell(1).StringCellValue);
                    Assert.Equal("阿莫西林", sheet.GetRow(1).GetCell(0).StringCellValue);
                    Assert.Equal(12.5, sheet.GetRow(1).GetCell(1).NumericCellValue);
                    Assert.Equal("板蓝根", sheet.GetRow(2).GetCell(0).StringCellValue);
                    Assert.Equal(8.0, sheet.GetRow(2).GetCell(1).NumericCellValue);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
