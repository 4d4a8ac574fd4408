using System;
using System.Configuration;
using CalmeVik.BRIMETEC.Windows.POS;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    public class POSConfigTests : IDisposable
    {
        /// <summary>
        /// Takes the saved keys out of the test host's configuration file again, so that windows
        /// made by later tests load the settings those tests choose.
        /// </summary>
        public void Dispose()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (string key in config.AppSettings.Settings.AllKeys)
            {
                config.AppSettings.Settings.Remove(key);
            }
            config.Save(ConfigurationSaveMode.Full);
        }

        [Fact]
        public void SavedSettingsAreReadBackByLoad()
        {
            POSConfig.PosPrinter = 3;
            POSConfig.CashBoxPort = "COM7";
            POSConfig.PaySound = true;
            POSConfig.MdcFees = "西药费";
            POSConfig.Save();

            POSConfig.PosPrinter = 1;
            POSConfig.CashBoxPort = "LPT1";
            POSConfig.PaySound = false;
            POSConfig.MdcFees = "药品费";
            POSConfig.Load();

            Assert.Equal(3, POSConfig.PosPrinter);
            Assert.Equal("COM7", POSConfig.CashBoxPort);
            Assert.True(POSConfig.PaySound);
            Assert.Equal("西药费", POSConfig.MdcFees);
        }
    }
}
