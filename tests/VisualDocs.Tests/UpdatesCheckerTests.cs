using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
      CheckerResponse response = checkAgainstPortal(AssemblyInfoCollector.RELEASENUMBER);
      Assert.Equal(CheckerResponse.CheckerResponseType.UpToDate, response.m_type);
    }

    [Fact]
    public void portalWithNewerReleaseAnswersOutOfDateWithTheNumber()
    {
      CheckerResponse response = checkAgainstPortal("99.0.0.0");
      Assert.Equal(CheckerResponse.CheckerResponseType.OutOfDate, response.m_type);
      Assert.Equal("99.0.0.0", response.m_latestVDReleaseNumber);
    }

    [Fact]
    public void noPortalListeningAnswersNoConnection()
    {
      CheckerResponse response = checkWithPortalAt("http://127.0.0.1:" + freeLoopbackPort());
      Assert.Equal(CheckerResponse.CheckerResponseType.NoConnection, response.m_type);
    }

    private static CheckerResponse checkAgainstPortal(string releaseNumber)
    {
      string url = "http://127.0.0.1:" + freeLoopbackPort();
      string portal = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicensingPortal.exe");
      ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + portal + "\" " + url + "/ " + releaseNumber)
        { UseShellExecute = false, RedirectStandardOutput = true };
      using (Process process = Process.Start(start))
      {
        try
        {
          Assert.StartsWith("listening on", process.StandardOutput.ReadLine());
          return checkWithPortalAt(url);
        }
        finally
        {
          if (!process.HasExited) process.Kill();
          process.WaitForExit();
        }
      }
    }

    private static CheckerResponse checkWithPortalAt(string url)
    {
      Environment.SetEnvironmentVariable("VISUALDOCS_PORTAL_URL", url);
      try { return UpdatesChecker.checkForUpdates(); }
      finally { Environment.SetEnvironmentVariable("VISUALDOCS_PORTAL_URL", null); }
    }

    private static int freeLoopbackPort()
    {
      TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
    }
  }
}
