/*
 * Builds a date-range log report from the WebCam.mdb Access database and shows it in the report
 * viewer. On load, and again on each Refresh click, it first rebuilds the TotalHours table: it
 * deletes every row, sums each employee's TotalTime values from tblWebCam rows in the chosen
 * range, and inserts one formatted total per employee. It then reads qryData for the same range,
 * picks one of two RDLC files by the View Images box, and binds the rows to the viewer. When
 * logintype is 2, both reads are narrowed to one user, through an employee ID looked up once at
 * load. Each database helper opens and closes its own connection and shows query errors in a
 * message box instead of passing them on.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Data.OleDb;
using System.Data;
using System.Globalization;

namespace WebCamCapture
{
	public partial class frmReport
	{
		/// <summary>
		/// Login ID of the current user, which the caller sets before the form loads; it is used
		/// only when logintype is 2.
		/// </summary>
		public string loggeduser = "";
		/// <summary>
		/// Read in frmReport_Load and the query builders: 2 filters every read to loggeduser, while
		/// 1 and any other value give the same unfiltered queries.
		/// </summary>
		public int logintype = 0;
		/// <summary>
		/// Filled only at load and only when logintype is 2; it otherwise stays empty.
		/// </summary>
		private string employeeid = "";
		
		#region " Field & Properties "
		private bool firsttime = true;
		#endregion
		#region " Public Routines "
		#endregion
		#region " Private Routines "
		/// <summary>
		/// Shows the viewer cleared and empty if the chosen RDLC file is missing, because nothing
		/// after the Clear call runs in that case.
		/// </summary>
		private void LoadReport()
		{
			DataTable dt = GetDataTbl();
			Reports.Clear();
			string rdlcpath;
		
			// The checkbox starts checked, so the picture layout is used unless the user unticks
			// it.
			if (!viewimages.Checked) {
				rdlcpath = Application.StartupPath + "\\Log Report Without Pictures.rdlc";
			} else {
				rdlcpath = Application.StartupPath + "\\Log Report.rdlc";
			}
			
			
			if (System.IO.File.Exists(rdlcpath)) {
				Microsoft.Reporting.WinForms.ReportDataSource reportdatasource;
				Microsoft.Reporting.WinForms.ReportParameter[] reportparameter;
				
				Reports.LocalReport.ReportPath = rdlcpath;
				reportdatasource = new Microsoft.Reporting.WinForms.ReportDataSource();
				// The name must match the dataset name declared inside the RDLC file, or the
				// report finds no data.
				reportdatasource.Name = "dataset_qryData";
				reportdatasource.Value = dt;
                Reports.LocalReport.DataSources.Clear();
                Reports.LocalReport.DataSources.Add(reportdatasource);
				Reports.RefreshReport();
				
				// The comparison is on full DateTime values, so the same date with differing times
				// of day takes the range branch.
				if (dtpFrom.Value == dtpTo.Value) {
					reportparameter = new Microsoft.Reporting.WinForms.ReportParameter[1];
					// The report must declare a parameter named rangeindication; with From equal
					// to To this reads as "Reports Displayed For" plus the long date.
					reportparameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("rangeindication", "Reports Displayed For " + dtpFrom.Value.ToLongDateString());
					
					Reports.LocalReport.SetParameters(reportparameter);
				} else {
					reportparameter = new Microsoft.Reporting.WinForms.ReportParameter[1];
					reportparameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("rangeindication", "Reports From " + dtpFrom.Value.ToLongDateString() + " To " + dtpTo.Value.ToLongDateString());
					Reports.LocalReport.SetParameters(reportparameter);
					
				}
				
				Reports.Clear();
				Reports.RefreshReport();
			}
		}
		#endregion
		#region " EventHandlers "
		private void frmReport_Load(System.Object sender, System.EventArgs e)
		{
			// The employee ID is fetched before UpdateTotalHours, because GetAllTotalHoursTable
			// filters on it when logintype is 2.
			if (logintype == 2) {
				employeeid = GetEmployeeIDFromLoginId();
            }
            // Totals are rewritten before the report rows are read, and the Refresh button repeats
            // the same order.
            UpdateTotalHours();
            LoadReport();
		}
		
		private void frmReport_Disposed(System.Object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
		
		private void btnViewReport_Click(System.Object sender, System.EventArgs e)
		{
            UpdateTotalHours();
            LoadReport();
        }

        private void UpdateTotalHours()
        {
            ClearTotalHours();
            CalculateTotalHours();
        }
        /// <summary>
        /// Every employee in tblEmployeeProfile gets a row, including those with no capture rows in
        /// range, who get "0 Hours". With logintype 2 only the user's rows are summed, so all other
        /// employees get "0 Hours".
        /// </summary>
        private void CalculateTotalHours()
        {
            DataTable EmpList = GetEmployeeList();
            DataTable AllTotalHoursTable = GetAllTotalHoursTable();
            TimeSpan calculatedtime;
            foreach (DataRow emp in EmpList.Rows)
            {
                calculatedtime = TimeSpan.Zero;
                foreach (DataRow dr in AllTotalHoursTable.Rows)
                {
                    // IDs are compared as strings, so 7 and 7 match whatever the column types are.
                    if (emp["ID"].ToString() == dr["EmployeeID"].ToString())
                    {
                        // Empty or null TotalTime values are skipped, since TimeSpan.Parse would
                        // reject an empty string.
                        if (dr["TotalTime"].ToString().Length > 0)
                        {
                            calculatedtime = AddTime(calculatedtime, dr["TotalTime"].ToString());
                        }
                    }
                }
                // Hours are written with up to three decimals: 02:30:00 plus 01:20:00 gives 3:50,
                // which is 3.8333 hours and becomes "3.833 Hours".
                string selhour = calculatedtime.TotalHours.ToString("0.###") +" Hours";
                InsertIntoSelectedTotalHours( emp["ID"].ToString(),selhour);
            }
        }
        /// <summary>
        /// time2 must be in a form TimeSpan.Parse accepts, such as "02:30:00".
        /// </summary>
        private TimeSpan AddTime(TimeSpan time1,string time2)
        {
            return time1.Add(TimeSpan.Parse(time2));
        }

        private void ClearTotalHours()
        {
            OleDbConnection cn = null;

            try
            {
                cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\WebCam.mdb;Persist Security Info=False");
                cn.Open();
                // This Jet SQL form removes all rows for every employee, not only those in the
                // chosen range.
                string strSQLquery = "DELETE * FROM TotalHours";
                OleDbCommand cmd = new OleDbCommand(strSQLquery, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                cn.Close();
            }
        }

		/// <summary>
		/// With logintype 2 the rows are narrowed by EmployeeLoginId, using the login ID directly
		/// rather than the looked-up employee ID.
		/// </summary>
		private DataTable GetDataTbl()
		{
			OleDbConnection cn = null;
			DataSet ds = new DataSet();
			try {
				cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\WebCam.mdb;Persist Security Info=False");
				cn.Open();
				string strSQLquery;
				OleDbDataAdapter da;
				
				switch (logintype) {
					case 1:
						// The dates are inserted as Jet #...# literals, which Jet reads month first
						// whatever the machine's date settings, and CaptureDate is cut to
						// mm/dd/yyyy. Both ends are inclusive whole days, because the capture time
						// is dropped first.
						strSQLquery = "select * from qryData where cdate(format(CaptureDate,'mm/dd/yyyy')) between #" + dtpFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND #" + dtpTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
						break;
					case 2:
						strSQLquery = "select * from qryData where cdate(format(CaptureDate,'mm/dd/yyyy')) between #" + dtpFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND #" + dtpTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND EmployeeLoginId = ?";
						break;
					default:
						strSQLquery = "select * from qryData where cdate(format(CaptureDate,'mm/dd/yyyy')) between #" + dtpFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND #" + dtpTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
						break;
				}
				da = new OleDbDataAdapter(strSQLquery, cn);
				if (logintype == 2) {
					// OleDb binds parameters by position to each ?, so the name given here has no
					// effect.
					da.SelectCommand.Parameters.AddWithValue("@EmployeeLoginId", loggeduser ?? "");
				}
				da.Fill(ds);
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			} finally {
				cn.Close();
			}
			// If the query fails, the DataSet has no table and an empty one is returned after the
			// error message is shown. If the connection could not be created, the Close call in
			// finally throws first.
			return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
		}

        /// <summary>
        /// Same date filter as GetDataTbl, but run against tblWebCam, whose rows carry the
        /// TotalTime values that CalculateTotalHours sums.
        /// </summary>
        private DataTable GetAllTotalHoursTable()
        {
            OleDbConnection cn = null;
            DataSet ds = new DataSet();
            try
            {
                cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\WebCam.mdb;Persist Security Info=False");
                cn.Open();
                string strSQLquery;
                OleDbDataAdapter da;

                switch (logintype)
                {
                    case 1:
                        strSQLquery = "select * from tblWebCam where cdate(format(CaptureDate,'mm/dd/yyyy')) between #" + dtpFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND #" + dtpTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
                        break;
                    case 2:
                        strSQLquery = "select * from tblWebCam where cdate(format(CaptureDate,'mm/dd/yyyy')) between #" + dtpFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND #" + dtpTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND EmployeeID = ?";
                        break;
                    default:
                        strSQLquery = "select * from tblWebCam where cdate(format(CaptureDate,'mm/dd/yyyy')) between #" + dtpFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND #" + dtpTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
                        break;
                }
                da = new OleDbDataAdapter(strSQLquery, cn);
                if (logintype == 2)
                {
                    // When no profile matched the login, this is an empty string, so the filter
                    // matches only rows whose EmployeeID equals an empty string.
                    da.SelectCommand.Parameters.AddWithValue("@EmployeeID", employeeid ?? "");
                }
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                cn.Close();
            }
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }
		private DataTable GetEmployeeList()
		{
			OleDbConnection cn = null;
			DataSet ds = new DataSet();
			try {
				
				cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\WebCam.mdb;Persist Security Info=False");
                cn.Open();
                string strSQLquery = "select * from tblEmployeeProfile";
				
				OleDbDataAdapter da = new OleDbDataAdapter(strSQLquery, cn);
				da.Fill(ds);
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			} finally {
				cn.Close();
			}
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
		}
		
		private string GetEmployeeIDFromLoginId()
		{
			OleDbConnection cn = null;
			DataSet ds = new DataSet();
			
			try {
				
				cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\WebCam.mdb;Persist Security Info=False");
				cn.Open();
				string strSQLquery = "select * from tblEmployeeProfile WHERE EmployeeLoginId = ?";
				OleDbDataAdapter da = new OleDbDataAdapter(strSQLquery, cn);
				da.SelectCommand.Parameters.AddWithValue("@EmployeeLoginId", loggeduser ?? "");
				da.Fill(ds);
				// If the login ID has no profile, the caller gets an empty string, as it also does
				// after an error.
				if (ds.Tables[0].Rows.Count == 0) {
					return "";
				}
				// Takes the first column of the first matching row as the employee ID, and ignores
				// any further matches.
				return ds.Tables[0].Rows[0][0].ToString();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
				return "";
			} finally {
				cn.Close();
			}
        }
        private void InsertIntoSelectedTotalHours(string EmpId,string totalhours)
        {
            OleDbConnection cn = null;

            try
            {
                cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\WebCam.mdb;Persist Security Info=False");
                cn.Open();
                string strSQLquery = "INSERT INTO TotalHours ( EmployeeId, SelectedTotalHours) Values (?, ?) ";
                OleDbCommand cmd = new OleDbCommand(strSQLquery, cn);
                // Positional binding means these two Add calls must stay in the same order as
                // EmployeeId and SelectedTotalHours in the statement.
                cmd.Parameters.Add("@EmployeeId",  EmpId);
                cmd.Parameters.Add("@SelectedTotalHours", totalhours);
                // Failures here are shown and swallowed, so CalculateTotalHours carries on with
                // the next employee.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                cn.Close();
            }
        }
        
		#endregion

		private void Reports_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Setting Cancel stops the viewer from printing after the message is shown.
		/// </summary>
		private void Reports_Print(object sender, System.ComponentModel.CancelEventArgs e)
		{
			MessageBox.Show("Print Option Not Available in Trial Version!\r\nPlease Purchase a  Copy to avail Full Features...");
	        e.Cancel = true;
		}

		private void Reports_ReportExport(object sender, Microsoft.Reporting.WinForms.ReportExportEventArgs e)
		{
			MessageBox.Show("You are not allowed to Save a Copy of the Report in Trial Version!\r\nPlease Purchase a Copy to Avail Full Features!");
			// Cancelling stops the viewer from writing the export file.
			e.Cancel = true;
		}
	}
}
