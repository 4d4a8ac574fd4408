using System;
using System.IO.Ports;

namespace CalmeVik.BRIMETEC.Windows.POS.Print
{
    /// <summary>
    /// 顾客显示屏（客显），接在串口上，用常见的客显命令：ESC @ 初始化；ESC s n 点亮指示灯（0 全灭，1 单价，2 总计）；
    /// ESC Q A 数字 CR 显示数字；CLR（0x0C）清屏。先设 PortName 再 Init 打开端口。
    /// </summary>
    public static class SerialPortOutput
    {
        /// <summary>
        /// 串口名，如 COM1
        /// </summary>
        public static string PortName = "COM1";

        private static SerialPort port;

        /// <summary>
        /// 打开端口并初始化显示屏
        /// </summary>
        public static void Init()
        {
            if (port != null && port.IsOpen)
            {
                port.Close();
            }
            port = new SerialPort(PortName, 2400, Parity.None, 8, StopBits.One);
            port.Open();
            Write(0x1B, 0x40);
        }

        /// <summary>
        /// 显示单价
        /// </summary>
        public static void UnitPrice(string price)
        {
            Show((byte)'1', price);
        }

        /// <summary>
        /// 显示总计
        /// </summary>
        public static void Sum(string sum)
        {
            Show((byte)'2', sum);
        }

        /// <summary>
        /// 清屏
        /// </summary>
        public static void Clear()
        {
            Write(0x0C);
        }

        /// <summary>
        /// 熄灭指示灯并清屏
        /// </summary>
        public static void AllBlack()
        {
            Write(0x1B, 0x73, (byte)'0');
            Write(0x0C);
        }

        private static void Show(byte light, string text)
        {
            Write(0x1B, 0x73, light);
            Write(0x1B, 0x51, 0x41);
            port.Write(text + "\r");
        }

        private static void Write(params byte[] data)
        {
            if (port == null || !port.IsOpen)
            {
                throw new InvalidOperationException("客显端口未打开！");
            }
            port.Write(data, 0, data.Length);
        }
    }
}
