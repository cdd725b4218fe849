/*
 * Loads the package in a TestHost and checks it as the host sees it: when its four menu commands
 * are available, how the bar's tool window shows and hides, what an unsupported, used-up or
 * expired licence does, the licence file's round trip, and pinned tabs surviving a solution close
 * and reopen. The TestHost timer closes modal windows and records each one in Modals by type name
 * and caption. Tests therefore assert on that list instead of working the dialogs.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using Devenv;
using EnvDTE;
using VisualDocs.Info;
using Xunit;

namespace VisualDocs.Tests
{
  /// <summary>The package as the host loads it: commands, UI context, the bar's tool window, licence, solution options.</summary>
  public class PackageTests
  {
    /// <summary>
    /// Menu text of the toggle command; both runCommand and the availability lookup find commands
    /// by this text.
    /// </summary>
    private const string ShowHide = "Show/Hide Document Bar";

    [Fact]
    public void commandsAreRegisteredAndShowOnlyWhileADocumentIsOpen()
    {
      using (TestHost t = new TestHost())
      {
        string[] commands = { ShowHide, "Options...", "Register...", "About..." };
        // Finds each command's id by its menu text, asks the menu command service for that
        // command, then asks the host whether it would show it. A command the service lacks counts
        // as unavailable.
        Func<bool[]> available = () => Ui.run(() => commands.Select(c =>
        {
          MenuCommand command = ((IMenuCommandService)t.Host.GetService(typeof(IMenuCommandService))).FindCommand(t.Host.Commands.First(i => i.Text == c).Id);
          return command != null && t.Host.isAvailable(command);
        }).ToArray());
        // No document is open yet, so every command is unavailable.
        Assert.All(available(), Assert.False);
        Document d = t.open("a.cs");
        Assert.All(available(), Assert.True);
        Ui.run(() => d.Close());
        Assert.All(available(), Assert.False);
      }
    }

    [Fact]
    public void firstDocumentShowsTheBarAndShowHideTogglesIt()
    {
      using (TestHost t = new TestHost())
      {
        Assert.False(t.BarVisible);
        t.open("a.cs");
        t.open("b.cs");
        Assert.True(t.BarVisible);
        Assert.Equal(new[] { "a", "b" }, t.tabs(false));
        // runCommand returns true here. The first toggle hides the bar and the second shows it
        // again.
        Assert.True(Ui.run(() => t.Host.runCommand(ShowHide)));
        Assert.False(t.BarVisible);
        Ui.run(() => t.Host.runCommand(ShowHide));
        Assert.True(t.BarVisible);
        // Showing and toggling the bar raise no modal window.
        Assert.Empty(t.Modals);
      }
    }

    [Fact]
    public void unlicensedBarShowsTheActivationMessageAndRegistrationPageInstead()
    {
      using (TestHost t = new TestHost(licensed: false))
      {
        t.open("a.cs");
        // Lets the queued UI work run so the modal windows raised by opening the document get
        // shown and recorded.
        Ui.settle();
        Assert.False(t.BarVisible);
        // Two modals are recorded, and the second is the configuration dialog.
        Assert.Equal(2, t.Modals.Count);
        Assert.Contains("ConfigurationDialog", t.Modals[1]);
      }
    }

    [Fact]
    public void licenceChecksRefuseUnsupportedUsedUpAndExpiredLicences()
    {
      using (TestHost t = new TestHost())
      {
        ActivationData a = t.Solution.getActivationData();
        Assert.True(Ui.run(() => a.checkLicense(t.Solution, false)));
        // An unsupported licence type value makes the check fail.
        a.m_licenseType = (ActivationData.LicenseType)17;
        Assert.False(Ui.run(() => a.checkLicense(t.Solution, false)));
        t.license(ActivationData.LicenseType.Free);
        // A Free licence fails with zero usage left and passes again with an hour left.
        a.m_usageLimitTimer.m_remainingUsage = TimeSpan.Zero;
        Assert.False(Ui.run(() => a.checkLicense(t.Solution, false)));
        a.m_usageLimitTimer.m_remainingUsage = TimeSpan.FromHours(1);
        Assert.True(Ui.run(() => a.checkLicense(t.Solution, false)));
        Ui.run(() => a.m_usageLimitTimer.stopConsumingUsage());
        // A Premium licence that expired yesterday fails, and the failed check also sets the type
        // to Unlicensed.
        t.license(ActivationData.LicenseType.Premium, -1);
        Assert.False(Ui.run(() => a.checkLicense(t.Solution, false)));
        Assert.Equal(ActivationData.LicenseType.Unlicensed, a.m_licenseType);
      }
    }

    [Fact]
    public void aFreeLicenceHidesTheBarWhenTheDaysUsageRunsOut()
    {
      using (TestHost t = new TestHost())
      {
        t.license(ActivationData.LicenseType.Free);
        // With one second of usage left, 1.5 seconds of settling use it up. The bar is then
        // hidden, remaining usage reads zero and the configuration dialog has been shown.
        t.Solution.getActivationData().m_usageLimitTimer.m_remainingUsage = TimeSpan.FromSeconds(1);
        t.open("a.cs");
        Assert.True(t.BarVisible);
        Ui.settle(1500);
        Assert.False(t.BarVisible);
        Assert.Equal(TimeSpan.Zero, t.Solution.getActivationData().m_usageLimitTimer.m_remainingUsage);
        Assert.Contains(t.Modals, m => m.StartsWith("ConfigurationDialog"));
      }
    }

    [Fact]
    public void theLicenceIsSavedEncryptedAndLoadedBack()
    {
      using (TestHost t = new TestHost())
      {
        ActivationData saved = t.Solution.getActivationData();
        saved.m_licensedTo = "Test User";
        saved.m_registrationKey = "KEY-1";
        saved.saveToFile();
        // TestHost points XDG_DATA_HOME at its folder's appdata directory, so the licence file is
        // written there.
        string file = Path.Combine(t.Folder, "appdata", "VisualDocs", "visualdocs.dat");
        // The licensee's name must not appear as plain text in the file.
        Assert.DoesNotContain("Test User", File.ReadAllText(file));
        ActivationData loaded = new ActivationData();
        loaded.loadFromFile();
        // The type reads back as Premium because the TestHost licenses itself as Premium.
        Assert.Equal(new object[] { ActivationData.LicenseType.Premium, "Test User", "KEY-1", saved.m_expirationDate },
          new object[] { loaded.m_licenseType, loaded.m_licensedTo, loaded.m_registrationKey, loaded.m_expirationDate });
      }
    }

    [Fact]
    public void optionsRegisterAndAboutOpenTheDialog()
    {
      using (TestHost t = new TestHost())
      {
        t.open("a.cs");
        foreach (string command in new[] { "Options...", "Register...", "About..." })
          Assert.True(Ui.run(() => t.Host.runCommand(command)));
        // Each of the three commands opens the configuration dialog once as a modal.
        Assert.Equal(3, t.Modals.Count(m => m.StartsWith("ConfigurationDialog")));
      }
    }

    [Fact]
    public void pinnedTabsSurviveClosingAndReopeningTheSolution()
    {
      using (TestHost t = new TestHost())
      {
        t.open("a.cs");
        t.open("b.cs");
        Ui.run(() => t.tab("b").pin());
        string solution = Path.Combine(t.Folder, "Test.sln");
        // Closing the solution writes the .suo file beside the .sln file and empties the bar's
        // tabs.
        Assert.True(Ui.run(() => t.Host.closeSolution()));
        Assert.True(File.Exists(solution + ".suo"));
        Assert.Empty(t.tabs(false));
        // After reopening, b is pinned again as soon as its document opens, while a stays
        // floating.
        Ui.run(() => t.Host.openSolution(solution));
        t.open("a.cs");
        t.open("b.cs");
        Assert.Equal(new[] { "b" }, t.tabs(true));
        Assert.Equal(new[] { "a" }, t.tabs(false));
      }
    }
  }
}
