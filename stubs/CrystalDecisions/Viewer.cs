// Stand-in for the Crystal Reports renderer: the CrystalDecisions.Windows.Forms viewer the program
// calls. It shows the report's title, its parameter values and its data rows in a grid; double-
// clicking a row drills down (DrillDownSubreport) and shows the first subreport's rows below.
namespace CrystalDecisions.Windows.Forms
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public delegate void DrillSubreportEventHandler(object source, DrillSubreportEventArgs e);

    /// <summary>Arguments of a drill-down into a subreport.</summary>
    public class DrillSubreportEventArgs : EventArgs
    {
    }

    /// <summary>The page area of a viewer (the grids); the source of a drill-down.</summary>
    public class PageView : Control
    {
        private readonly CrystalReportViewer viewer;

        internal PageView(CrystalReportViewer viewer)
        {
            this.viewer = viewer;
        }

        public ParameterFields ParameterFieldInfo
        {
            get { return viewer.ParameterFieldInfo; }
        }
    }

    /// <summary>Shows a report document: title, parameter values and rows.</summary>
    public class CrystalReportViewer : Control
    {
        private readonly ParameterFields ownParameters = new ParameterFields();
        private readonly Label lblTitle = new Label();
        private readonly Label lblParameters = new Label();
        private readonly PageView pageView;
        private readonly DataGridView grdReport = new DataGridView();
        private readonly DataGridView grdSubreport = new DataGridView();
        private object reportSource;

        public event DrillSubreportEventHandler DrillDownSubreport;

        public CrystalReportViewer()
        {
            pageView = new PageView(this);
            pageView.Dock = DockStyle.Fill;
            SetupGrid(grdReport, "grdReport");
            grdReport.Dock = DockStyle.Fill;
            grdReport.CellDoubleClick += new DataGridViewCellEventHandler(this.grdReport_CellDoubleClick);
            SetupGrid(grdSubreport, "grdSubreport");
            grdSubreport.Dock = DockStyle.Bottom;
            grdSubreport.Height = 160;
            grdSubreport.Visible = false;
            pageView.Controls.Add(grdReport);
            pageView.Controls.Add(grdSubreport);

            lblTitle.Name = "lblTitle";
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 32;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.Font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold);
            lblParameters.Name = "lblParameters";
            lblParameters.Dock = DockStyle.Top;
            lblParameters.AutoSize = false;
            lblParameters.Height = 20;

            Controls.Add(pageView);
            Controls.Add(lblParameters);
            Controls.Add(lblTitle);
            ShowRefreshButton = true;
            ShowGroupTreeButton = true;
            DisplayGroupTree = true;
        }

        /// <summary>
        /// These three toolbar settings are only stored in this stub and change nothing on screen,
        /// unlike Crystal Reports, where they show or hide the refresh button, the group-tree
        /// button and the group tree.
        /// </summary>
        public bool ShowRefreshButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool DisplayGroupTree { get; set; }

        /// <summary>The report shown: a ReportDocument.</summary>
        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                ReportDocument old = reportSource as ReportDocument;
                if (old != null)
                {
                    old.DataChanged -= new EventHandler(this.Document_DataChanged);
                }
                reportSource = value;
                // Only a ReportDocument is displayed here; Crystal Reports also takes a report
                // file path as the source, but in this stub a path shows no rows.
                ReportDocument document = value as ReportDocument;
                if (document != null)
                {
                    document.DataChanged += new EventHandler(this.Document_DataChanged);
                }
                ShowReport();
            }
        }

        /// <summary>The parameters of the report shown (the viewer's own while none is).</summary>
        public ParameterFields ParameterFieldInfo
        {
            get
            {
                ReportDocument document = reportSource as ReportDocument;
                return document != null ? document.ParameterFields : ownParameters;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowReport();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            ShowReport();
        }

        private static void SetupGrid(DataGridView grid, string name)
        {
            grid.Name = name;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
        }

        private void Document_DataChanged(object sender, EventArgs e)
        {
            ShowReport();
        }

        /// <summary>Puts the document's title, parameter values and rows on screen.</summary>
        private void ShowReport()
        {
            // In place of the rendered report layout that Crystal Reports draws, this stub shows a
            // title (a ReportTitle or Title parameter, else the file name), the other parameters
            // as one line of text, and the document's rows in a grid.
            ReportDocument document = reportSource as ReportDocument;
            string title = "";
            StringBuilder parameters = new StringBuilder();
            foreach (ParameterField field in ParameterFieldInfo)
            {
                string values = ValuesText(field.CurrentValues);
                if ((field.Name == "ReportTitle" || field.Name == "Title") && title.Length == 0)
                {
                    title = values;
                    continue;
                }
                if (parameters.Length > 0)
                {
                    parameters.Append("    ");
                }
                parameters.Append(field.Name).Append(": ").Append(values);
            }
            if (title.Length == 0 && document != null && document.FileName != null)
            {
                title = Path.GetFileNameWithoutExtension(document.FileName.Replace('\\', '/'));
            }
            lblTitle.Text = title;
            lblParameters.Text = parameters.ToString();
            grdReport.DataSource = document != null ? document.DataSource : null;
            ShowSubreport();
        }

        private void ShowSubreport()
        {
            ReportDocument document = reportSource as ReportDocument;
            DataTable table = null;
            if (document != null && document.HasSubreports)
            {
                table = document.Subreports[0].DataSource;
            }
            grdSubreport.DataSource = table;
            grdSubreport.Visible = table != null;
        }

        private static string ValuesText(ParameterValues values)
        {
            StringBuilder text = new StringBuilder();
            foreach (ParameterValue value in values)
            {
                ParameterDiscreteValue discrete = value as ParameterDiscreteValue;
                if (text.Length > 0)
                {
                    text.Append(", ");
                }
                text.Append(discrete != null && discrete.Value != null ? discrete.Value.ToString() : "");
            }
            return text.ToString();
        }

        /// <summary>Double-clicking a row drills down into the subreport.</summary>
        private void grdReport_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DrillSubreportEventHandler handler = DrillDownSubreport;
            // The drill-down fires on a double-click of any data row, with empty event arguments,
            // whereas Crystal Reports raises it when a subreport link is clicked and names the
            // subreport in its arguments.
            if (e.RowIndex < 0 || handler == null)
            {
                return;
            }
            handler(pageView, new DrillSubreportEventArgs());
            ShowSubreport();
        }
    }
}
