using System;
using System.IO;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// A fresh database for a test: a new temp file, SQLHelper connected to it with its own Jet
    /// connection string, and the tables (with their first rows) created by UserBLL.Adjust.
    /// </summary>
    public static class TestDb
    {
        /// <summary>SQLHelper's connection string format ({0} file, {1} password).</summary>
        public const string ConnectionFormat = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";

        /// <summary>Connects SQLHelper to a new empty database file and returns its path.</summary>
        public static string Connect()
        {
            string path = Path.Combine(Path.GetTempPath(), "brimetec-test-" + Guid.NewGuid().ToString("N") + ".mdb");
            if (!SQLHelper.Connect(string.Format(ConnectionFormat, path, "")))
            {
                throw new InvalidOperationException("SQLHelper could not open " + path);
            }
            return path;
        }

        /// <summary>Connects SQLHelper to a new database file with every table created; returns its path.</summary>
        public static string Create()
        {
            string path = Connect();
            new UserBLL().Adjust();
            return path;
        }
    }
}
