using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JcControl;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the library's windows as a user would, and starts the scenarios that end the process in
/// a child process.
/// </summary>
static class Ui
{
    /// <summary>
    /// Runs call and answers each window that comes on top with the next step, on the window's
    /// thread (a window beyond the steps is closed). Returns what each window showed: a message
    /// box's text, else the form's type.
    /// </summary>
    public static List<string> Drive(Action call, params Action<Form>[] steps)
    {
        List<string> seen = new List<string>();
        bool[] done = { false };
        Thread watcher = new Thread(delegate ()
        {
            Form last = null;
            int next = 0;
            Stopwatch clock = Stopwatch.StartNew();
            for (; !Volatile.Read(ref done[0]); Thread.Sleep(50))
            {
                Form top = null;
                try { top = Application.OpenForms[Application.OpenForms.Count - 1]; }
                catch (ArgumentOutOfRangeException) { } // none open, or one closed meanwhile
                if (top == null || !top.IsHandleCreated) continue;
                if (clock.Elapsed.TotalSeconds > 30) top.BeginInvoke(new Action(top.Close));
                if (top == last || !top.Visible) continue;
                last = top;
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                seen.Add(text != null ? (string)text.GetValue(top) : top.GetType().Name);
                Action<Form> step = next < steps.Length ? steps[next++] : Close;
                top.BeginInvoke(new Action(() => step(top)));
            }
        });
        watcher.Start();
        try { call(); }
        finally { Volatile.Write(ref done[0], true); watcher.Join(); }
        return seen;
    }

    /// <summary>Pumps messages for the given time, so windows of other threads can be answered.</summary>
    public static void Wait(double seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    public static void Close(Form form) { form.Close(); }

    public static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    public static void Click(Form form, string button) { Find<Button>(form, button).PerformClick(); }

    /// <summary>Calls a protected event raiser, as the control does on a user's click.</summary>
    public static void Raise(Control control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }

    public static JcConfig Config(string product)
    {
        JcConfig config = new JcConfig();
        config.Company = "Jc Test Co " + product;
        config.Product = product;
        config.Version = "1.0.0";
        config.Email = "support@jctest.example";
        config.BriefProduct = product;
        config.Language = "English";
        return config;
    }

    /// <summary>A shareware with a product id of its own, so that each test has its own registry record.</summary>
    public static JalbevoShareware Shareware(JalbevoVersionType type, int trialDays)
    {
        JalbevoShareware shareware = new JalbevoShareware();
        shareware.ProductId = "JcTest-" + Guid.NewGuid().ToString("N");
        shareware.Config = Config(shareware.ProductId);
        shareware.VersionType = type;
        shareware.TrialDays = trialDays;
        return shareware;
    }

    public static void Store(string productId, object info)
    {
        using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("CLSID\\" + productId + "\\Data"))
            rk.SetValue("Data", JcUtility.StructToBytes(info), RegistryValueKind.Binary);
    }

    public static JalbevoSharewareInfo Stored(string productId)
    {
        using (RegistryKey rk = Registry.CurrentUser.OpenSubKey("CLSID\\" + productId + "\\Data"))
            return (JalbevoSharewareInfo)JcUtility.BytesToStuct((byte[])rk.GetValue("Data"), typeof(JalbevoSharewareInfo));
    }

    /// <summary>Runs a scenario of Program in a child Mono process and returns what it printed.</summary>
    public static string Child(params string[] args)
    {
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(Ui).Assembly.CodeBase).LocalPath + "\" " + string.Join(" ", args));
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        using (Process process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }
}
