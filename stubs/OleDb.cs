// Stand-in for the Jet OLE DB engine (Provider=Microsoft.Jet.OLEDB.4.0): Linux has no Jet, and
// Mono does not implement System.Data.OleDb. It declares only what frmReport calls and hands the
// work on to SQLite through Mono.Data.Sqlite: WebCam.mdb is an SQLite file made from WebCam.sql,
// and the Jet SQL that the form sends is turned into SQLite's.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal readonly SqliteConnection connection;

		static OleDbConnection()
		{
			SqliteFunction.RegisterFunction(typeof(JetCDate));
			SqliteFunction.RegisterFunction(typeof(JetFormat));
		}

		public OleDbConnection(string connectionString)
		{
			string file = Regex.Match(connectionString, "Data Source=([^;]*)").Groups[1].Value.Replace('\\', '/');
			// Like Jet, a missing file is an error, not a new empty database.
			connection = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
		}

		public void Open() { connection.Open(); }

		public void Close() { connection.Close(); }
	}

	public class OleDbParameterCollection : List<object>
	{
		// Jet binds ? parameters in the order they were added; their names are not used.
		public void Add(string name, object value) { Add(value); }

		public void AddWithValue(string name, object value) { Add(value); }
	}

	public class OleDbCommand
	{
		private readonly string commandText;
		private readonly OleDbConnection connection;

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			this.commandText = commandText;
			this.connection = connection;
		}

		public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

		internal SqliteCommand ToSqlite()
		{
			string sql = Regex.Replace(commandText, @"DELETE\s+\*\s+FROM", "DELETE FROM", RegexOptions.IgnoreCase);
			// A #...# date literal (month first, as Jet reads it) becomes the text that cdate returns.
			sql = Regex.Replace(sql, "#([^#]*)#", m => "'" + JetCDate.ToText(m.Groups[1].Value) + "'");
			SqliteCommand command = new SqliteCommand(sql, connection.connection);
			foreach (object value in Parameters) {
				command.Parameters.AddWithValue(null, value);
			}
			return command;
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand command = ToSqlite()) {
				return command.ExecuteNonQuery();
			}
		}
	}

	public class OleDbDataAdapter
	{
		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
		}

		public OleDbCommand SelectCommand { get; }

		public int Fill(DataSet dataSet)
		{
			using (SqliteDataAdapter adapter = new SqliteDataAdapter(SelectCommand.ToSqlite())) {
				return adapter.Fill(dataSet);
			}
		}
	}

	// Jet's cdate(text). The date is returned as sortable text, so that dates compare in date order.
	[SqliteFunction(Name = "cdate", Arguments = 1, FuncType = FunctionType.Scalar)]
	internal class JetCDate : SqliteFunction
	{
		internal static string ToText(object value)
		{
			return Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		public override object Invoke(object[] args) { return ToText(args[0]); }
	}

	// Jet's format(date, pattern) for date patterns; in Jet's patterns mm is the month.
	[SqliteFunction(Name = "format", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal class JetFormat : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			return Convert.ToDateTime(args[0], CultureInfo.InvariantCulture).ToString(((string)args[1]).Replace('m', 'M'), CultureInfo.InvariantCulture);
		}
	}
}
