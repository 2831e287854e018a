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

        /// <summary>Runs the script's lines and returns everything the host printed. An option NAME=VALUE sets
        /// an environment variable of the host's instead.</summary>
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
                if (!option.StartsWith("--") && option.Contains('='))
                {
                    info.Environment[option.Split('=')[0]] = option.Substring(option.IndexOf('=') + 1);
                }
                else
                {
                    info.ArgumentList.Add(option);
                }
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

        /// <summary>What each `show` printed, in order.</summary>
        public static string[][] Shows(string output)
        {
            return output.Replace("\r", "").Split("\n> ").Where(b => b.StartsWith("show")).Select(b => b.Split('\n').Skip(1).Where(l => l != "").ToArray()).ToArray();
        }

        /// <summary>The lines printed by each run of the command `command` (e.g. "show Screen").</summary>
        public static string[][] Shows(string output, string command)
        {
            return output.Split("> " + command + "\n").Skip(1).Select(b => b.Split('\n').TakeWhile(l => l != "" && !l.StartsWith("> ")).ToArray()).ToArray();
        }
    }
}
