/*
 * Checks in the background for a newer release. Start launches a BackgroundWorker that waits Delay
 * seconds and asks the version web service about BriefProduct in the configured Language. It
 * compares the answer with Config.Version. The reply is split on '#' into version, info and
 * download link; a newer version prompts the user, and OK opens the link only if it is an absolute
 * http or https address. Any failure along the way is swallowed.
 */
using System;
using JcControl.com.dalsafen;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Threading;

namespace JcControl
{
    public partial class JcUpdateDetector : System.ComponentModel.Component
    {
        #region private variable

        private JcConfig _config;
        private string _url;
        /// <summary>
        /// Seconds to wait before the check; bw_DoWork multiplies it by 1000.
        /// </summary>
        private int _delay = 5;
        #endregion

        #region properties

        public JcConfig Config
        {
            get
            {
                return this._config;
            }
            set
            {
                this._config = value;
            }
        }
        public string Url
        {
            set
            {
                this._url = value;
            }
            get
            {
                return this._url;
            }
        }

        [DefaultValue(5)]
        public int Delay
        {
            get
            {
                return this._delay;
            }
            set
            {
                this._delay = value;
            }
        }
        #endregion
        #region constructor
        public JcUpdateDetector()
        {
            InitializeComponent();
        }

        public JcUpdateDetector(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        #endregion


        #region common function
        public void Start()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerAsync();

        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(_delay * 1000);
            try
            {
                JcCheckVersion jcversion = new JcCheckVersion();

                // The service's own address is kept unless Url is set.
                if (!string.IsNullOrEmpty(this._url))
                {
                    jcversion.Url = this._url;
                }
                string reply = jcversion.CheckVersion(_config.BriefProduct, this._config.Language);

                string[] parts = reply.Split('#');

                string ver = parts[0];
                string info = parts[1];
                string url = parts[2];

                // Version compares numerically per part, so 1.10 is newer than 1.9; a malformed
                // string throws and is caught.
                if (new Version(ver) > new Version(_config.Version))
                {
                    if (MessageBox.Show(string.Format(JcLang.GetString("FormUpdateDetectorMessage"), ver), JcLang.GetString("FormUpdateDetectorCaption"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Uri uri;
                        // Relative addresses and other schemes are ignored, so OK then does
                        // nothing.
                        if (Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
                            && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                        {
                            Process.Start(uri.AbsoluteUri);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
