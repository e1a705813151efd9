using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Tests
{
    /// <summary>
    /// One run of the host, as a player would start it, on its own saved data: what it printed, the tree of its
    /// last show, and the saved data after.
    /// </summary>
    public sealed class GameRun
    {
        public static readonly int Today = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);

        readonly List<string> shown;

        public GameRun(string prefs, params string[] commands)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, prefs);
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            start.ArgumentList.Add(typeof(Host.Program).Assembly.Location);
            start.ArgumentList.Add("--prefs");
            start.ArgumentList.Add(file);
            using (Process host = Process.Start(start))
            {
                host.StandardInput.Write(string.Join("\n", commands) + "\n");
                host.StandardInput.Close();
                Output = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
            }
            Prefs = File.ReadAllLines(file).Where(l => l.Contains('='))
                .ToDictionary(l => l.Split('=')[0], l => int.Parse(l.Split('=')[1]));
            File.Delete(file);
            Xunit.Assert.DoesNotContain("exception:", Output);
            List<string> lines = Output.Split('\n').ToList();
            shown = lines.Skip(lines.LastIndexOf("> show") + 1).TakeWhile(l => !l.StartsWith("> ")).ToList();
        }

        public string Output { get; }

        public Dictionary<string, int> Prefs { get; }

        /// <summary>
        /// The n-th shown line of that object, trimmed: its name, position, texts and sprites; null if not shown.
        /// </summary>
        public string Line(string name, int n = 1)
        {
            int at = IndexOf(name, n);
            return at < 0 ? null : shown[at].Trim();
        }

        /// <summary>
        /// The shown lines below that object, trimmed.
        /// </summary>
        public List<string> Under(string name, int n = 1)
        {
            int at = IndexOf(name, n);
            return shown.Skip(at + 1).TakeWhile(l => Indent(l) > Indent(shown[at])).Select(l => l.Trim()).ToList();
        }

        int IndexOf(string name, int n)
        {
            return shown.Select((line, i) => (line: line.Trim(), i))
                .Where(p => p.line == name || p.line.StartsWith(name + " ")).Select(p => p.i).Skip(n - 1).DefaultIfEmpty(-1).First();
        }

        static int Indent(string line)
        {
            return line.Length - line.TrimStart().Length;
        }
    }
}
