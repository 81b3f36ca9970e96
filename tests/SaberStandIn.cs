using System.Diagnostics;

namespace RalvoTia.Tests
{
    /// <summary>
    /// Runs stubs/SaberEmulator at the port path SerialCore opens, with a memory file of its own,
    /// and keeps the lines it prints.
    /// </summary>
    public sealed class SaberStandIn : IDisposable
    {
        // Memory file: EEPROM, the 38-byte statistics block, the current preset, then flash.
        public const int Statistics = 1024, CurrentPreset = 1062, Flash = 1063;

        public string MemoryPath { get; } = Path.Combine(Path.GetTempPath(), "saber-" + Guid.NewGuid() + ".mem");
        public List<string> Lines { get; } = new List<string>();
        private Process process;

        public SaberStandIn(byte[] memory = null)
        {
            if (memory != null) File.WriteAllBytes(MemoryPath, memory);
        }

        /// <summary>
        /// Plugs the saber in.
        /// </summary>
        public void Start(string version)
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            foreach (var arg in new[] { Path.Combine(AppContext.BaseDirectory, "SaberEmulator.dll"), "--version", version, "--memory", MemoryPath })
                info.ArgumentList.Add(arg);
            var listening = new TaskCompletionSource();
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                lock (Lines) Lines.Add(e.Data);
                if (e.Data.Contains("listening")) listening.TrySetResult();
            };
            process.BeginOutputReadLine();
            if (!listening.Task.Wait(TimeSpan.FromSeconds(30))) throw new TimeoutException("the saber stand-in did not start");
        }

        /// <summary>
        /// Unplugs the saber.
        /// </summary>
        public void Stop()
        {
            if (process == null) return;
            process.Kill();
            process.WaitForExit();
            process = null;
        }

        public int Count(string line)
        {
            lock (Lines) return Lines.Count(l => l.StartsWith(line));
        }

        public byte[] Memory => File.ReadAllBytes(MemoryPath);

        public void Dispose()
        {
            Stop();
            File.Delete(MemoryPath);
        }
    }
}
