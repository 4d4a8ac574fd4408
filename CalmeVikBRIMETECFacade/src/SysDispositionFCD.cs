/*
 * Holds program-wide settings as static fields with built-in defaults, and Load overwrites them
 * from the system parameter table. Load reads every row, trims KeyCode and Value, and dispatches
 * on the key. Rows with unknown keys are ignored, and settings whose key is absent keep their
 * current value. Flags go through ToBool, printer names fall back to the default-printer marker
 * when empty, and the paper kind changes only when the value parses as an integer. Code that reads
 * these fields before Load runs sees the defaults.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.BLL;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 系统参数。启动时由 Load 从 SysDisposition 表读入（KeyCode 与字段同名），
    /// 表中没有的参数保持下面的缺省值。
    /// </summary>
    public static class SysDispositionFCD
    {
        /// <summary>
        /// 默认打印机：打印机参数为此值时不改变打印机
        /// </summary>
        public const string DEFAULT_PRINTER = "默认打印机";

        /// <summary>
        /// 拼音码后缀匹配：查询时在拼音码前加 "%"
        /// </summary>
        public static bool ChsCodeLike = false;
        /// <summary>
        /// 经营西药
        /// </summary>
        public static bool Medicine = true;
        /// <summary>
        /// 经营中药
        /// </summary>
        public static bool MedicineChinese = true;
        /// <summary>
        /// 回头钱计入现金
        /// </summary>
        public static bool IsFillCash = false;
        /// <summary>
        /// 付款时允许折扣
        /// </summary>
        public static bool IsPayDiscount = true;
        /// <summary>
        /// 报表打印机
        /// </summary>
        public static string ReportPrinter = DEFAULT_PRINTER;
        /// <summary>
        /// 小票打印机
        /// </summary>
        public static string TicketPrinter = DEFAULT_PRINTER;
        /// <summary>
        /// A4 纸的 RawKind
        /// </summary>
        public static int A4_RawKind = 9;

        /// <summary>
        /// 从系统参数表读入参数
        /// </summary>
        public static void Load()
        {
            DataTable dt = new SysDispositionBLL().GetSysDisposition();
            foreach (DataRow dr in dt.Rows)
            {
                // Trimming makes a stored " 1 " count as "1" in ToBool and keeps padded keys
                // matching their case labels.
                string value = dr["Value"].ToString().Trim();
                switch (dr["KeyCode"].ToString().Trim())
                {
                    case "ChsCodeLike":
                        ChsCodeLike = ToBool(value);
                        break;
                    case "Medicine":
                        Medicine = ToBool(value);
                        break;
                    case "MedicineChinese":
                        MedicineChinese = ToBool(value);
                        break;
                    case "IsFillCash":
                        IsFillCash = ToBool(value);
                        break;
                    case "IsPayDiscount":
                        IsPayDiscount = ToBool(value);
                        break;
                    case "ReportPrinter":
                        // An empty stored name maps back to DEFAULT_PRINTER, which means the
                        // printer is left unchanged.
                        ReportPrinter = value == "" ? DEFAULT_PRINTER : value;
                        break;
                    case "TicketPrinter":
                        TicketPrinter = value == "" ? DEFAULT_PRINTER : value;
                        break;
                    case "A4_RawKind":
                        int rawKind;
                        // A non-numeric value such as "A4" fails TryParse and leaves the previous
                        // paper kind in place.
                        if (int.TryParse(value, out rawKind))
                        {
                            A4_RawKind = rawKind;
                        }
                        break;
                }
            }
        }

        private static bool ToBool(string value)
        {
            // Only "1" or "true" in any letter case give true; "0", "yes" or an empty string all
            // give false.
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
