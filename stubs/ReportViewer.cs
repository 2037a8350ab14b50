// Stand-in for Microsoft's ReportViewer control (Microsoft.Reporting.WinForms), which neither
// NuGet nor Mono has. It renders no report: RefreshReport reads the .rdlc at ReportPath and shows,
// plainly, the values of the parameters that were set above a grid of the rows of the data source
// named by the report's DataSet, with the report's Fields as columns. Its Print and Export buttons
// only raise the Print and ReportExport events; nothing is ever printed or exported.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
	public delegate void ExportEventHandler(object sender, ReportExportEventArgs e);

	public class ReportExportEventArgs : CancelEventArgs
	{
	}

	public class ReportDataSource
	{
		public string Name { get; set; }

		public object Value { get; set; }
	}

	public class ReportParameter
	{
		public ReportParameter(string name, string value)
		{
			Name = name;
			Value = value;
		}

		internal string Name { get; }

		internal string Value { get; }
	}

	public class LocalReport
	{
		internal readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

		public string ReportPath { get; set; }

		public List<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

		// The report definition's elements by their names, in whichever RDL namespace it uses.
		internal ILookup<string, XElement> Definition()
		{
			return XDocument.Load(ReportPath).Descendants().ToLookup(e => e.Name.LocalName);
		}

		public void SetParameters(IEnumerable<ReportParameter> values)
		{
			ILookup<string, XElement> definition = Definition();
			foreach (ReportParameter parameter in values) {
				if (!definition["ReportParameter"].Any(e => (string)e.Attribute("Name") == parameter.Name)) {
					throw new System.ArgumentException("An attempt was made to set a report parameter '" + parameter.Name + "' that is not defined in this report.");
				}
				parameters[parameter.Name] = parameter.Value;
			}
		}
	}

	public class ReportViewer : UserControl
	{
		private readonly Label heading = new Label { Dock = DockStyle.Top, Height = 40 };
		private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

		public ReportViewer()
		{
			ToolStrip toolbar = new ToolStrip();
			toolbar.Items.Add("Print", null, delegate { Print?.Invoke(this, new CancelEventArgs()); });
			toolbar.Items.Add("Export", null, delegate { ReportExport?.Invoke(this, new ReportExportEventArgs()); });
			grid.CellFormatting += delegate (object sender, DataGridViewCellFormattingEventArgs e) {
				if (grid.Columns[e.ColumnIndex] is DataGridViewImageColumn) {
					e.Value = e.Value is byte[] picture ? Image.FromStream(new MemoryStream(picture)) : null;
					e.FormattingApplied = true;
				}
			};
			Controls.Add(grid);
			Controls.Add(heading);
			Controls.Add(toolbar);
		}

		public event CancelEventHandler Print;

		public event ExportEventHandler ReportExport;

		public int DocumentMapWidth { get; set; }

		public bool ShowContextMenu { get; set; }

		public bool ShowCredentialPrompts { get; set; }

		public LocalReport LocalReport { get; } = new LocalReport();

		public void Clear()
		{
			heading.Text = "";
			grid.DataSource = null;
			grid.Columns.Clear();
		}

		public void RefreshReport()
		{
			Clear();
			ILookup<string, XElement> definition = LocalReport.Definition();
			string dataSet = (string)definition["DataSet"].First().Attribute("Name");
			ReportDataSource source = LocalReport.DataSources.FirstOrDefault(d => d.Name == dataSet);
			grid.Visible = source != null;
			if (source == null) {
				heading.Text = "A data source instance has not been supplied for the data source '" + dataSet + "'.";
				return;
			}
			heading.Text = string.Join(System.Environment.NewLine, LocalReport.parameters.Values);
			// A field missing from the data source gets no column; the real viewer only warns of it.
			DataTable table = (DataTable)source.Value;
			string[] fields = definition["DataField"].Select(e => e.Value).Where(table.Columns.Contains).ToArray();
			DataTable rows = table.DefaultView.ToTable(false, fields);
			grid.DataSource = rows;
			// The grid makes no column of its own for a database image (byte[]).
			foreach (DataColumn image in rows.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(byte[]))) {
				grid.Columns.Add(new DataGridViewImageColumn { DataPropertyName = image.ColumnName, HeaderText = image.ColumnName });
			}
		}
	}
}
