/*
 * Runs the update check against a local HTTP server that serves the stubs/update-server folder,
 * with the versions URL setting pointed at it. Each test picks a free loopback port. The first
 * starts python3's http.server there and polls until the port accepts a connection. The second
 * leaves the port unserved, so the request fails. Dispose stops the server and deletes the
 * registry keys the check wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SellaTo.Settings;
using SellaTo.UpdateNotification;
using Xunit;

namespace Tests.UpdateCheck
{
  /// <summary>
  /// The update check against the stand-in of stubs/update-server, which the setting
  /// SolteniaVersionsTxtUrl points it at; the code's own address is never called.
  /// </summary>
  [Collection("Registry")]
  public class UpdateCheckTests : IDisposable
  {
    /// <summary>
    /// Stays null in tests that start no server.
    /// </summary>
    private Process server;

    private static int FreePort()
    {
      // Port 0 lets the system choose a free port.
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      // Stopped at once so the server process can bind the port.
      listener.Stop();
      return port;
    }

    /// <summary>Starts python3's http.server on the stand-in's folder and waits until it answers.</summary>
    private void StartServer(int port)
    {
      string folder = AppDomain.CurrentDomain.BaseDirectory;
      // Climbs parent folders from the build output until one contains stubs/update-server.
      while (!Directory.Exists(Path.Combine(folder, "stubs", "update-server")))
        folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
      this.server = Process.Start(new ProcessStartInfo("python3", $"-m http.server --bind 127.0.0.1 {port} --directory \"{Path.Combine(folder, "stubs", "update-server")}\"")
        { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
      // Retries every 100 ms. After 10 seconds the filter stops catching, and the SocketException
      // fails the test.
      for (var waited = Stopwatch.StartNew(); ; System.Threading.Thread.Sleep(100))
      {
        try { using (new TcpClient("127.0.0.1", port)) return; }
        catch (SocketException) when (waited.ElapsedMilliseconds < 10000) { }
      }
    }

    public void Dispose()
    {
      // Killing an exited process would throw, hence the check.
      if (this.server != null && !this.server.HasExited)
        this.server.Kill();
      this.server?.Dispose();
      // Runs even when the test failed, so other registry tests start without leftover keys.
      TestRegistry.DeleteSoltenia();
    }

    [Fact]
    public void CheckForUpdatesReportsTheNewestMinorAndMajorVersionOfTheStandIn()
    {
      int port = FreePort();
      this.StartServer(port);
      UserData.SolteniaVersionsTxtUrl = $"http://127.0.0.1:{port}/soltenia_versions.txt";

      var service = new UpdateNotificationService(new Version(1, 0, 0));
      service.CheckForUpdates();

      Assert.Equal(new Version(1, 1, 0), service.NewMinorVersion);
      Assert.Equal(new Version(2, 0, 0), service.NewMajorVersion);
      // The check stores the time it ran in the registry, and it must be within the last minute.
      Assert.True(UpdateNotificationService.LoadCheckForUpdatesDateFromRegistry() > System.DateTime.Now.AddMinutes(-1));
    }

    [Fact]
    public void WhenNothingAnswersBothStayEmpty()
    {
      // Nothing listens on the fresh port, so the connection is refused.
      UserData.SolteniaVersionsTxtUrl = $"http://127.0.0.1:{FreePort()}/soltenia_versions.txt";

      var service = new UpdateNotificationService(new Version(1, 0, 0));
      service.CheckForUpdates();

      // A failed download sets neither version and does not throw.
      Assert.Null(service.NewMinorVersion);
      Assert.Null(service.NewMajorVersion);
    }
  }
}
