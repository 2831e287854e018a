// Runs a command script through the host in a process of its own, as a player would type it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Com.Teltara.MagicaeMundi.Tests
{
    public static class HostRun
    {
        /// <summary>A fresh PlayerPrefs file, so a run starts as a first run unless a test reuses it.</summary>
        public static string NewPrefs()
        {
            return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
        }

        /// <summary>Runs the script's lines and returns everything the host printed.</summary>
        public static string Run(string script, string prefs = null, params string[] options)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, script.Replace("\n    ", "\n").Trim() + "\n");
            string host = typeof(Com.Teltara.MagicaeMundi.Host.Program).Assembly.Location;
            ProcessStartInfo info = new ProcessStartInfo("dotnet")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            info.ArgumentList.Add(host);
            info.ArgumentList.Add(file);
            foreach (string option in options)
            {
                info.ArgumentList.Add(option);
            }
            info.Environment["PLAYERPREFS_PATH"] = prefs ?? NewPrefs();
            using (Process p = Process.Start(info))
            {
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit(120000);
                File.Delete(file);
                return output + error.Result;
            }
        }

        /// <summary>The lines of `show` output for exactly this path and its descendants.</summary>
        public static string[] Lines(string output, string path)
        {
            return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l == path || l.StartsWith(path + ":") || l.StartsWith(path + "/")).ToArray();
        }
    }
}
