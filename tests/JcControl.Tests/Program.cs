/*
 * The first argument picks the scenario: "init" builds shareware from the remaining arguments and
 * runs Init, "detect" runs DetectUpdate against a local address, and "exception" raises a failure
 * on the UI thread or a worker thread and answers the report dialog as the third argument says.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using JcControl;

/// <summary>
/// Scenarios that end the process, run by the tests in a child process. Each prints what its
/// windows showed, and "alive" if the process goes on afterwards.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        switch (args[0])
        {
            case "init":
                JalbevoShareware shareware = new JalbevoShareware();
                shareware.ProductId = args[1];
                shareware.Config = Ui.Config(args[1]);
                shareware.VersionType = (JalbevoVersionType)Enum.Parse(typeof(JalbevoVersionType), args[2]);
                shareware.TrialDays = int.Parse(args[3]);
                Ui.Drive(shareware.Init, Print);
                break;
            case "detect":
                JalbevoShareware detect = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 30);
                detect.JalbevoProductId = "JP-7";
                detect.UpdateUrl = "http://127.0.0.1/update";
                detect.DetectUpdate();
                break;
            case "exception":
                JcExceptionDialog dialog = new JcExceptionDialog();
                dialog.Config = Ui.Config("Jc Crash");
                dialog.DeviceInfo = "device 42";
                Form main = new Form();
                bool armed = false;
                // The handler throws only on the first paint after being armed, since it disarms
                // itself before throwing.
                main.Paint += delegate { if (armed) { armed = false; throw new InvalidOperationException("event failure"); } };
                // The first step acts on the main form: for "thread" a worker thread throws, and
                // for "ui" the handler is armed and Invalidate brings the throwing paint; the
                // second step reads and answers the report.
                Ui.Drive(() => Application.Run(main), delegate
                {
                    if (args[1] == "thread") new Thread(() => { throw new InvalidOperationException("thread failure"); }).Start();
                    armed = args[1] == "ui";
                    main.Invalidate();
                }, delegate (Form report)
                {
                    Console.WriteLine(Ui.Find<TextBox>(report, "tbReport").Text);
                    Ui.Click(report, args[2] == "ok" ? "btnOk" : "btnCancel");
                    // The message loop still runs after Cancel when this timer ticks.
                    System.Windows.Forms.Timer later = new System.Windows.Forms.Timer();
                    later.Tick += delegate { Console.WriteLine("alive"); Environment.Exit(0); };
                    later.Start();
                });
                break;
        }
        // Reached only if the scenario returns without ending the process.
        Console.WriteLine("alive");
    }

    /// <summary>
    /// Answers the first window by printing its type and closing it; Ui.Drive closes any later
    /// window.
    /// </summary>
    private static void Print(Form form)
    {
        Console.WriteLine("window: " + form.GetType().Name);
        form.Close();
    }
}
