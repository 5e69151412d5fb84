/*
 * Starts socat to create two linked raw pseudo-terminals as links in a fresh temp folder, and
 * blocks until both links appear. Dispose kills socat, waits for it to end, then deletes the
 * folder.
 */
using System.Diagnostics;

namespace Tests
{
    /// <summary>
    /// Two linked pseudo-terminals made by socat: bytes written to one end come out of the other.
    /// </summary>
    public sealed class SocatPair : IDisposable
    {
        private readonly Process _socat;
        private readonly string _folder = Directory.CreateTempSubdirectory("pty").FullName;

        public SocatPair()
        {
            End1 = Path.Combine(_folder, "end1");
            End2 = Path.Combine(_folder, "end2");
            // raw with echo=0 passes bytes through unchanged and sends nothing back to the writer.
            _socat = Process.Start(new ProcessStartInfo("socat",
                $"pty,raw,echo=0,link={End1} pty,raw,echo=0,link={End2}"))!;
            var watch = Stopwatch.StartNew();
            // The links appear some time after socat starts, so this polls every 20 ms and gives
            // up after 5000 ms.
            while (!(File.Exists(End1) && File.Exists(End2)))
            {
                if (watch.ElapsedMilliseconds > 5000)
                    throw new TimeoutException("socat made no pty pair");
                Thread.Sleep(20);
            }
        }

        public string End1 { get; }
        public string End2 { get; }

        public void Dispose()
        {
            _socat.Kill();
            // This makes sure socat has ended before its folder is deleted.
            _socat.WaitForExit();
            Directory.Delete(_folder, true);
        }
    }
}
