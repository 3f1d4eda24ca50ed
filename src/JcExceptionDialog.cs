/*
 * Shows an unhandled exception in a JcFormException dialog, whether it was raised on the Windows
 * Forms UI thread or reached the application domain. Config, Shareware and DeviceInfo are read
 * only when an exception arrives, so they need to be set before one can occur. If the user answers
 * the dialog with OK, the process ends with exit code 0; with any other answer the handler simply
 * returns. Both handlers are attached per instance and detached in Dispose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace JcControl
{
    public class JcExceptionDialog : Component
    {
        private IContainer components = null;
        private JcConfig _config;
        private Component _shareware;
        private string _deviceInfo;

        public JcConfig Config
        {
            set { _config = value; }
            get { return _config; }
        }

        public Component Shareware
        {
            set { _shareware = value; }
            get { return _shareware; }
        }

        public string DeviceInfo
        {
            set { _deviceInfo = value; }
            get { return _deviceInfo; }
        }

        /// <summary>
        /// Attaches to process-wide events; each constructed instance adds its own pair of
        /// handlers, which Dispose removes.
        /// </summary>
        public JcExceptionDialog()
        {
            InitializeComponent();
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        public JcExceptionDialog(IContainer container)
        {
            // Adding the component to the container lets the container's own Dispose dispose it,
            // which also unhooks the two events.
            container.Add(this);

            InitializeComponent();

            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Removing with a freshly built delegate works because delegates compare equal by
            // target and method. This runs whether or not disposing is true.
            Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and may hold a value that does not derive from
            // Exception; no dialog is shown for such values.
            if (e.ExceptionObject is Exception)
            {
                using (JcFormException jcFormException = new JcFormException(_config, e.ExceptionObject as Exception, _shareware, _deviceInfo))
                {
                    if (jcFormException.ShowDialog() == DialogResult.OK)
                    {
                        Environment.Exit(0);
                    }
                }
            }
        }

        void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            using (JcFormException jcFormException = new JcFormException(_config, e.Exception, _shareware, _deviceInfo))
            {
                if (jcFormException.ShowDialog() == DialogResult.OK)
                {
                    Environment.Exit(0);
                }
            }
        }
    }
}
