/*
 * About dialog that shows product, version, company and contact email from the shareware
 * component's Config, plus either the trial status or the registered name and email. The Shareware
 * property must be set before the form loads, because Load and every handler use it. The Register
 * button runs the trial form and then refreshes the text. The log link zips the log directory and
 * selects the archive in Explorer.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;



namespace JcControl
{
    public partial class JcFormAbout : Form
    {
        #region private variable

        private JalbevoShareware _shareware;
        #endregion


        #region constructor
        public JcFormAbout()
        {
            InitializeComponent();
        }
        #endregion


        #region properties
        public JalbevoShareware Shareware
        {
            get
            {
                return this._shareware;
            }
            set
            {
                this._shareware = value;
            }
        }
        #endregion

        private void JcFormAbout_Load(object sender, EventArgs e)
        {
            LoadString();
        }

        private void llEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("mailto:" + this._shareware.Config.Email);
        }

        #region button function

        private void llLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // The archive gets a .log name in the app-data directory even though FastZip writes a
            // zip file there.
            string file = Path.Combine(JcUtility.GetAppDataDir(), _shareware.Config.BriefProduct + ".log");

            FastZip fz = new FastZip();

            // false keeps subdirectories of the log directory out of the archive.
            fz.CreateZip(file, JcUtility.GetLogDir(), false, "");

            // /select opens Explorer with the new archive highlighted.
            Process.Start("explorer.exe", string.Format("/e,/select,\"{0}\"", file));
        }


        private void btnRegister_Click(object sender, EventArgs e)
        {
            // The button is only visible while unregistered; ShowTrial returns at once for a
            // FullVersion.
            this._shareware.ShowTrial();
            LoadString();
        }
        #endregion

        #region common function

        /// <summary>
        /// IsRegistered reloads from the registry, so calling this after a dialog shows a
        /// registration made there.
        /// </summary>
        private void LoadString()
        {
            if (!this._shareware.IsRegistered())
            {
                tb.Text = string.Format(JcLang.GetString("FormAboutTrial"), Environment.NewLine, this._shareware.GetTrialString());
                btnRegister.Visible = true;
            }
            else
            {
                tb.Text = string.Format(JcLang.GetString("FormAboutFormal"), Environment.NewLine, _shareware.Info.Name, _shareware.Info.Email);
                btnRegister.Visible = false;
            }

            this.Text = string.Format(JcLang.GetString("FormAbout"), this._shareware.Config.Product);

            this.lblProduct.Text = string.Format(JcLang.GetString("FormAboutLabelProduct"), this._shareware.Config.Product, Environment.NewLine, this._shareware.Config.Version);

            this.lblCopyright.Text = string.Format(JcLang.GetString("FormAboutLabelCopyright"), this._shareware.Config.Company);

            this.llEmail.Text = this._shareware.Config.Email;

            this.llLog.Text = JcLang.GetString("FormAboutLabelLog");

            this.btnRegister.Text = JcLang.GetString("FormAboutButtonRegister");

            this.btnOk.Text = JcLang.GetString("FormAboutButtonOk");
        }
        #endregion
    }
}
