// Stand-in for the AltoHttp package, which the package registry does not serve: only the
// members the encoder calls. It streams the URL into the file, counting bytes as they arrive,
// and raises its events on the SynchronizationContext that called Start.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace AltoHttp
{
    public class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs(double progress, double speedInBytes)
        {
            Progress = progress;
            SpeedInBytes = speedInBytes;
        }

        // Percent of the whole file, 0 while the length is unknown.
        public double Progress { get; }

        // Bytes a second since the download began.
        public double SpeedInBytes { get; }
    }

    public class HttpDownloader
    {
        private readonly string url;
        private readonly string path;

        public HttpDownloader(string url, string path)
        {
            this.url = url;
            this.path = path;
        }

        public long TotalBytesReceived { get; private set; }

        public event EventHandler DownloadCompleted;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public void Start()
        {
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            Task.Run(() => Download(context));
        }

        private async Task Download(SynchronizationContext context)
        {
            try
            {
                using (var client = new HttpClient())
                using (HttpResponseMessage response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
                {
                    response.EnsureSuccessStatusCode();
                    long length = response.Content.Headers.ContentLength ?? 0;
                    Stopwatch clock = Stopwatch.StartNew();
                    using (Stream input = await response.Content.ReadAsStreamAsync())
                    using (FileStream output = File.Create(path))
                    {
                        byte[] buffer = new byte[81920];
                        int read;
                        while ((read = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
                        {
                            await output.WriteAsync(buffer, 0, read);
                            TotalBytesReceived += read;
                            var args = new ProgressChangedEventArgs(
                                length > 0 ? TotalBytesReceived * 100d / length : 0,
                                TotalBytesReceived / Math.Max(clock.Elapsed.TotalSeconds, 0.001));
                            context.Post(_ => ProgressChanged?.Invoke(this, args), null);
                        }
                    }
                }
                context.Post(_ => DownloadCompleted?.Invoke(this, EventArgs.Empty), null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Download failed: " + ex.Message);
            }
        }
    }
}
