using System;
using System.Windows.Forms;

namespace WebCamCapture
{
	static class Program
	{
		/// <summary>
		/// Starts the report form. The login screen of the full program sets logintype and
		/// loggeduser; here they come from the first and second command-line arguments.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			frmReport report = new frmReport();
			if (args.Length > 0) {
				report.logintype = int.Parse(args[0]);
			}
			if (args.Length > 1) {
				report.loggeduser = args[1];
			}
			Application.Run(report);
		}
	}
}
