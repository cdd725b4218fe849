using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Windows.Forms;
using VisualDocs.Configuration_UI;
using VisualDocs.Info;
using Xunit;

namespace VisualDocs.Tests
{
  /// <summary>The update check against the licensing portal stand-in, started on a free loopback port.</summary>
  public class UpdatesCheckerTests
  {
    [Fact]
    public void portalWithOurReleaseAnswersUpToDate()
    {
      // A portal reporting this build's own release number makes the check answer UpToDate.
      CheckerResponse response = checkAgainstPortal(AssemblyInfoCollector.RELEASENUMBER);
      Assert.Equal(CheckerResponse.CheckerResponseType.UpToDate, response.m_type);
    }

    [Fact]
    public void portalWithNewerReleaseAnswersOutOfDateWithTheNumber()
    {
      // A higher release number makes the check answer OutOfDate and is passed back in the
      // response.
      CheckerResponse response = checkAgainstPortal("99.0.0.0");
      Assert.Equal(CheckerResponse.CheckerResponseType.OutOfDate, response.m_type);
      Assert.Equal("99.0.0.0", response.m_latestVDReleaseNumber);
    }

    [Fact]
    public void noPortalListeningAnswersNoConnection()
    {
      // Nothing listens on a port that was just found free, so the request cannot connect.
      CheckerResponse response = checkWithPortalAt("http://127.0.0.1:" + freeLoopbackPort());
      Assert.Equal(CheckerResponse.CheckerResponseType.NoConnection, response.m_type);
    }

    private static CheckerResponse checkAgainstPortal(string releaseNumber)
    {
      using (Portal portal = new Portal(releaseNumber))
      {
        // The response is returned before the using block disposes the portal.
        return checkWithPortalAt(portal.Url);
      }
    }

    [Fact]
    public void anOutOfDateReleaseIsShownAtStartUp()
    {
      using (Portal portal = new Portal("99.0.0.0"))
      {
        Environment.SetEnvironmentVariable("VISUALDOCS_PORTAL_URL", portal.Url);
        using (TestHost t = new TestHost())
        {
          // Loading the package while a newer release is out leaves a visible UpdatesCheckerBox.
          // The test then closes it itself on the UI thread before the host is disposed.
          Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is UpdatesCheckerBox && f.Visible);
          Ui.run(() => Application.OpenForms.Cast<Form>().OfType<UpdatesCheckerBox>().ToList().ForEach(f => f.Close()));
        }
      }
    }

    [Fact]
    public void activationOfAKeyIsRefusedByThePortal()
    {
      using (Portal portal = new Portal(AssemblyInfoCollector.RELEASENUMBER))
      {
        Environment.SetEnvironmentVariable("VISUALDOCS_PORTAL_URL", portal.Url);
        using (TestHost t = new TestHost(licensed: false))
        {
          ActivationData activationData = t.Solution.getActivationData();
          // The portal refuses the key, so validate returns false, the type stays Unlicensed and
          // exactly one modal is recorded.
          Assert.False(Ui.run(() => activationData.validate("AAAA-BBBB-CCCC-DDDD")));
          Assert.Equal(ActivationData.LicenseType.Unlicensed, activationData.m_licenseType);
          Assert.Single(t.Modals);
        }
      }
    }

    /// <summary>The licensing portal stand-in, started on a free loopback port.</summary>
    private sealed class Portal : IDisposable
    {
      private readonly Process m_process;
      /// <summary>
      /// The URL is fixed at construction from a free port and is handed to the portal on its
      /// command line.
      /// </summary>
      public readonly string Url = "http://127.0.0.1:" + freeLoopbackPort();

      public Portal(string releaseNumber)
      {
        string portal = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicensingPortal.exe");
        // The arguments are the quoted executable path, the URL with a trailing slash, and the
        // release number the portal should report.
        m_process = Process.Start(new ProcessStartInfo("mono", "\"" + portal + "\" " + Url + "/ " + releaseNumber)
          { UseShellExecute = false, RedirectStandardOutput = true });
        // Reading the first output line blocks until the portal says it is listening, so any
        // request made after construction finds it ready.
        Assert.StartsWith("listening on", m_process.StandardOutput.ReadLine());
      }

      public void Dispose()
      {
        Environment.SetEnvironmentVariable("VISUALDOCS_PORTAL_URL", null);
        // Kills the portal only if it still runs, then waits for it to exit before the handle is
        // released.
        if (!m_process.HasExited) m_process.Kill();
        m_process.WaitForExit();
        m_process.Dispose();
      }
    }

    private static CheckerResponse checkWithPortalAt(string url)
    {
      Environment.SetEnvironmentVariable("VISUALDOCS_PORTAL_URL", url);
      // The finally block clears the variable even when the check throws.
      try { return UpdatesChecker.checkForUpdates(); }
      finally { Environment.SetEnvironmentVariable("VISUALDOCS_PORTAL_URL", null); }
    }

    private static int freeLoopbackPort()
    {
      // Port 0 lets the system choose a free port. The listener stops at once so the port can be
      // handed on.
      TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
    }
  }
}
