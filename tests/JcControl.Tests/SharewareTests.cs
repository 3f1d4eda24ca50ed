/*
 * Exercises the shareware trial and registration flow against records in the current user's
 * registry, one per test under its own product id, written and read by Ui.Store and Ui.Stored.
 * Dialogs are answered through Ui.Drive, and scenarios expected to end the process run in a child
 * process and must not print "alive".
 */
using System;
using System.Windows.Forms;
using JcControl;
using Microsoft.Win32;
using Xunit;

public class SharewareTests
{
    [Fact]
    public void FirstStartOfTrialStoresRecordAndShowsDaysLeft()
    {
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 30);
        shareware.NumberLimit = 10;
        string info = null;

        // A fresh product id has no record yet, so this is a first start: the info label is
        // expected to give the full 30 days and the 10-item limit, and the stored record a
        // TrialCount of 30.
        Ui.Drive(shareware.Init, f => { info = Ui.Find<Label>(f, "lblInfo").Text; Ui.Click(f, "btnContinue"); });

        Assert.Equal("30 days left in your trial. The trial is limited to 10 items. ", info);
        Assert.Equal(30, Ui.Stored(shareware.ProductId).TrialCount);
    }

    [Fact]
    public void ExpiredTrialShowsDialogThenEndsProcess()
    {
        string productId = "JcTest-" + Guid.NewGuid().ToString("N");
        JalbevoSharewareInfo info = new JalbevoSharewareInfo();
        // A TrialCount equal to ExpiredCount leaves 0 days, so Init should show the trial dialog
        // and end the process; the child prints the window and never reaches "alive".
        info.TrialCount = 30;
        info.ExpiredCount = 30;
        info.LastDate = DateTime.Now;
        Ui.Store(productId, info);

        string output = Ui.Child("init", productId, "TrialFromRegNow", "30");

        Assert.Contains("window: JalbevoFormTrial", output);
        Assert.DoesNotContain("alive", output);
    }

    [Fact]
    public void UnregisteredFullVersionShowsRegistrationThenEndsProcess()
    {
        string output = Ui.Child("init", "JcTest-" + Guid.NewGuid().ToString("N"), "FullVersion", "-1");

        Assert.Contains("window: JalbevoFormReg", output);
        Assert.DoesNotContain("alive", output);
    }

    [Fact]
    public void RegistrationChecksEachFieldThenRefusesTheCode()
    {
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.FullVersion, -1);
        bool? emailFocused = null, codeFocused = null;

        bool registered = false;
        // Each Register press leaves a field missing or wrong, so a message box follows; Ui.Close
        // dismisses it, and the next step checks that focus went to the offending field. The email
        // is padded with spaces, and the final code is refused, so ShowReg returns false and the
        // shareware stays unregistered.
        var seen = Ui.Drive(() => registered = shareware.ShowReg(),
            f => Ui.Click(f, "btnRegister"),
            Ui.Close,
            f => { emailFocused = f.ActiveControl.Name == "tbEmail"; Ui.Find<TextBox>(f, "tbEmail").Text = " user@jctest.example "; Ui.Click(f, "btnRegister"); },
            Ui.Close,
            f => { codeFocused = f.ActiveControl.Name == "tbSerialNumber"; Ui.Find<TextBox>(f, "tbSerialNumber").Text = "ABCD-1234"; Ui.Click(f, "btnRegister"); },
            Ui.Close,
            f => Ui.Click(f, "btnClose"));

        Assert.Equal(new[] { "JalbevoFormReg", JcLang.GetString("FormRegEmptyEmail"), "JalbevoFormReg", JcLang.GetString("FormRegEmptySerialNumber"),
            "JalbevoFormReg", JcLang.GetString("FormRegInvalidSerialNumber"), "JalbevoFormReg" }, seen);
        Assert.True(emailFocused);
        Assert.True(codeFocused);
        Assert.False(registered);
        Assert.False(shareware.IsRegistered());
    }

    [Fact]
    public void DaysUsedAreCountedWholeAndTheRemainderIsKept()
    {
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 30);
        JalbevoSharewareInfo info = new JalbevoSharewareInfo();
        info.Name = info.Email = info.Code = "";
        info.TrialCount = 30;
        // Worked example: 36 hours ago counts as 1 whole day used, and the last date moves forward
        // by that day, leaving 12 hours for the next count, so a second load sees 30 - 1 = 29
        // days.
        info.LastDate = DateTime.Now.AddHours(-36);
        Ui.Store(shareware.ProductId, info);

        shareware.IsRegistered();

        JalbevoSharewareInfo stored = Ui.Stored(shareware.ProductId);
        Assert.Equal(1, stored.ExpiredCount);
        Assert.InRange((DateTime.Now - stored.LastDate).TotalHours, 11.9, 12.1);
        JalbevoShareware again = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 30);
        again.ProductId = shareware.ProductId;
        again.IsRegistered();
        Assert.Equal(29, again.GetDaysLeft());
    }

    [Fact]
    public void LastDateInTheFutureCountsAsExpired()
    {
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 30);
        JalbevoSharewareInfo info = new JalbevoSharewareInfo();
        info.Name = info.Email = info.Code = "";
        info.TrialCount = 30;
        // A last date three days ahead is expected to count as expired rather than as no time
        // used.
        info.LastDate = DateTime.Now.AddDays(3);
        Ui.Store(shareware.ProductId, info);

        shareware.IsRegistered();

        Assert.True(shareware.IsExpired());
    }

    [Fact]
    public void OldLayoutIsReadWithTheTrialStartedAfresh()
    {
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 14);
        // A record in the old layout keeps its email and check result but restarts the trial at
        // its full 14 days.
        JalbevoSharewareInfo_Old old = new JalbevoSharewareInfo_Old();
        old.Name = "Old User";
        old.Email = "old@jctest.example";
        old.Code = "OLD-1";
        old.CheckValidUserResult = CheckValidUserResult.Refund;
        Ui.Store(shareware.ProductId, old);

        shareware.IsRegistered();

        Assert.Equal("old@jctest.example", shareware.Info.Email);
        Assert.Equal(CheckValidUserResult.Refund, shareware.Info.CheckValidUserResult);
        Assert.Equal(14, shareware.GetDaysLeft());
    }

    [Fact]
    public void TrialRemindersShowOnlyWithinWarningDaysOrWithALimit()
    {
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 30);
        shareware.IsRegistered();

        shareware.WarningDays = 29;
        // A fresh 30-day trial has 30 days left, above WarningDays 29, and no number limit, so
        // neither reminder shows; Wait pumps messages so that a late window would still be caught.
        Assert.Empty(Ui.Drive(() => { shareware.ShowForDate(); shareware.ShowForNumberLimit(); Ui.Wait(0.3); }));
        // At WarningDays 30 the date reminder shows, and a NumberLimit of 5 brings the limit
        // reminder.
        shareware.WarningDays = 30;
        shareware.NumberLimit = 5;
        Assert.Equal(new[] { "JalbevoFormTrial", "JalbevoFormTrial" }, Ui.Drive(() => { shareware.ShowForDate(); shareware.ShowForNumberLimit(); }));
    }

    [Fact]
    public void BuyUrlPrefersMachineThenUserValueThenStoreLink()
    {
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 30);
        shareware.RegNowItem = "123-4";
        shareware.SwregId = "77";
        string regNow = "SOFTWARE\\Digital River\\SoftwarePassport\\" + shareware.Config.Company + "\\" + shareware.Config.Product + "\\0";
        string aff = "SOFTWARE\\" + shareware.Config.Company + "\\" + shareware.Config.Product + "\\0";

        // An empty user value falls through to the link built from RegNowItem; a non-empty user
        // value is used instead, and a machine value wins over both.
        Registry.CurrentUser.CreateSubKey(regNow).SetValue("BuyURL", "");
        Assert.Equal("http://www.regnow.com/softsell/nph-softsell.cgi?item=123-4", shareware.GetBuyUrl());
        Registry.CurrentUser.CreateSubKey(regNow).SetValue("BuyURL", "http://user.example/buy");
        Assert.Equal("http://user.example/buy", shareware.GetBuyUrl());
        Registry.LocalMachine.CreateSubKey(regNow).SetValue("BuyURL", "http://machine.example/buy");
        Assert.Equal("http://machine.example/buy", shareware.GetBuyUrl());

        // For a full version the link is built from SwregId instead, unless the product's own key
        // holds a value.
        shareware.VersionType = JalbevoVersionType.FullVersion;
        Assert.Equal("https://usd.swreg.org/cgi-bin/s.cgi?s=STORE_ID&p=77&v=0&d=0&q=1", shareware.GetBuyUrl());
        Registry.CurrentUser.CreateSubKey(aff).SetValue("BuyURL", "http://aff.example/buy");
        Assert.Equal("http://aff.example/buy", shareware.GetBuyUrl());
    }

    [Fact]
    public void DetectUpdateReachesTheDetectorWithTheConfig()
    {
        // The output must name the product id, URL and configured name and version set in the
        // scenario.
        string output = Ui.Child("detect");

        Assert.Matches("DetectUpdate: product id=JP-7, name=JcTest-\\w+, version=1.0.0, url=http://127.0.0.1/update, version type=1", output);
    }

    [Fact]
    public void OnlineCheckStoresTheRefusal()
    {
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.FullVersion, -1);
        shareware.IsRegistered();

        // An unregistered full version is expected to have its record marked Invalid after the
        // online check.
        shareware.OnlineCheck();

        Assert.Equal(CheckValidUserResult.Invalid, Ui.Stored(shareware.ProductId).CheckValidUserResult);
    }

    [Fact]
    public void TrialDialogRegisterOpensRegistrationAndContinueCloses()
    {
        JalbevoShareware shareware = Ui.Shareware(JalbevoVersionType.TrialFromRegNow, 30);
        shareware.IsRegistered();

        // Register on the trial dialog opens registration, Close there returns to the trial
        // dialog, and Continue closes it.
        var seen = Ui.Drive(shareware.ShowTrial, f => Ui.Click(f, "btnRegister"), f => Ui.Click(f, "btnClose"), f => Ui.Click(f, "btnContinue"));

        Assert.Equal(new[] { "JalbevoFormTrial", "JalbevoFormReg", "JalbevoFormTrial" }, seen);
    }

    [Fact]
    public void InvalidUserDialogShowsItsTextUnderItsCaption()
    {
        using (JalbevoFormInvalidUser form = new JalbevoFormInvalidUser(null, JcLang.GetString("RefundText"), JcLang.GetString("RefundCaption")))
        {
            string text = null;
            Ui.Drive(() => form.ShowDialog(), f => { text = Ui.Find<Label>(f, "lblInfo").Text; f.Close(); });

            Assert.Equal(JcLang.GetString("RefundCaption"), form.Text);
            Assert.Equal(JcLang.GetString("RefundText"), text);
        }
    }
}
