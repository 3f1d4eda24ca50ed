using System;
using System.Drawing;
using System.Windows.Forms;
using JcControl;

namespace Example
{
    /// <summary>
    /// Starts the library as a shareware program would: licence check first, then the main window.
    /// The argument is the version service's address.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            JcConfig config = new JcConfig();
            config.Company = "Jc Demo Software";
            config.Product = "Jc Demo";
            config.Version = "1.0.0";
            config.Email = "support@jcdemo.example";
            config.BriefProduct = "JcDemo";
            config.Language = "English";

            JalbevoShareware shareware = new JalbevoShareware();
            shareware.Config = config;
            shareware.ProductId = "{6F1A6C2E-0B7E-4C1B-9E55-3D2E8A0C4F10}";
            shareware.VersionType = JalbevoVersionType.TrialFromRegNow;
            shareware.TrialDays = 30;
            shareware.NumberLimit = 50;
            shareware.RegNowItem = "12345-1";

            JcExceptionDialog exceptionDialog = new JcExceptionDialog();
            exceptionDialog.Config = config;
            exceptionDialog.Shareware = shareware;
            exceptionDialog.DeviceInfo = Environment.OSVersion.ToString();

            shareware.Init();

            JcUpdateDetector updateDetector = new JcUpdateDetector();
            updateDetector.Config = config;
            updateDetector.Delay = 0;
            if (args.Length > 0)
            {
                updateDetector.Url = args[0] + "JcCheckVersion.asmx";
            }

            Application.Run(CreateMainForm(shareware, updateDetector));
        }

        private static Form CreateMainForm(JalbevoShareware shareware, JcUpdateDetector updateDetector)
        {
            Form form = new Form();
            form.Text = shareware.Config.Product;
            form.ClientSize = new Size(480, 320);

            JcTreeView tree = new JcTreeView();
            tree.Dock = DockStyle.Fill;
            TreeNode library = tree.Nodes.Add("Library");
            library.Nodes.Add("Books");
            library.Nodes.Add("Music");
            tree.Nodes.Add("Favourites").Nodes.Add("Recent");
            library.Expand();
            form.Controls.Add(tree);

            JcPanel header = new JcPanel();
            header.Dock = DockStyle.Top;
            header.Height = 40;
            header.ColorStyle = ColorStyle.Gradient;
            header.RoundedCorner = true;
            header.Text = shareware.Config.Product;
            form.Controls.Add(header);

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem help = new ToolStripMenuItem("&Help");
            help.DropDownItems.Add("About (JalbevoFormAbout)", null, delegate
            {
                using (JalbevoFormAbout about = new JalbevoFormAbout()) { about.Shareware = shareware; about.ShowDialog(form); }
            });
            help.DropDownItems.Add("About (JcFormAbout)", null, delegate
            {
                using (JcFormAbout about = new JcFormAbout()) { about.Shareware = shareware; about.ShowDialog(form); }
            });
            help.DropDownItems.Add("Register", null, delegate { shareware.ShowReg(); });
            help.DropDownItems.Add("Buy Now", null, delegate { shareware.BuyNow(); });
            help.DropDownItems.Add("Check for updates", null, delegate { updateDetector.Start(); });
            menu.Items.Add(help);
            form.Controls.Add(menu);
            form.MainMenuStrip = menu;
            return form;
        }
    }
}
