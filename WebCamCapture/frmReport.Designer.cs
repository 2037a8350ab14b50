using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Data.OleDb;

namespace WebCamCapture
{
	public partial class frmReport : System.Windows.Forms.Form
	{
		public frmReport()
		{
			InitializeComponent();
			dtpFrom.Value = DateTime.Today;
			dtpTo.Value = DateTime.Today;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReport));
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnViewReport = new System.Windows.Forms.Button();
			this.viewimages = new System.Windows.Forms.CheckBox();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.Reports = new Microsoft.Reporting.WinForms.ReportViewer();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(this.label4);
			this.GroupBox1.Controls.Add(this.btnViewReport);
			this.GroupBox1.Controls.Add(this.viewimages);
			this.GroupBox1.Controls.Add(this.Label6);
			this.GroupBox1.Controls.Add(this.Label5);
			this.GroupBox1.Controls.Add(this.dtpTo);
			this.GroupBox1.Controls.Add(this.dtpFrom);
			this.GroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.GroupBox1.Location = new System.Drawing.Point(0, 0);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(598, 54);
			this.GroupBox1.TabIndex = 2;
			this.GroupBox1.TabStop = false;

            label4.AutoSize = true;
			label4.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label4.Location = new System.Drawing.Point(405, 17);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(105, 19);
			label4.TabIndex = 11;
			label4.Text = "Trial Version";

			//
			//btnViewReport
			//
			this.btnViewReport.Location = new System.Drawing.Point(313, 15);
			this.btnViewReport.Name = "btnViewReport";
			this.btnViewReport.Size = new System.Drawing.Size(86, 24);
			this.btnViewReport.TabIndex = 42;
			this.btnViewReport.Text = "&Refresh";
			this.btnViewReport.UseVisualStyleBackColor = true;
			this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
			//
			//viewimages
			//
			this.viewimages.AutoSize = true;
			this.viewimages.Checked = true;
			this.viewimages.CheckState = System.Windows.Forms.CheckState.Checked;
			this.viewimages.Location = new System.Drawing.Point(516, 19);
			this.viewimages.Name = "viewimages";
			this.viewimages.Size = new System.Drawing.Size(86, 17);
			this.viewimages.TabIndex = 43;
			this.viewimages.Text = "&View Images";
			this.viewimages.UseVisualStyleBackColor = true;
			//
			//Label6
			//
			this.Label6.AutoSize = true;
			this.Label6.Location = new System.Drawing.Point(179, 23);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(20, 13);
			this.Label6.TabIndex = 41;
			this.Label6.Text = "To";
			//
			//Label5
			//
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(28, 23);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(30, 13);
			this.Label5.TabIndex = 40;
			this.Label5.Text = "From";
			//
			//dtpTo
			//
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpTo.Location = new System.Drawing.Point(205, 19);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(102, 20);
			this.dtpTo.TabIndex = 39;
			//
			//dtpFrom
			//
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpFrom.Location = new System.Drawing.Point(71, 19);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(102, 20);
			this.dtpFrom.TabIndex = 38;
			//
			//Reports
			//
			this.Reports.AutoScroll = true;
			this.Reports.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Reports.DocumentMapWidth = 50;
			this.Reports.Location = new System.Drawing.Point(0, 54);
			this.Reports.Margin = new System.Windows.Forms.Padding(0);
			this.Reports.Name = "Reports";
			this.Reports.ShowContextMenu = false;
			this.Reports.ShowCredentialPrompts = false;
			this.Reports.Size = new System.Drawing.Size(598, 372);
			this.Reports.TabIndex = 3;
			this.Reports.Load += new System.EventHandler(this.Reports_Load);
			this.Reports.ReportExport += new Microsoft.Reporting.WinForms.ExportEventHandler(this.Reports_ReportExport);
			this.Reports.Print += new System.ComponentModel.CancelEventHandler(this.Reports_Print);
			//
			//frmReport
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(598, 426);
			this.Controls.Add(this.Reports);
			this.Controls.Add(this.GroupBox1);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "frmReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Working Hour Report";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmReport_Load);
			this.Disposed += new System.EventHandler(this.frmReport_Disposed);
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

        private System.ComponentModel.IContainer components = null;
		internal GroupBox GroupBox1;
		private Button btnViewReport;
		private Label Label6;
		private Label Label5;
		internal DateTimePicker dtpTo;
		internal DateTimePicker dtpFrom;
		private Microsoft.Reporting.WinForms.ReportViewer Reports;
        public CheckBox viewimages;
        private Label label4;
	}
}
