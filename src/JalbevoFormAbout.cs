/*
 * Shows an About dialog. At Load it fills its texts from localized format strings and from the
 * JalbevoShareware set through Shareware, so that property must be assigned before the form is
 * shown. The email link opens a mailto address. The log link packs the log folder into an archive
 * and opens Explorer on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Web;
using ICSharpCode.SharpZipLib.Zip;

namespace JcControl
{
	public class JalbevoFormAbout : Form
	{
		#region designer

		private System.ComponentModel.IContainer components = null;
		private Label lblProduct;
		private TextBox tb;
		private Label lblCopyright;
		private LinkLabel llEmail;
		/// <summary>
		/// This button is both AcceptButton and CancelButton, so Enter and Esc both close the
		/// dialog with DialogResult.OK.
		/// </summary>
		private Button btnOk;
		private LinkLabel llLog;
		private PictureBox pb;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JalbevoFormAbout));
			this.lblProduct = new System.Windows.Forms.Label();
			this.tb = new System.Windows.Forms.TextBox();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.llEmail = new System.Windows.Forms.LinkLabel();
			this.btnOk = new System.Windows.Forms.Button();
			this.llLog = new System.Windows.Forms.LinkLabel();
			this.pb = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pb)).BeginInit();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblProduct.Location = new System.Drawing.Point(12, 87);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(307, 32);
			this.lblProduct.TabIndex = 0;
			// 
			// tb
			// 
			this.tb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tb.Location = new System.Drawing.Point(12, 132);
			this.tb.Multiline = true;
			this.tb.Name = "tb";
			this.tb.ReadOnly = true;
			this.tb.Size = new System.Drawing.Size(307, 70);
			this.tb.TabIndex = 1;
			// 
			// lblCopyright
			// 
			this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCopyright.AutoSize = true;
			this.lblCopyright.Location = new System.Drawing.Point(12, 218);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(103, 14);
			this.lblCopyright.TabIndex = 2;
			this.lblCopyright.Text = "All right reserved.";
			// 
			// llEmail
			// 
			this.llEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.llEmail.AutoSize = true;
			this.llEmail.Location = new System.Drawing.Point(12, 244);
			this.llEmail.Name = "llEmail";
			this.llEmail.Size = new System.Drawing.Size(0, 14);
			this.llEmail.TabIndex = 3;
			this.llEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llEmail_LinkClicked);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(244, 300);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 24);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "&OK";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// llLog
			// 
			this.llLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.llLog.AutoSize = true;
			this.llLog.Location = new System.Drawing.Point(12, 269);
			this.llLog.Name = "llLog";
			this.llLog.Size = new System.Drawing.Size(150, 14);
			this.llLog.TabIndex = 6;
			this.llLog.TabStop = true;
			this.llLog.Text = "Click here to open log file.";
			this.llLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llLog_LinkClicked);
			// 
			// pb
			// 
			this.pb.Image = ((System.Drawing.Image)(resources.GetObject("pb.Image")));
			this.pb.Location = new System.Drawing.Point(12, 12);
			this.pb.Name = "pb";
			this.pb.Size = new System.Drawing.Size(166, 60);
			this.pb.TabIndex = 7;
			this.pb.TabStop = false;
			// 
			// JalbevoFormAbout
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(331, 336);
			this.Controls.Add(this.pb);
			this.Controls.Add(this.llLog);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.llEmail);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.tb);
			this.Controls.Add(this.lblProduct);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "JalbevoFormAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.Load += new System.EventHandler(this.JalbevoFormAbout_Load);
			((System.ComponentModel.ISupportInitialize)(this.pb)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The Load handler and both link handlers read this directly, so it has to be set before
		/// the form loads.
		/// </summary>
		private JalbevoShareware _shareware;
		public JalbevoShareware Shareware
		{
			get { return _shareware; }
			set { _shareware = value; }
		}

		#endregion

		public JalbevoFormAbout()
		{
			this.InitializeComponent();
		}

		private void JalbevoFormAbout_Load(object sender, EventArgs e)
		{
			this.LoadString();
		}

		private void llEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("mailto:" + _shareware.Config.Email);
		}

		private void llLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The target path is BriefProduct plus ".log" inside the app data folder, and the next
			// step writes a zip archive to it.
			string fileLog = System.IO.Path.Combine(JcUtility.GetAppDataDir(), _shareware.Config.BriefProduct + ".log");
			FastZip fastZip = new FastZip();
			// Passing false for recurse zips only the files directly in the log folder, and the
			// filter is empty.
			fastZip.CreateZip(fileLog, JcUtility.GetLogDir(), false, "");
			// The /select switch opens the containing folder with the archive highlighted, and the
			// quotes keep a path with spaces as one argument.
			Process.Start("explorer.exe", string.Format("/e,/select,\"{0}\"", fileLog));
		}

		/// <summary>
		/// The trial format gets the newline as {0} and the trial string as {1}. The full-version
		/// format gets the newline, the registered email and an empty string.
		/// </summary>
		private void LoadString()
		{
			// Every version type other than FullVersion gets the trial text.
			if (_shareware.VersionType != JalbevoVersionType.FullVersion)
				tb.Text = string.Format(JcLang.GetString("FormAboutTrial"), Environment.NewLine, _shareware.GetTrialString());
			else
				tb.Text = string.Format(JcLang.GetString("FormAboutFormal"), Environment.NewLine, _shareware.Info.Email, string.Empty);
			this.Text = string.Format(JcLang.GetString("FormAbout"), _shareware.Config.Product);
			this.lblProduct.Text = string.Format(JcLang.GetString("FormAboutLabelProduct"), _shareware.Config.Product, Environment.NewLine, _shareware.Config.Version);
			this.lblCopyright.Text = string.Format(JcLang.GetString("FormAboutLabelCopyright"), _shareware.Config.Company);
			this.llEmail.Text = _shareware.Config.Email;
			this.llLog.Text = JcLang.GetString("FormAboutLabelLog");
			this.btnOk.Text = JcLang.GetString("FormAboutButtonOk");
		}
	}
}
