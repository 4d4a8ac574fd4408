/*
 * Holds the point-of-sale settings as static fields shared by the whole process, and stores them
 * in the appSettings section of the application's own .config file. Load copies each stored key
 * over the matching field, and Save writes every field back, adding keys that do not exist yet.
 * Values travel as strings: booleans and integers go out through ToString and come back through
 * Convert, so a value written by Save reads back unchanged. Fields hold their in-code defaults
 * until Load runs, and edits to them are lost when the process ends unless Save is called.
 */
using System;
using System.Configuration;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// Only static members, so every caller reads and writes the same single set of values; nothing
    /// here locks them.
    /// </summary>
    public class POSConfig
    {
        public static int PosPrinter = 1;                           
        public static bool PayedPrint = false;                      
        /// <summary>
        /// CashBoxType, like PosPrinter, is kept as a plain integer with no range check on either
        /// save or load.
        /// </summary>
        public static int CashBoxType = 0;                          
        public static string CashBoxPort = "LPT1";                  
        public static bool CashBoxEnable = true;                    
        public static bool PaySound = false;                        
        /// <summary>
        /// Empty by default; Save calls ToString on it, so it must not be null when Save runs.
        /// </summary>
        public static string TicketStyle = "";                      
        public static bool IsMdcFees = true;                        
        /// <summary>
        /// Defaults for the two fee label strings; Load replaces them with the stored text exactly
        /// as found, with no trimming or validation.
        /// </summary>
        public static string MdcFees = "药品费";                     
        public static string MdcChsFees = "中药费";               

        public static bool HasPatientsName = true;                  
        public static bool PoleDisplayer = true;                   
        public static string PoleDisplayerPort = "COM1";          

        /// <summary>
        /// Makes all changes on one in-memory Configuration object and writes the file once at the
        /// end, so an exception before the final call leaves the file unchanged.
        /// </summary>
        public static void Save()
        {
            Configuration LwConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            // Each setting follows the same pattern: a missing key is added and an existing key
            // has its Value overwritten. A new setting needs a block like this here and a matching
            // read in Load.
            if (LwConfig.AppSettings.Settings["HasPatientsName"] == null)
            {
                // bool.ToString yields "True" or "False", which is the form Convert.ToBoolean in
                // Load accepts.
                LwConfig.AppSettings.Settings.Add("HasPatientsName", POSConfig.HasPatientsName.ToString());
            }
            else
            {
                LwConfig.AppSettings.Settings["HasPatientsName"].Value = POSConfig.HasPatientsName.ToString();
            }

            if (LwConfig.AppSettings.Settings["MdcFees"] == null)
            {
                LwConfig.AppSettings.Settings.Add("MdcFees", MdcFees);
            }
            else
            {
                LwConfig.AppSettings.Settings["MdcFees"].Value = MdcFees;
            }

            if (LwConfig.AppSettings.Settings["MdcChsFees"] == null)
            {
                LwConfig.AppSettings.Settings.Add("MdcChsFees", MdcChsFees);
            }
            else
            {
                LwConfig.AppSettings.Settings["MdcChsFees"].Value = MdcChsFees;
            }

            if (LwConfig.AppSettings.Settings["IsMdcFees"] == null)
            {
                LwConfig.AppSettings.Settings.Add("IsMdcFees", IsMdcFees.ToString());
            }
            else
            {
                LwConfig.AppSettings.Settings["IsMdcFees"].Value = IsMdcFees.ToString();
            }
            if (LwConfig.AppSettings.Settings["PosPrinter"] == null)
            {
                LwConfig.AppSettings.Settings.Add("PosPrinter", POSConfig.PosPrinter.ToString());
            }
            else
            {
                LwConfig.AppSettings.Settings["PosPrinter"].Value = POSConfig.PosPrinter.ToString();
            }

            if (LwConfig.AppSettings.Settings["PayedPrint"] == null)
            {
                LwConfig.AppSettings.Settings.Add("PayedPrint", POSConfig.PayedPrint.ToString());
            }
            else
            {
                LwConfig.AppSettings.Settings["PayedPrint"].Value = POSConfig.PayedPrint.ToString();
            }

            if (LwConfig.AppSettings.Settings["CashBoxType"] == null)
            {
                LwConfig.AppSettings.Settings.Add("CashBoxType", POSConfig.CashBoxType.ToString());
            }
            else
            {
                LwConfig.AppSettings.Settings["CashBoxType"].Value = POSConfig.CashBoxType.ToString();
            }

            if (LwConfig.AppSettings.Settings["CashBoxPort"] == null)
            {
                LwConfig.AppSettings.Settings.Add("CashBoxPort", POSConfig.CashBoxPort);
            }
            else
            {
                LwConfig.AppSettings.Settings["CashBoxPort"].Value = POSConfig.CashBoxPort;
            }

            if (LwConfig.AppSettings.Settings["CashBoxEnable"] == null)
            {
                LwConfig.AppSettings.Settings.Add("CashBoxEnable", POSConfig.CashBoxEnable.ToString());
            }
            else
            {
                LwConfig.AppSettings.Settings["CashBoxEnable"].Value = POSConfig.CashBoxEnable.ToString();
            }

            if (LwConfig.AppSettings.Settings["PaySound"] == null)
            {
                LwConfig.AppSettings.Settings.Add("PaySound", POSConfig.PaySound.ToString());
            }
            else
            {
                LwConfig.AppSettings.Settings["PaySound"].Value = POSConfig.PaySound.ToString();
            }

            if (LwConfig.AppSettings.Settings["TicketStyle"] == null)
            {
                LwConfig.AppSettings.Settings.Add("TicketStyle", POSConfig.TicketStyle.ToString());
            }
            else
            {
                LwConfig.AppSettings.Settings["TicketStyle"].Value = POSConfig.TicketStyle.ToString();
            }

            if (LwConfig.AppSettings.Settings["PayedPrint"] == null)
            {
                LwConfig.AppSettings.Settings.Add("PayedPrint", POSConfig.PayedPrint.ToString());
            }
            else
            {
                LwConfig.AppSettings.Settings["PayedPrint"].Value = POSConfig.PayedPrint.ToString();
            }

            if (LwConfig.AppSettings.Settings["PoleDisplayer"] == null)
            {
                LwConfig.AppSettings.Settings.Add("PoleDisplayer", POSConfig.PoleDisplayer.ToString());
            }
            else
            {
                LwConfig.AppSettings.Settings["PoleDisplayer"].Value = POSConfig.PoleDisplayer.ToString();
            }
            if (LwConfig.AppSettings.Settings["PoleDisplayerPort"] == null)
            {
                LwConfig.AppSettings.Settings.Add("PoleDisplayerPort", POSConfig.PoleDisplayerPort);
            }
            else
            {
                LwConfig.AppSettings.Settings["PoleDisplayerPort"].Value = POSConfig.PoleDisplayerPort;
            }
            // Writes the file to disk; the edits above exist only in memory until this call.
            LwConfig.Save();
        }
        /// <summary>
        /// Overwrites a field only when its key is present in the file. A field whose key is absent
        /// keeps its current value, whether that is the default or a value set earlier in the run.
        /// </summary>
        public static void Load()
        {
            try
            {
                Configuration LwConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // With an empty appSettings section nothing is read, and every field stays as it
                // is.
                if (LwConfig.AppSettings.Settings.Count == 0) return;

                // String settings are copied verbatim, so an empty value in the file becomes an
                // empty field rather than the default.
                if (LwConfig.AppSettings.Settings["MdcChsFees"] != null)
                {
                    MdcChsFees = LwConfig.AppSettings.Settings["MdcChsFees"].Value;
                }
                if (LwConfig.AppSettings.Settings["MdcFees"] != null)
                {
                    MdcFees = LwConfig.AppSettings.Settings["MdcFees"].Value;
                }
                if (LwConfig.AppSettings.Settings["IsMdcFees"] != null)
                {
                    // Convert.ToBoolean parses "True" or "False" in any letter case. Any other
                    // text, such as "1" or "yes", throws a FormatException, which the catch below
                    // turns into the generic exception.
                    IsMdcFees = Convert.ToBoolean(LwConfig.AppSettings.Settings["IsMdcFees"].Value);
                }
                if (LwConfig.AppSettings.Settings["HasPatientsName"] != null)
                {
                    HasPatientsName = Convert.ToBoolean(LwConfig.AppSettings.Settings["HasPatientsName"].Value);
                }
                if (LwConfig.AppSettings.Settings["PosPrinter"] != null)
                {
                    // Convert.ToInt32 of "1" gives 1. Non-numeric text, or a number beyond the int
                    // range, throws and ends the load at this key.
                    PosPrinter = Convert.ToInt32(LwConfig.AppSettings.Settings["PosPrinter"].Value);
                }
                if (LwConfig.AppSettings.Settings["PayedPrint"] != null)
                {
                    PayedPrint = Convert.ToBoolean(LwConfig.AppSettings.Settings["PayedPrint"].Value);
                }
                if (LwConfig.AppSettings.Settings["CashBoxType"] != null)
                {
                    CashBoxType = Convert.ToInt32(LwConfig.AppSettings.Settings["CashBoxType"].Value);
                }
                if (LwConfig.AppSettings.Settings["CashBoxPort"] != null)
                {
                    CashBoxPort = LwConfig.AppSettings.Settings["CashBoxPort"].Value;
                }
                if (LwConfig.AppSettings.Settings["CashBoxEnable"] != null)
                {
                    CashBoxEnable = Convert.ToBoolean(LwConfig.AppSettings.Settings["CashBoxEnable"].Value);
                }
                if (LwConfig.AppSettings.Settings["PaySound"] != null)
                {
                    PaySound = Convert.ToBoolean(LwConfig.AppSettings.Settings["PaySound"].Value);
                }
                if (LwConfig.AppSettings.Settings["TicketStyle"] != null)
                {
                    TicketStyle = LwConfig.AppSettings.Settings["TicketStyle"].Value;
                }
                if (LwConfig.AppSettings.Settings["PoleDisplayer"] != null)
                {
                    PoleDisplayer = Convert.ToBoolean(LwConfig.AppSettings.Settings["PoleDisplayer"].Value);
                }
                if (LwConfig.AppSettings.Settings["PoleDisplayerPort"] != null)
                {
                    PoleDisplayerPort = LwConfig.AppSettings.Settings["PoleDisplayerPort"].Value;
                }
            }
            catch 
            { 
                // Fields are assigned one at a time. On failure, those read before the bad key
                // hold values from the file, and the rest keep whatever they had before. The
                // original exception is not attached, so the caller sees only this fixed message.
                throw new Exception("获取系统配置参数出错！系统恢复默认参数，请重新配置！");
            }
        }
    }
}
