using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace JcControl
{
    /// <summary>
    /// Crash report: the product and version, the exception and the device info. OK quits the
    /// program (the caller exits), Cancel goes on.
    /// </summary>
    public class JcFormException : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblInfo;
        private TextBox tbReport;
        private Button btnOk;
        private Button btnCancel;

        public JcFormException(JcConfig config, Exception exception, Component shareware, string deviceInfo)
        {
            InitializeComponent();

            Text = JcLang.GetString("FormException");
            lblInfo.Text = JcLang.GetString("FormExceptionLabelInfo");
            btnOk.Text = JcLang.GetString("Ok");
            btnCancel.Text = JcLang.GetString("Cancel");

            StringBuilder report = new StringBuilder();
            report.AppendLine(string.Format("{0} {1}", config.Product, config.Version));
            report.AppendLine(exception.ToString());
            report.AppendLine(deviceInfo);
            tbReport.Text = report.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.tbReport = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(16, 16);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(418, 30);
            this.lblInfo.TabIndex = 0;
            // 
            // tbReport
            // 
            this.tbReport.Location = new System.Drawing.Point(19, 52);
            this.tbReport.Multiline = true;
            this.tbReport.Name = "tbReport";
            this.tbReport.ReadOnly = true;
            this.tbReport.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbReport.Size = new System.Drawing.Size(415, 180);
            this.tbReport.TabIndex = 1;
            this.tbReport.WordWrap = false;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(278, 246);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(359, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // JcFormException
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(452, 285);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbReport);
            this.Controls.Add(this.lblInfo);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JcFormException";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
