/*
 * Drives the custom WinForms controls and grid extensions on a shown Form and checks what a user
 * would see: focus moved by Enter and arrow keys, numbers rounded and filtered as typed, the date
 * mask, a combo box filtered from BaseInfo rows, and a grid exported to an .xls file read back
 * with NPOI. Key strokes are simulated through Key, and forms are shown first so that focusing and
 * cell editing can take place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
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
            // Looks the handler up on Control by its exact parameter type; since OnKeyDown and the
            // others are virtual, Invoke still runs the control's own override.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(T) }, null)
                .Invoke(c, new object[] { e });
            // Returns the same event args so callers can read Handled after the handler has run.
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
        public void NumericBoxesTakeOnlyNumbersRoundedToDecimalLength()
        {
            EditNumBox box = new EditNumBox();
            box.DecimalLength = 2;
            // With DecimalLength 2, "3.456" rounds to "3.46"; text that is not a number leaves the
            // previous value in place.
            box.Text = "3.456";
            Assert.Equal("3.46", box.Text);
            Assert.Equal(3.46m, box.Value);
            box.Text = "abc";
            Assert.Equal("3.46", box.Text);

            box.Text = "";
            // Handled true means the key is refused: a letter is refused, a digit is not.
            Assert.True(Key(box, "OnKeyPress", new KeyPressEventArgs('a')).Handled);
            Assert.False(Key(box, "OnKeyPress", new KeyPressEventArgs('7')).Handled);
            box.Text = "7";
            // A whole number is padded to DecimalLength, so "7" shows as "7.00".
            Assert.Equal("7.00", box.Text);
            // Selecting ".00" (start 1, length 3) lets '.' replace the existing point; with the
            // caret at the end and a point already there, a second one is refused.
            box.Select(1, 3);
            Assert.False(Key(box, "OnKeyPress", new KeyPressEventArgs('.')).Handled);
            box.Select(4, 0);
            Assert.True(Key(box, "OnKeyPress", new KeyPressEventArgs('.')).Handled);

            // A count box (DecimalLength 0) takes no decimal point, so int.Parse(Text) holds.
            EditNumBox count = new EditNumBox();
            count.Text = "2.6";
            // With DecimalLength 0 the value rounds to a whole number, 2.6 giving "3".
            Assert.Equal("3", count.Text);
            Assert.True(Key(count, "OnKeyPress", new KeyPressEventArgs('.')).Handled);

            // The grid column shows its numbers the same way and its cell editor refuses letters.
            using (Form form = new Form())
            {
                DataGridView grid = new DataGridView();
                grid.AllowUserToAddRows = false;
                NumEditDataGridViewColumn price = new NumEditDataGridViewColumn();
                price.DecimalLength = 4;
                grid.Columns.Add(price);
                grid.Rows.Add("12.5");
                // This row holds the integer 0 rather than text, the case checked at the end.
                grid.Rows.Add(new object[] { 0 });
                form.Controls.Add(grid);
                form.Show();
                Assert.Equal("12.5000", grid.Rows[0].Cells[0].FormattedValue);
                grid.CurrentCell = grid.Rows[0].Cells[0];
                // BeginEdit creates the grid's EditingControl, which is the control that receives
                // the key presses.
                grid.BeginEdit(true);
                Assert.True(Key(grid.EditingControl, "OnKeyPress", new KeyPressEventArgs('x')).Handled);
                Assert.False(Key(grid.EditingControl, "OnKeyPress", new KeyPressEventArgs('8')).Handled);

                // A cell the form filled with the number 0 takes a decimal edit.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "0.6";
                // EndEdit returns true when the edited text is accepted as the cell value.
                Assert.True(grid.EndEdit());
                Assert.Equal("0.6000", grid.Rows[1].Cells[0].FormattedValue);
            }
        }

        [Fact]
        public void DateEditValueIsTheDateTextOrTheBlankMask()
        {
            // The forms test Value against "    -  -" (the designers' blank) and parse anything else.
            DateEdit date = new DateEdit();
            date.Value = "    -  -";
            Assert.Equal("    -  -", date.Value);
            date.Value = "2012-09-03";
            Assert.Equal("2012-09-03", date.Value);
            // An empty string turns back into the blank mask rather than staying empty.
            date.Value = "";
            Assert.Equal("    -  -", date.Value);
        }

        [Fact]
        public void ComboxChsCodeOffersTheBaseInfoRowsWhoseCodeMatches()
        {
            TestDb.Create();
            BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
            // Only the first three rows are MdsType Z and NodeType GY; the fourth and fifth have
            // codes starting with BJ but the wrong type, and SHYY does not start with BJ.
            string[,] rows = { { "Z", "GY", "000001", "北京药业", "BJYY" }, { "Z", "GY", "000002", "上海药业", "SHYY" },
                { "Z", "GY", "000003", "北京同仁", "BJTR" }, { "X", "GY", "000004", "北京西药", "BJXY" }, { "Z", "CD", "000005", "北京", "BJ" } };
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                baseInfoBLL.Insert(new BaseInfo { MdsType = rows[i, 0], NodeType = rows[i, 1], Code = rows[i, 2], Name = rows[i, 3], ChsCode = rows[i, 4] });
            }

            using (Form form = new Form())
            {
                ComboxChsCode supply = new ComboxChsCode();
                supply.DisplayMember = "Name";
                supply.DropDownStyle = ComboBoxStyle.Simple;
                supply.MdcType = 'Z';
                supply.NodeType = "GY";
                // SelectTagCode runs on each selection change; the final assert expects it to set
                // Tag to the chosen row's Code.
                supply.SelectedIndexChanged += delegate { supply.SelectTagCode(); };
                form.Controls.Add(supply);
                form.Show();

                supply.Text = "BJ";
                // The key-up after typing "BJ" fills Items with Bind objects for the matching
                // rows, while Text keeps the typed "BJ".
                Key(supply, "OnKeyUp", new KeyEventArgs(Keys.J));
                Assert.Equal(new[] { "北京药业", "北京同仁" }, supply.Items.Cast<Bind>().Select(b => b.Name).ToArray());
                Assert.Equal("BJ", supply.Text);

                supply.SelectedIndex = 1;
                Assert.Equal("000003", supply.Tag);
            }
        }

        [Fact]
        public void ToExcelWritesTheVisibleColumnsAndRows()
        {
            // Saved in the temp folder itself: Mono's file dialogs reopen in the last folder and stop
            // on a message when it is gone.
            string file = Path.Combine(Path.GetTempPath(), "供应药品" + Guid.NewGuid().ToString("N"));
            // The name is given without an extension; ToExcel adds ".xls", as the reads below
            // expect.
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
                    // The hidden Code column and, further down, the hidden second row must both be
                    // left out of the export.
                    grid.Columns["Code"].Visible = false;
                    grid.Rows.Add("阿莫西林", "001", 12.5);
                    grid.Rows.Add("甘草", "002", 3.25);
                    grid.Rows.Add("板蓝根", "003", 8.0);
                    form.Controls.Add(grid);
                    form.Show();
                    grid.Rows[1].Visible = false;
                    List<int> progress = new List<int>();
                    // ExcelCompelete reports progress in percent; the last report must be 100.
                    grid.ExcelCompelete += delegate(int percent) { progress.Add(percent); };

                    // The save dialog opens on the offered name; press its Save button.
                    Timer timer = new Timer();
                    // ToExcel shows a modal save dialog; this timer ticks on the UI thread while
                    // the dialog pumps messages, and it stops before clicking so the button is
                    // pressed only once.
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
                    grid.ToExcel(file, form);
                    timer.Dispose();
                    Assert.Equal(100, progress[progress.Count - 1]);
                }

                using (FileStream stream = File.OpenRead(file + ".xls"))
                {
                    ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                    // LastRowNum is zero-based: 2 means a header row and two data rows, so the
                    // hidden row was skipped.
                    Assert.Equal(2, sheet.LastRowNum);
                    Assert.Equal("名称", sheet.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal("单价", sheet.GetRow(0).GetCell(1).StringCellValue);
                    Assert.Equal("阿莫西林", sheet.GetRow(1).GetCell(0).StringCellValue);
                    // The price is written as a numeric cell, 12.5, not as its formatted text
                    // "12.50".
                    Assert.Equal(12.5, sheet.GetRow(1).GetCell(1).NumericCellValue);
                    Assert.Equal("板蓝根", sheet.GetRow(2).GetCell(0).StringCellValue);
                    Assert.Equal(8.0, sheet.GetRow(2).GetCell(1).NumericCellValue);
                }
            }
            finally
            {
                // Runs even when an assert fails; File.Delete does not throw if the export never
                // created the file.
                File.Delete(file + ".xls");
            }
        }
    }
}
