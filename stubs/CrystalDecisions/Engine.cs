// Stand-in for the Crystal Reports renderer: the CrystalDecisions.CrystalReports.Engine types the
// program calls. A document records the name of the layout it loads (the .rpt layouts are the
// renderer's own and are not read), keeps the data table, parameters, print options, subreports
// and table log-on information it is given; the viewer (CrystalDecisions.Windows.Forms) shows them.
namespace CrystalDecisions.CrystalReports.Engine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using CrystalDecisions.Shared;

    /// <summary>A report: layout name, data, parameters, print options and subreports.</summary>
    public class ReportDocument
    {
        private readonly ParameterFields parameterFields = new ParameterFields();
        private readonly PrintOptions printOptions = new PrintOptions();
        private readonly Database database = new Database();
        private Subreports subreports;
        private DataTable dataSource;

        /// <summary>Raised when the document's data changes (set or closed).</summary>
        internal event EventHandler DataChanged;

        /// <summary>The layout file named by Load; null before Load and after Close.</summary>
        public string FileName { get; private set; }

        public PrintOptions PrintOptions
        {
            get { return printOptions; }
        }

        public Database Database
        {
            get { return database; }
        }

        public Subreports Subreports
        {
            get
            {
                if (subreports == null)
                {
                    subreports = new Subreports();
                }
                return subreports;
            }
        }

        internal ParameterFields ParameterFields
        {
            get { return parameterFields; }
        }

        internal DataTable DataSource
        {
            get { return dataSource; }
        }

        internal bool HasSubreports
        {
            get { return subreports != null; }
        }

        /// <summary>Records the layout's name.</summary>
        public void Load(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("No report file given.", "filename");
            }
            FileName = filename;
        }

        /// <summary>The table becomes the report's data.</summary>
        public void SetDataSource(DataTable dataTable)
        {
            dataSource = dataTable;
            OnDataChanged();
        }

        /// <summary>Releases the layout and the data.</summary>
        public void Close()
        {
            FileName = null;
            dataSource = null;
            OnDataChanged();
        }

        private void OnDataChanged()
        {
            EventHandler handler = DataChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>Printer and paper of a report, kept as set.</summary>
    public class PrintOptions
    {
        public string PrinterName { get; set; }
        public PaperSize PaperSize { get; set; }
    }

    /// <summary>
    /// The subreports of a report. The layouts are not read, so a subreport is created the first
    /// time its index is asked for (and any before it); later look-ups give the same document.
    /// </summary>
    public class Subreports
    {
        private readonly List<ReportDocument> reports = new List<ReportDocument>();

        public ReportDocument this[int index]
        {
            get
            {
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                while (reports.Count <= index)
                {
                    reports.Add(new ReportDocument());
                }
                return reports[index];
            }
        }
    }

    /// <summary>The database side of a report: its tables.</summary>
    public class Database
    {
        private readonly Tables tables = new Tables();

        public Tables Tables
        {
            get { return tables; }
        }
    }

    /// <summary>
    /// The tables of a report. A stand-in document has one table: the one its data source fills.
    /// </summary>
    public class Tables : IEnumerable
    {
        private readonly List<Table> tables = new List<Table>();

        public Tables()
        {
            tables.Add(new Table());
        }

        public IEnumerator GetEnumerator()
        {
            return tables.GetEnumerator();
        }
    }

    /// <summary>A report table with the log-on information applied to it.</summary>
    public class Table
    {
        private ConnectionInfo connectionInfo = new ConnectionInfo();

        /// <summary>A copy of the table's log-on information: changes take effect through ApplyLogOnInfo.</summary>
        public TableLogOnInfo LogOnInfo
        {
            get
            {
                TableLogOnInfo info = new TableLogOnInfo();
                info.ConnectionInfo = Copy(connectionInfo);
                return info;
            }
        }

        public void ApplyLogOnInfo(TableLogOnInfo logonInfo)
        {
            connectionInfo = Copy(logonInfo.ConnectionInfo);
        }

        private static ConnectionInfo Copy(ConnectionInfo source)
        {
            ConnectionInfo copy = new ConnectionInfo();
            if (source != null)
            {
                copy.DatabaseName = source.DatabaseName;
                copy.UserID = source.UserID;
                copy.Password = source.Password;
                copy.ServerName = source.ServerName;
            }
            return copy;
        }
    }
}
