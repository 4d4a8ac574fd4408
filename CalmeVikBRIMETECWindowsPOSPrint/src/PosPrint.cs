/*
 * Drives a receipt printer and the cash drawer attached to it. OpenCashBox builds a five-byte ESC
 * p command and writes it through a SerialPort when the port name starts with COM. For any other
 * name it writes through the write-only stream that OpenDevice opens on a parallel port or device
 * file. Print hands PrintOverHand to a PrintDocument as its PrintPage handler, so the handover
 * slip goes to the default system printer at the paper width that printerType selects.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using CalmeVik.BRIMETEC.Windows.POS.PrintBase;

namespace CalmeVik.BRIMETEC.Windows.POS.Print
{
    /// <summary>
    /// 小票打印机。钱箱接在打印机上，向打印机端口写入 ESC/POS 的弹钱箱命令即可打开；交接单用系统打印机打印。
    /// printerType 为 0 时按 58mm 纸排版，其它按 76mm 纸排版。
    /// </summary>
    public class PosPrint : PrintTicketBase
    {
        /// <summary>
        /// These are the access right and creation mode for CreateFile: the device is opened for
        /// writing only and is never created.
        /// </summary>
        private const uint GENERIC_WRITE = 0x40000000;
        private const uint OPEN_EXISTING = 3;

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why the open failed, and the
        /// SafeFileHandle is released when the FileStream built on it is disposed.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern SafeFileHandle CreateFile(string fileName, uint access, uint share, IntPtr security,
                                                        uint creation, uint flags, IntPtr template);

        private int printerType;

        public PosPrint(int printerType)
        {
            this.printerType = printerType;
        }

        /// <summary>
        /// 打开钱箱：ESC p m t1 t2，boxType 0 为钱箱接口1（m=0），1 为钱箱接口2（m=1）。
        /// boxPort 为 COMn 时经串口写入，否则为并口名（LPTn）或设备文件路径。
        /// </summary>
        public override void OpenCashBox(int boxType, string boxPort)
        {
            // The m byte is 1 only for boxType 1; any other value, such as 2, selects drawer
            // interface 1 (m=0).
            byte[] command = new byte[] { 0x1B, 0x70, (byte)(boxType == 1 ? 1 : 0), 0x19, 0xFA };
            if (boxPort.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
            {
                // The port is opened at 9600 baud, 8 data bits, no parity and one stop bit, and
                // the using block closes it after the write, so it is held only for this call.
                using (SerialPort port = new SerialPort(boxPort, 9600, Parity.None, 8, StopBits.One))
                {
                    port.Open();
                    port.Write(command, 0, command.Length);
                }
                return;
            }
            using (Stream port = OpenDevice(boxPort))
            {
                port.Write(command, 0, command.Length);
                port.Flush();
            }
        }

        /// <summary>
        /// Windows 上端口名（如 LPT1）要经设备路径 \\.\LPT1 打开；路径和其它系统上的设备文件直接打开（不新建文件）。
        /// </summary>
        private static Stream OpenDevice(string name)
        {
            // The \\.\ prefix is added only on Windows NT and only for a bare name with no
            // backslash, slash or colon: LPT1 becomes \\.\LPT1, while a full path goes straight to
            // FileStream.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && name.IndexOfAny(new char[] { '\\', '/', ':' }) < 0)
            {
                // Share mode 0 asks for exclusive access, so the open fails while another handle
                // on the device is open.
                SafeFileHandle handle = CreateFile("\\\\.\\" + name, GENERIC_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
                if (handle.IsInvalid)
                {
                    throw new IOException(name + ": " + new Win32Exception(Marshal.GetLastWin32Error()).Message);
                }
                return new FileStream(handle, FileAccess.Write);
            }
            return new FileStream(name, FileMode.Open, FileAccess.Write);
        }

        /// <summary>
        /// 打印交接单（默认打印机）
        /// </summary>
        public override void Print(WorkTicket ticket)
        {
            PrintDocument document = new PrintDocument();
            document.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                PrintOverHand(sender, e, ticket);
            };
            document.Print();
        }

        /// <summary>
        /// 交接单内容：标题、时间、交班人、各付款方式金额、合计、接班人
        /// </summary>
        public override void PrintOverHand(object sender, PrintPageEventArgs e, WorkTicket ticket)
        {
            // 58mm 纸可打印约 48mm，76mm 纸约 72mm（单位：百分之一英寸）
            float width = printerType == 0 ? 189F : 283F;
            using (Font font = new Font("宋体", 9F))
            using (Font titleFont = new Font("宋体", 12F, FontStyle.Bold))
            {
                float y = 0;
                // One body line is the font height plus a 2-unit gap, and y advances by this
                // amount after each line.
                float lineHeight = font.GetHeight(e.Graphics) + 2;
                StringFormat center = new StringFormat();
                center.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(ticket.Title, titleFont, Brushes.Black, new RectangleF(0, y, width, titleFont.GetHeight(e.Graphics)), center);
                y += titleFont.GetHeight(e.Graphics) + 4;
                e.Graphics.DrawString("时间：" + ticket.Time, font, Brushes.Black, 0, y);
                y += lineHeight;
                e.Graphics.DrawString("交班：" + ticket.WorkOver, font, Brushes.Black, 0, y);
                y += lineHeight;
                e.Graphics.DrawLine(Pens.Black, 0, y, width, y);
                y += 4;
                // Each payment method gets one line, with the name at the left edge and the amount
                // from mid-width (94.5 on 58mm paper); the 0.00 format prints 12.5 as 12.50.
                foreach (System.Collections.Generic.KeyValuePair<string, decimal> pay in ticket.EndPay)
                {
                    e.Graphics.DrawString(pay.Key, font, Brushes.Black, 0, y);
                    e.Graphics.DrawString(pay.Value.ToString("0.00"), font, Brushes.Black, width / 2, y);
                    y += lineHeight;
                }
                e.Graphics.DrawLine(Pens.Black, 0, y, width, y);
                y += 4;
                e.Graphics.DrawString("合计：" + ticket.Sum.ToString("0.00"), font, Brushes.Black, 0, y);
                y += lineHeight;
                e.Graphics.DrawString("接班：" + ticket.WorkHand, font, Brushes.Black, 0, y);
            }
            e.HasMorePages = false;
        }
    }
}
