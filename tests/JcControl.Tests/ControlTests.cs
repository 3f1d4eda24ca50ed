/*
 * Renders the library's controls to bitmaps and checks pixels and positions, and drives its
 * dialogs through Ui.Drive, which answers each window that comes on top with the next step and
 * returns what each showed. The exception report runs in a child process through Ui.Child and is
 * judged by its printed output.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using JcControl;
using Xunit;

public class ControlTests
{
    /// <summary>
    /// Draws the control into a bitmap of its own size, so pixel coordinates below are relative to
    /// its top-left corner.
    /// </summary>
    private static Bitmap Paint(Control control)
    {
        Bitmap bitmap = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
        return bitmap;
    }

    [Fact]
    public void TreeViewDrawsTheSelectedRootInTheSelectionGradient()
    {
        using (Form form = new Form())
        {
            JcTreeView tree = new JcTreeView();
            tree.Dock = DockStyle.Fill;
            // Two further "Books" nodes get the same red image, one by index and one by key, so
            // their rows can be compared pixel by pixel.
            tree.ImageList = new ImageList();
            Bitmap red = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
            tree.ImageList.Images.Add("red", red);
            TreeNode root = tree.Nodes.Add("Library");
            root.Nodes.Add("Books");
            TreeNode byIndex = root.Nodes.Add("Books"), byKey = root.Nodes.Add("Books");
            byIndex.ImageIndex = 0;
            byKey.ImageKey = "red";
            root.Expand();
            form.Controls.Add(tree);
            form.Show();
            tree.SelectedNode = root;
            Application.DoEvents();

            Bitmap bitmap = Paint(tree);

            // Five pixels in from the right and ten below a row's top lies in row background past
            // the text: the selected root must be clearly blue, and the unselected child must
            // match the tree background exactly.
            Color selected = bitmap.GetPixel(tree.Width - 5, root.Bounds.Top + 10);
            Color other = bitmap.GetPixel(tree.Width - 5, root.Nodes[0].Bounds.Top + 10);
            Assert.True(selected.B > selected.R + 50, selected.ToString());
            Assert.Equal(JcUtility.TreeViewBackgroundColor.ToArgb(), other.ToArgb());
            // A node's image by key shifts its text as one by index does.
            for (int x = 0; x < tree.Width; x++)
                for (int y = 0; y < tree.ItemHeight; y++)
                    Assert.Equal(bitmap.GetPixel(x, byIndex.Bounds.Top + y), bitmap.GetPixel(x, byKey.Bounds.Top + y));
        }
    }

    [Fact]
    public void PanelRoundsCornersByDockAndPlacesItsImage()
    {
        using (Form form = new Form())
        {
            JcPanel panel = new JcPanel();
            panel.Size = new Size(100, 50);
            panel.RoundedCorner = true;
            panel.ColorStyle = ColorStyle.Gradient;
            panel.Padding = new Padding(4);
            Bitmap red = new Bitmap(10, 10);
            using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
            panel.Image = red;
            panel.ImageAlign = ContentAlignment.BottomRight;
            form.Controls.Add(panel);
            form.Show();

            Bitmap bitmap = Paint(panel);

            // The image sits bottom-right inside padding 4, so 100 - 4 - 10 = 86 and 50 - 4 - 10 =
            // 36 give its top-left pixel; the pixel diagonally before it must not be red.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(86, 36).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(85, 35).ToArgb());
            // With the gradient style, the colour near the top differs from the colour lower in
            // the same column.
            Assert.NotEqual(bitmap.GetPixel(50, 2).ToArgb(), bitmap.GetPixel(50, 30).ToArgb());
            Assert.False(panel.Region.IsVisible(0, 49));
            // Docked to the top, the top-left corner is cut off, while the bottom-left, cut off
            // when undocked, is now inside the region.
            panel.Dock = DockStyle.Top;
            Paint(panel);
            Assert.False(panel.Region.IsVisible(0, 0));
            Assert.True(panel.Region.IsVisible(0, panel.Height - 1));
        }
    }

    [Theory]
    [InlineData(ContentAlignment.TopLeft, 8, 26)]
    [InlineData(ContentAlignment.BottomRight, -1, -1)]
    public void SplashStacksLabelsInItsCorner(ContentAlignment align, int firstTop, int secondTop)
    {
        // The second label gets its text through the indexer only after Show, so the positions
        // must hold for text set late.
        using (JcFormSplash splash = new JcFormSplash(align))
        {
            splash.AddLabel(splash.CreateLabel("Version"));
            splash.AddLabel(splash.CreateLabel(""));
            splash.Show();
            splash[1] = "Licensed to nobody";

            Label first = (Label)splash.Controls[0], second = (Label)splash.Controls[1];
            if (align == ContentAlignment.BottomRight)
            {
                // BottomRight mirrors TopLeft's 8 and 26: the second label's bottom sits 8 pixels
                // above the splash's bottom, and the first's 26 above it.
                firstTop = splash.Height - 26 - first.Height;
                secondTop = splash.Height - 8 - second.Height;
                Assert.Equal(splash.Width - 8, second.Right);
            }
            else
            {
                Assert.Equal(8, second.Left);
            }
            Assert.Equal(firstTop, first.Top);
            Assert.Equal(secondTop, second.Top);
        }
    }

    [Fact]
    public void AboutSplashClosesOnAClick()
    {
        JcFormSplash splash = new JcFormSplash(SplashMode.About);
        splash.Show();

        // Raising the protected OnClick by reflection stands in for a user's click.
        Ui.Raise(splash, "OnClick", EventArgs.Empty);

        Assert.True(splash.IsDisposed);
    }

    [Fact]
    public void FileExistReadsBackTheChoice()
    {
        using (JcFormFileExist form = new JcFormFileExist("/tmp/report.txt"))
        {
            string label = null;
            // The step runs on the dialog's thread while ShowDialog blocks, so the properties read
            // afterwards reflect its choices.
            Ui.Drive(() => form.ShowDialog(), f =>
            {
                label = Ui.Find<Label>(f, "lblFileExist").Text;
                Ui.Find<RadioButton>(f, "rbSkip").Checked = true;
                Ui.Find<CheckBox>(f, "cbDontAskMe").Checked = true;
                Ui.Click(f, "btnOk");
            });

            Assert.Equal("File Exists", form.Text);
            Assert.Equal("/tmp/report.txt already exists! How do you want to handle this file?", label);
            Assert.Equal(CopyRule.Skip, form.CopyRule);
            Assert.True(form.DontAskMe);
        }
    }

    [Theory]
    [InlineData("ui", "cancel", "event failure", true)]
    [InlineData("ui", "ok", "event failure", false)]
    [InlineData("thread", "ok", "thread failure", false)]
    public void ExceptionReportShowsProductExceptionAndDevice(string where, string answer, string message, bool goesOn)
    {
        // Only a UI-thread failure answered with Cancel leaves the child process running long
        // enough to print "alive".
        string output = Ui.Child("exception", where, answer);

        Assert.Contains("Jc Crash 1.0.0", output);
        Assert.Contains("System.InvalidOperationException: " + message, output);
        Assert.Contains("device 42", output);
        Assert.Equal(goesOn, output.Contains("alive"));
    }

    [Fact]
    public void AboutShowsTrialTextAndPacksTheLog()
    {
        // IsRegistered loads the fresh 30-day record that the about box shows, and the log line
        // gives the log link something to pack.
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 30);
        shareware.IsRegistered();
        JcUtility.Log("about test");
        string log = Path.Combine(JcUtility.GetAppDataDir(), shareware.Config.BriefProduct + ".log");
        using (JalbevoFormAbout about = new JalbevoFormAbout())
        {
            about.Shareware = shareware;
            string trial = null, copyright = null;
            Ui.Drive(() => about.ShowDialog(), f =>
            {
                trial = Ui.Find<TextBox>(f, "tb").Text;
                copyright = Ui.Find<Label>(f, "lblCopyright").Text;
                Ui.Raise(Ui.Find<LinkLabel>(f, "llLog"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                f.Close();
            });

            Assert.Equal("About " + shareware.Config.Product, about.Text);
            Assert.Equal("This is a trial version." + Environment.NewLine + "30 days left in your trial. ", trial);
            Assert.Equal("Copyright (C) " + shareware.Config.Company + ". All rights reserved.", copyright);
            // The log link is expected to pack the logs into a zip named after BriefProduct in the
            // app data folder, with an entry named after today's date.
            using (ZipFile zip = new ZipFile(log))
                Assert.NotEqual(-1, zip.FindEntry(DateTime.Now.ToString("yyyy-MM-dd") + ".log", true));
        }
    }

    [Fact]
    public void JcAboutRegisterShowsTheTrialAndReloads()
    {
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 30);
        using (JcFormAbout about = new JcFormAbout())
        {
            about.Shareware = shareware;
            // Register brings up the trial dialog; Continue closes it, and the about box, shown
            // again, carries the trial text.
            var seen = Ui.Drive(() => about.ShowDialog(), f => Ui.Click(f, "btnRegister"), f => Ui.Click(f, "btnContinue"));

            Assert.Equal(new[] { "JcFormAbout", "JalbevoFormTrial", "JcFormAbout" }, seen);
            Assert.Contains("30 days left", Ui.Find<TextBox>(about, "tb").Text);
        }
    }
}
