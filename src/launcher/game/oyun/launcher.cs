/*
 * Starts the game's electron.exe from an oyun folder beside or above the launcher, passing that
 * folder as its argument and the server host, port and path as environment variables. Before
 * launching, a quick HEAD request to the local port picks the loopback host if anything answers
 * there, else the remote host. Missing files or a failed start show an error box instead of
 * throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;

internal static class Launcher
{
    private const string VpsHost = "game-server.example";
    private const string LocalHost = "127.0.0.1";
    private const string ServerPort = "7420";
    private const string ServerPath = "/";

    /// <summary>
    /// Any status from 200 to 499 counts as a local server, including 4xx that arrive as a
    /// WebException; for example a 404 still returns LocalHost, while timeouts, refused connections
    /// and 5xx fall through to VpsHost.
    /// </summary>
    private static string DetectServerHost()
    {
        try
        {
            var request = (HttpWebRequest)WebRequest.Create("http://" + LocalHost + ":" + ServerPort + ServerPath);
            request.Method = "HEAD";
            // Caps the startup delay at 700 ms when nothing listens locally.
            request.Timeout = 700;
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if ((int)response.StatusCode >= 200 && (int)response.StatusCode < 500) return LocalHost;
            }
        }
        catch (WebException exception)
        {
            var response = exception.Response as HttpWebResponse;
            if (response != null && (int)response.StatusCode < 500) return LocalHost;
        }
        catch { }
        return VpsHost;
    }

    private static string FindGameDirectory(string root)
    {
        string local = Path.Combine(root, "oyun");
        if (Directory.Exists(local)) return local;

        string parent = Path.GetFullPath(Path.Combine(root, "..", "oyun"));
        // Returns the nonexistent local path as a fallback, so Main's existence check reports the
        // missing files.
        return Directory.Exists(parent) ? parent : local;
    }

    [STAThread]
    private static void Main()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        string gameDirectory = FindGameDirectory(root);
        string executable = Path.Combine(gameDirectory, "electron.exe");

        if (!File.Exists(executable) || !Directory.Exists(gameDirectory))
        {
            MessageBox.Show(
                "The game files are missing. Extract the complete launcher ZIP before starting the game.",
                "Bleach Online",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error
            );
            return;
        }

        var startInfo = new ProcessStartInfo
        {
            FileName = executable,
            Arguments = "\"" + gameDirectory + "\"",
            WorkingDirectory = root,
            UseShellExecute = false
        };
        startInfo.EnvironmentVariables["BLEACH_SERVER_HOST"] = DetectServerHost();
        startInfo.EnvironmentVariables["BLEACH_SERVER_PORT"] = ServerPort;
        startInfo.EnvironmentVariables["BLEACH_SERVER_PATH"] = ServerPath;

        try
        {
            Process.Start(startInfo);
        }
        catch (Exception exception)
        {
            MessageBox.Show(exception.Message, "Bleach Online", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
