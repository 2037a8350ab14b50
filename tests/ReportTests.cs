/*
 * Drives the report form end to end against a freshly built SQLite database and checks what it
 * writes to TotalHours and what the viewer shows. Every test gets a new instance, so the
 * constructor rebuilds WebCam.mdb from WebCam.sql and inserts the same captures each time.
 * Messages runs code that may open modal message boxes and counts and closes them.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Mono.Data.Sqlite;
using WebCamCapture;
using Xunit;

[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

/// <summary>
/// All tests share one database file and the current culture, so CollectionPerAssembly keeps them
/// from running in parallel.
/// </summary>
public class ReportTests : IDisposable
{
	static readonly string Database = Path.Combine(Application.StartupPath, "WebCam.mdb");
	/// <summary>
	/// With logintype 1, the form counts captures of both employees; the employee-login test sets 2
	/// to narrow them to loggeduser.
	/// </summary>
	readonly frmReport form = new frmReport { logintype = 1 };

	public ReportTests()
	{
		// A month-first culture; the range is also refreshed under a day-first one.
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		File.Delete(Database);
		Sql(File.ReadAllText(Path.Combine(Application.StartupPath, "WebCam.sql")));
		// The TotalHours row for employee 9 must be gone after a load, because the assertions list
		// only employees 1 and 2.
		Sql("INSERT INTO tblEmployeeProfile VALUES (1, 'alice'), (2, 'bob'); INSERT INTO TotalHours VALUES (9, '99 Hours')");
		// Employee 1 has three captures today, adding up to 1.5 + 0.75 = 2.25 hours; the empty
		// TotalTime adds nothing. The capture ten days back falls outside every range used.
		Capture(1, 0, "01:30:00");
		Capture(1, 0, "00:45:00");
		Capture(1, 0, "");
		Capture(1, -10, "01:00:00");
		// Bob's single capture is two days old, so it counts only when dtpFrom is moved back three
		// days.
		Capture(2, -2, "02:00:00");
	}

	public void Dispose()
	{
		form.Dispose();
	}

	static DataTable Sql(string sql, params object[] values)
	{
		using (SqliteConnection connection = new SqliteConnection("Data Source=" + Database)) {
			SqliteCommand command = new SqliteCommand(sql, connection);
			foreach (object value in values) {
				command.Parameters.AddWithValue(null, value);
			}
			DataTable table = new DataTable();
			// Fill opens the closed connection itself, so this also runs statements that return no
			// rows and gives back an empty table.
			new SqliteDataAdapter(command).Fill(table);
			return table;
		}
	}

	static void Capture(int employee, int days, string totalTime)
	{
		Sql("INSERT INTO tblWebCam (EmployeeID, CaptureDate, TotalTime) VALUES (?, ?, ?)", employee, DateTime.Today.AddDays(days).AddHours(9), totalTime);
	}

	static string[] TotalHours()
	{
		return Sql("SELECT EmployeeId || ' ' || SelectedTotalHours FROM TotalHours ORDER BY EmployeeId").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
	}

	T Find<T>(string name)
	{
		return (T)(object)form.Controls.Find(name, true).Single();
	}

	ReportViewer Viewer => Find<ReportViewer>("Reports");

	string Heading => Viewer.Controls.OfType<Label>().Single().Text;

	int Rows => Viewer.Controls.OfType<DataGridView>().Single().Rows.Count;

	// Runs the action while closing each message box it shows; returns how many it showed.
	int Messages(Action action)
	{
		int messages = 0;
		// A Forms timer ticks only while a message loop runs, and a modal message box runs one, so
		// every box the action shows gets closed.
		Timer closer = new Timer { Interval = 200, Enabled = true };
		closer.Tick += delegate {
			foreach (Form message in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) {
				messages++;
				message.Close();
			}
		};
		action();
		closer.Dispose();
		return messages;
	}

	[Fact]
	public void LoadWritesEachEmployeesTotalAndShowsTodaysCaptures()
	{
		form.Show();

		Assert.Equal(new[] { "1 2.25 Hours", "2 0 Hours" }, TotalHours());
		Assert.EndsWith("\\Log Report.rdlc", Viewer.LocalReport.ReportPath);
		Assert.Equal(3, Rows);
		Assert.Equal("Reports Displayed For " + DateTime.Today.ToLongDateString(), Heading);
	}

	[Fact]
	public void AMissingDatabaseIsReportedAndLeavesAnEmptyReport()
	{
		File.Delete(Database);

		// With no database, the load shows four error boxes and leaves the grid empty.
		Assert.Equal(4, Messages(form.Show));
		Assert.Equal(0, Rows);
	}

	[Theory]
	[InlineData("en-US")]
	[InlineData("en-GB")]
	public void RefreshShowsTheChosenRangeWithoutPictures(string culture)
	{
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		CheckBox viewimages = Find<CheckBox>("viewimages");
		Assert.Equal(0, Messages(delegate {
			form.Show();
			Find<DateTimePicker>("dtpFrom").Value = DateTime.Today.AddDays(-3);
			viewimages.Checked = false;
			Find<Button>("btnViewReport").PerformClick();
		}));

		// A click on the box reaches it, not a control above it.
		Assert.Same(viewimages, viewimages.Parent.GetChildAtPoint(viewimages.Location + new System.Drawing.Size(5, 5)));
		Assert.Equal(new[] { "1 2.25 Hours", "2 2 Hours" }, TotalHours());
		Assert.EndsWith("\\Log Report Without Pictures.rdlc", Viewer.LocalReport.ReportPath);
		// From three days back this is today's three captures plus bob's, which gives four rows.
		Assert.Equal(4, Rows);
		Assert.Equal("Reports From " + DateTime.Today.AddDays(-3).ToLongDateString() + " To " + DateTime.Today.ToLongDateString(), Heading);
	}

	[Theory]
	[InlineData("bob", "2 Hours", 1)]
	[InlineData("nobody", "0 Hours", 0)]
	public void AnEmployeeLoginSeesOnlyItsOwnCaptures(string login, string bobsHours, int rows)
	{
		form.logintype = 2;
		form.loggeduser = login;
		Find<DateTimePicker>("dtpFrom").Value = DateTime.Today.AddDays(-3);
		form.Show();

		Assert.Equal(new[] { "1 0 Hours", "2 " + bobsHours }, TotalHours());
		Assert.Equal(rows, Rows);
	}

	[Fact]
	public void PrintAndExportAreBlockedWithTheTrialMessage()
	{
		form.Show();
		bool printCancelled = false, exportCancelled = false;
		// These are added after Show, so they run after the form's own handlers and read the
		// Cancel value those left.
		Viewer.Print += (sender, e) => printCancelled = e.Cancel;
		Viewer.ReportExport += (sender, e) => exportCancelled = e.Cancel;

		Assert.Equal(2, Messages(delegate {
			foreach (ToolStripItem button in Viewer.Controls.OfType<ToolStrip>().Single().Items) {
				button.PerformClick();
			}
		}));
		Assert.True(printCancelled);
		Assert.True(exportCancelled);
	}
}
