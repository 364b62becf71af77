/*
 * Works as a two-slot video encoding worker in a Windows Forms window. Timers ask a management
 * host for a video, download it into origin, encode it with ffmpeg to 480, 720 and 1080 heights in
 * encoder, and post each copy to a storage server the host names. Slot 1 and slot 2 keep parallel
 * sets of fields, shown on the form's controls. Progress is carried by integer status fields:
 * processStatus1 and processStatus2 hold a slot's stage, and one status_encoder field per slot and
 * height holds each copy's state; timer handlers read them and the async methods write them.
 * Encoder_Load must run first, since it reads name.txt, proxy.txt and domain.txt into the fields
 * that the request addresses and proxies are built from.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AltoHttp;
using System.Net;
using System.Diagnostics;

namespace encoder
{
    public partial class Encoder : Form
    {
        /// <summary>
        /// Holds the downloader most recently started by GetVideo; each fetch replaces it with a
        /// new one.
        /// </summary>
        private HttpDownloader httpDownloader;
        /// <summary>
        /// Worker number read from name.txt; requests send it as "g" plus the number, and
        /// callFinishUploadGoogle sends "eg" plus the number.
        /// </summary>
        private string sv_name;
        private string domain;
        /// <summary>
        /// Proxy host, port, user and password come from the four colon-separated parts of the
        /// first line of proxy.txt, and stay null when that line is empty.
        /// </summary>
        private string host_proxy;
        private string port_proxy;
        private string user_proxy;
        private string password_proxy;
        /// <summary>
        /// Cap on concurrent ffmpeg runs across both slots, compared with numberEncoder in
        /// EncodeFile and changed by btn_set_task_Click; lowering it only stops new encodes from
        /// starting.
        /// </summary>
        private int max_task_encoder = 3;
        /// <summary>
        /// Encodes running now: EncodeVideo adds one before starting ffmpeg and removes one when
        /// the run ends, whatever its exit code.
        /// </summary>
        private int numberEncoder = 0;
        /// <summary>
        /// Uploads in progress: UploadVideo adds one and each outcome in UploadVideo or
        /// postFileStorage removes one; btn_reset_storage_Click zeroes it and Reset_file_Tick
        /// clamps it to zero if it went negative.
        /// </summary>
        private int numberStorage = 0;
        private int reset_r2 = 0;
        /// <summary>
        /// Shared by both slots: 1 from the moment FetchVideo claims a fetch until the download
        /// completes, the URL fails its check, or a checkDownFile tick gives up, so only one slot
        /// fetches or downloads at a time.
        /// </summary>
        private int status_download = 0;
        private int count_g1 = 0, count_g2 = 0, count_g3 = 0;

        /// <summary>
        /// Slot 1 stage: 0 free, 1 fetching or downloading, 2 downloaded and ready to encode, 10
        /// every copy has finished or failed encoding; Reset_file_Tick sets it back to 0.
        /// </summary>
        private int processStatus1 = 0;
        /// <summary>
        /// Per-copy status for slot 1: 0 waiting, 1 encoding, 2 encoded and waiting for an upload
        /// (set again after an upload fails), 3 uploading, 4 a failed finish call, 10 encode
        /// failed, 12 stored, 19 an encode failure marked by Encoder_Failed_Tick.
        /// </summary>
        private int status_encoder480_1 = 0, status_encoder720_1 = 0, status_encoder1080_1 = 0;
        private int horizontal_1 = 0;
        private string bitVideo_1 = "";
        private int duration_1 = 0;
        /// <summary>
        /// The origin name and video ID hold "no" while the slot is empty.
        /// </summary>
        private string originVideo1 = "no";
        private string videoID1 = "no";
        private string format1 = "mp4";
        private string svUpload1 = "no";
        /// <summary>
        /// Upload URLs hold "no" until GetStorage stores a server; UploadVideo reads "no" as no
        /// server found.
        /// </summary>
        private string urlDownload1 = "no";
        private string urlUpload480_1 = "no", urlUpload720_1 = "no", urlUpload1080_1 = "no";
        /// <summary>
        /// Storage path sent with each upload, "0" while unset.
        /// </summary>
        private string path480_1 = "0", path720_1 = "0", path1080_1 = "0";
        private string sv_google_480_1 = "0", sv_google_720_1 = "0", sv_google_1080_1 = "0";
        /// <summary>
        /// Set to 1 to make Reset_file_Tick clear slot 1 on its next tick whatever the copy
        /// statuses are; GetVideo sets it when the download URL fails its check.
        /// </summary>
        private int reset_file_1 = 0;
        /// <summary>
        /// Counts checkDownFile1_Tick ticks during which slot 1 is fetching but has no video stored
        /// yet.
        /// </summary>
        private int checkFile1 = 0;
        private int restartFile1 = 0;
        /// <summary>
        /// Last whole-number download percent for slot 1, written by
        /// HttpDownloader_ProgressChanged.
        /// </summary>
        private int percentDownload_1 = 0;

        /// <summary>
        /// Slot 2 mirrors slot 1 field for field, with the same values and meanings.
        /// </summary>
        private int processStatus2 = 0;
        private int status_encoder480_2 = 0, status_encoder720_2 = 0, status_encoder1080_2 = 0;
        private int horizontal_2 = 0;
        private string bitVideo_2 = "";
        private int duration_2 = 0;
        private string originVideo2 = "no";
        private string videoID2 = "no";
        private string format2 = "mp4";
        private string svUpload2 = "no";
        private string urlDownload2 = "no";
        private string urlUpload480_2 = "no", urlUpload720_2 = "no", urlUpload1080_2 = "no";
        private string path480_2 = "0", path720_2 = "0", path1080_2 = "0";
        private string sv_google_480_2 = "0", sv_google_720_2 = "0", sv_google_1080_2 = "0";
        private int reset_file_2 = 0;
        private int checkFile2 = 0;
        private int restartFile2 = 0;
        private int percentDownload_2 = 0;

        public Encoder()
        {
            InitializeComponent();
        }

        private void Encoder_Load(object sender, EventArgs e)
        {
            // Each reader opens its file directly, so a missing file throws here and the steps
            // after it in this handler do not run.
            getName();
            getProxy();
            getDomain();
            // Downloads are written into origin and encodes into encoder.
            Directory.CreateDirectory("origin");
            Directory.CreateDirectory("encoder");
        }

        /// <summary>
        /// Reports a stored copy to the sv host's addCopyR2 endpoint through the configured proxy
        /// with a 300-second timeout. A success status marks the copy stored through UpdateStatus.
        /// A failure status, a request error, a timeout, a cancellation or any other exception sets
        /// that copy's status to 4 and leaves the labels as they were.
        /// </summary>
        public async Task callFinishUploadR2(string sv, string videoID, string originVideo, int quality, int numberFile, string sv_r2)
        {
            // The sv argument picks the subdomain, and videoID, originVideo, quality, sv_r2 and
            // the domain field go into the query as they are, e.g. sv "s1" and quality 720 send
            // quality=720 to the s1 host.
            string url = $"https://{sv}.videohost.example/addCopyR2?videoID={videoID}&originVideo={originVideo}&quality={quality}&sv={sv_r2}&domain={domain}";
            // A new proxy is built on each call from the proxy fields; a null user or password
            // becomes an empty string.
            var proxy = new WebProxy
            {
                Address = new Uri($"http://{host_proxy}:{port_proxy}"),
                BypassProxyOnLocal = false,
                UseDefaultCredentials = false,
                Credentials = new NetworkCredential(userName: user_proxy ?? "", password: password_proxy ?? ""),
            };

            // Tạo HttpClientHandler để cấu hình proxy
            var httpClientHandler = new HttpClientHandler
            {
                Proxy = proxy,
                UseProxy = true
            };
            // Disposing the client at the end of this block also disposes the handler it was
            // given.
            using (var client = new HttpClient(httpClientHandler))
            {
                // Cấu hình timeout là 300 giây
                client.Timeout = TimeSpan.FromSeconds(300);
                try
                {

                    // Gửi yêu cầu GET
                    HttpResponseMessage response = await client.GetAsync(url);

                    // Kiểm tra xem yêu cầu có thành công không
                    if (response.IsSuccessStatusCode)
                    {
                        // Lấy nội dung phản hồi JSON
                        string jsonResponse = await response.Content.ReadAsStringAsync();
                        // Status 12 is the stored state that Reset_file_Tick waits for before
                        // clearing the slot.
                        UpdateStatus(quality, numberFile, "Finish", Color.Green, 12);
                    }
                    else
                    {
                        // Only slot numbers 1 and 2 with heights 480, 720 and 1080 match; any
                        // other pair leaves every status unchanged.
                        if (numberFile == 1)
                        {
                            if (quality == 480) status_encoder480_1 = 4;
                            if (quality == 720) status_encoder720_1 = 4;
                            if (quality == 1080) status_encoder1080_1 = 4;
                        }
                        if (numberFile == 2)
                        {
                            if (quality == 480) status_encoder480_2 = 4;
                            if (quality == 720) status_encoder720_2 = 4;
                            if (quality == 1080) status_encoder1080_2 = 4;
                        }
                    }

                }
                catch (HttpRequestException ex)
                {
                    if (numberFile == 1)
                    {
                        if (quality == 480) status_encoder480_1 = 4;
                        if (quality == 720) status_encoder720_1 = 4;
                        if (quality == 1080) status_encoder1080_1 = 4;
                    }
                    if (numberFile == 2)
                    {
                        if (quality == 480) status_encoder480_2 = 4;
                        if (quality == 720) status_encoder720_2 = 4;
                        if (quality == 1080) status_encoder1080_2 = 4;
                    }
                }
                catch (TaskCanceledException ex)
                {
                    // Kiểm tra xem thời gian chờ có bị vượt quá không
                    if (ex.InnerException is TimeoutException)
                    {
                        if (numberFile == 1)
                        {
                            if (quality == 480) status_encoder480_1 = 4;
                            if (quality == 720) status_encoder720_1 = 4;
                            if (quality == 1080) status_encoder1080_1 = 4;
                        }
                        if (numberFile == 2)
                        {
                            if (quality == 480) status_encoder480_2 = 4;
                            if (quality == 720) status_encoder720_2 = 4;
                            if (quality == 1080) status_encoder1080_2 = 4;
                        }    
                    }
                    else
                    {
                        if (numberFile == 1)
                        {
                            if (quality == 480) status_encoder480_1 = 4;
                            if (quality == 720) status_encoder720_1 = 4;
                            if (quality == 1080) status_encoder1080_1 = 4;
                        }
                        if (numberFile == 2)
                        {
                            if (quality == 480) status_encoder480_2 = 4;
                            if (quality == 720) status_encoder720_2 = 4;
                            if (quality == 1080) status_encoder1080_2 = 4;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (numberFile == 1)
                    {
                        if (quality == 480) status_encoder480_1 = 4;
                        if (quality == 720) status_encoder720_1 = 4;
                        if (quality == 1080) status_encoder1080_1 = 4;
                    }
                    
                    if (numberFile == 2)
                    {
                        if (quality == 480) status_encoder480_2 = 4;
                        if (quality == 720) status_encoder720_2 = 4;
                        if (quality == 1080) status_encoder1080_2 = 4;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as callFinishUploadR2, but against addCopyVideo and without the domain. The
        /// copy is named by "eg", sv_name, a hyphen and sv_google, e.g. sv_name "7" and sv_google
        /// "3" send sv=eg7-3.
        /// </summary>
        public async Task callFinishUploadGoogle(string sv, string videoID, string originVideo, int quality, int numberFile, string sv_google)
        {
            string url = $"https://{sv}.videohost.example/addCopyVideo?videoID={videoID}&originVideo={originVideo}&quality={quality}&sv=eg{sv_name}-{sv_google}";
            var proxy = new WebProxy
            {
                Address = new Uri($"http://{host_proxy}:{port_proxy}"),
                BypassProxyOnLocal = false,
                UseDefaultCredentials = false,
                Credentials = new NetworkCredential(userName: user_proxy ?? "", password: password_proxy ?? ""),
            };

            // Tạo HttpClientHandler để cấu hình proxy
            var httpClientHandler = new HttpClientHandler
            {
                Proxy = proxy,
                UseProxy = true
            };
            using (var client = new HttpClient(httpClientHandler))
            {
                // Cấu hình timeout là 300 giây
                client.Timeout = TimeSpan.FromSeconds(300);
                try
                {
                    // Gửi yêu cầu GET
                    HttpResponseMessage response = await client.GetAsync(url);

                    // Kiểm tra xem yêu cầu có thành công không
                    if (response.IsSuccessStatusCode)
                    {
                        // Lấy nội dung phản hồi JSON
                        string jsonResponse = await response.Content.ReadAsStringAsync();
                        UpdateStatus(quality, numberFile, "Finish", Color.Green, 12);
                    }
                    else
                    {
                        if (numberFile == 1)
                        {
                            if (quality == 480) status_encoder480_1 = 4;
                            if (quality == 720) status_encoder720_1 = 4;
                            if (quality == 1080) status_encoder1080_1 = 4;
                        }
                        if (numberFile == 2)
                        {
                            if (quality == 480) status_encoder480_2 = 4;
                            if (quality == 720) status_encoder720_2 = 4;
                            if (quality == 1080) status_encoder1080_2 = 4;
                        }
                    }

                }
                catch (HttpRequestException ex)
                {
                    if (numberFile == 1)
                    {
                        if (quality == 480) status_encoder480_1 = 4;
                        if (quality == 720) status_encoder720_1 = 4;
                        if (quality == 1080) status_encoder1080_1 = 4;
                    }
                    if (numberFile == 2)
                    {
                        if (quality == 480) status_encoder480_2 = 4;
                        if (quality == 720) status_encoder720_2 = 4;
                        if (quality == 1080) status_encoder1080_2 = 4;
                    }
                }
                catch (TaskCanceledException ex)
                {
                    // Kiểm tra xem thời gian chờ có bị vượt quá không
                    if (ex.InnerException is TimeoutException)
                    {
                        if (numberFile == 1)
                        {
                            if (quality == 480) status_encoder480_1 = 4;
                            if (quality == 720) status_encoder720_1 = 4;
                            if (quality == 1080) status_encoder1080_1 = 4;
                        }
                        if (numberFile == 2)
                        {
                            if (quality == 480) status_encoder480_2 = 4;
                            if (quality == 720) status_encoder720_2 = 4;
                            if (quality == 1080) status_encoder1080_2 = 4;
                        }
                    }
                    else
                    {
                        if (numberFile == 1)
                        {
                            if (quality == 480) status_encoder480_1 = 4;
                            if (quality == 720) status_encoder720_1 = 4;
                            if (quality == 1080) status_encoder1080_1 = 4;
                        }
                        if (numberFile == 2)
                        {
                            if (quality == 480) status_encoder480_2 = 4;
                            if (quality == 720) status_encoder720_2 = 4;
                            if (quality == 1080) status_encoder1080_2 = 4;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (numberFile == 1)
                    {
                        if (quality == 480) status_encoder480_1 = 4;
                        if (quality == 720) status_encoder720_1 = 4;
                        if (quality == 1080) status_encoder1080_1 = 4;
                    }
                    if (numberFile == 2)
                    {
                        if (quality == 480) status_encoder480_2 = 4;
                        if (quality == 720) status_encoder720_2 = 4;
                        if (quality == 1080) status_encoder1080_2 = 4;
                    }
                }
            }
        }
        /// <summary>
        /// Posts an encoded copy as multipart form data and records the outcome. It waits until no
        /// other handle holds the file, then sends it with the originVideo, path, quality, sv and
        /// videoID fields. Being async void, it cannot be awaited and its caller never sees its
        /// exceptions. It reports only through UpdateStatus: 12 "Finish" on success, 2 "Error" on
        /// failure, so UploadFile posts again on a later tick, and 0 "No File Encoder" when the
        /// file is absent. Each branch removes one from numberStorage.
        /// </summary>
        private async void postFileStorage(string videoID, string originVideo, int quality, string url, string path, int numberFile)
        {
            // E.g. originVideo "abc" and quality 720 give encoder\abc720.mp4, the output path
            // EncodeVideo hands to ffmpeg.
            string filePath = string.Format("encoder\\{0}{1}.mp4", originVideo, quality);
            if (File.Exists(filePath))
            {
                await WaitForFile(filePath);
                // This client is built without the proxy handler that the other requests use.
                using (HttpClient client = new HttpClient())
                {
                    using (MultipartFormDataContent form = new MultipartFormDataContent())
                    {
                        // Đường dẫn tới tệp cần tải lên
                        using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                        {
                            // Tạo StreamContent từ FileStream
                            StreamContent fileContent = new StreamContent(fileStream);
                            // The file part is sent as raw bytes under the form field "file", with
                            // the local path as its file name.
                            fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");

                            // Thêm StreamContent vào MultipartFormDataContent
                            form.Add(fileContent, "file", filePath);
                            form.Add(new StringContent(originVideo), "originVideo");
                            form.Add(new StringContent(path), "path");
                            form.Add(new StringContent(quality.ToString()), "quality");
                            form.Add(new StringContent("g" + sv_name), "sv");
                            form.Add(new StringContent(videoID), "videoID");
                            // Thiết lập thời gian chờ tối đa (5 giờ)
                            try
                            {
                                // Timeout can only be set before this client sends its first
                                // request, so it is set here ahead of PostAsync.
                                client.Timeout = TimeSpan.FromHours(5);

                                // Gửi yêu cầu POST
                                HttpResponseMessage response = await client.PostAsync(url, form);

                                // Kiểm tra phản hồi từ server
                                response.EnsureSuccessStatusCode();

                                // Both this branch and the catch lower the counter once, so each
                                // upload counted in UploadVideo is counted down exactly once in
                                // this method.
                                numberStorage--;
                                UpdateStatus(quality, numberFile, "Finish", Color.Green, 12);
                            }
                            catch
                            {
                                // Any failure, including a non-success status thrown by
                                // EnsureSuccessStatusCode or the five-hour timeout, sets status 2,
                                // so UploadFile starts the copy again on a later tick.
                                numberStorage--;
                                UpdateStatus(quality, numberFile, "Error", Color.Red, 2);
                            }
                        }
                    }
                }
            }
            else
            {
                // Status 0 keeps the copy out of UploadFile, which only picks status 2.
                numberStorage--;
                UpdateStatus(quality, numberFile, "No File Encoder", Color.Red, 0);
            }
        }
        /// <summary>
        /// Polls once a second until IsFileInUse reports that no other handle holds the file, with
        /// no limit on how long it waits.
        /// </summary>
        private async Task WaitForFile(string filePath)
        {
            while (IsFileInUse(filePath))
            {
                Console.WriteLine("File is in use, waiting...");
                await Task.Delay(1000); // Chờ 1 giây
            }
            Console.WriteLine("File is now accessible.");
        }

        /// <summary>
        /// Opening with FileShare.None fails with an IOException while any other process or stream
        /// has the file open, such as ffmpeg still writing it. A missing file raises
        /// FileNotFoundException, which is an IOException, so that case also returns true.
        /// </summary>
        private bool IsFileInUse(string filePath)
        {
            try
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    return false; // File không bị khóa
                }
            }
            catch (IOException)
            {
                return true; // File đang bị khóa
            }
        }

        /// <summary>
        /// Sets the storage label's text and colour for one slot and height, then writes the
        /// numeric status to its field and to the matching status label; a pair that matches no
        /// branch changes nothing. Callers pass 3 when uploading, 12 when stored, 2 to retry and 0
        /// when no file exists.
        /// </summary>
        private void UpdateStatus(int quality, int numberFile, string statusText, Color color, int statusCode)
        {
            if (quality == 480 && numberFile == 1)
            {
                lblSto480.Text = statusText;
                lblSto480.BackColor = color;
                status_encoder480_1 = statusCode;
                lbl_status_480_1.Text = status_encoder480_1.ToString();
            }
            else if (quality == 720 && numberFile == 1)
            {
                lblSto720.Text = statusText;
                lblSto720.BackColor = color;
                status_encoder720_1 = statusCode;
                lbl_status_720_1.Text = status_encoder720_1.ToString();
            }
            else if (quality == 1080 && numberFile == 1)
            {
                lblSto1080.Text = statusText;
                lblSto1080.BackColor = color;
                status_encoder1080_1 = statusCode;
                lbl_status_1080_1.Text = status_encoder1080_1.ToString();
            }
            else if (quality == 480 && numberFile == 2)
            {
                lblSto480_1.Text = statusText;
                lblSto480_1.BackColor = color;
                status_encoder480_2 = statusCode;
                lbl_status_480_2.Text = status_encoder480_2.ToString();
            }
            else if (quality == 720 && numberFile == 2)
            {
                lblSto720_1.Text = statusText;
                lblSto720_1.BackColor = color;
                status_encoder720_2 = statusCode;
                lbl_status_720_2.Text = status_encoder720_2.ToString();
            }
            else if (quality == 1080 && numberFile == 2)
            {
                lblSto1080_1.Text = statusText;
                lblSto1080_1.BackColor = color;
                status_encoder1080_2 = statusCode;
                lbl_status_1080_2.Text = status_encoder1080_2.ToString();
            }
        }

        /// <summary>
        /// Sends a HEAD request through the proxy and returns true only for a success status. Any
        /// exception returns false, including the 100-second timeout or a URL that cannot be
        /// parsed.
        /// </summary>
        private async Task<bool> IsUrlValid(string url)
        {
            try
            {
                var proxy = new WebProxy
                {
                    Address = new Uri($"http://{host_proxy}:{port_proxy}"),
                    BypassProxyOnLocal = false,
                    UseDefaultCredentials = false,
                    Credentials = new NetworkCredential(userName: user_proxy ?? "", password: password_proxy ?? ""),
                };

                // Tạo HttpClientHandler để cấu hình proxy
                var httpClientHandler = new HttpClientHandler
                {
                    Proxy = proxy,
                    UseProxy = true
                };
                using (HttpClient httpClient = new HttpClient(httpClientHandler))
                {
                    // Cấu hình timeout là 100 giây
                    httpClient.Timeout = TimeSpan.FromSeconds(100);

                    // Tạo yêu cầu HEAD để giảm tải băng thông
                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Head, url);
                    // Gửi yêu cầu và kiểm tra trạng thái phản hồi
                    HttpResponseMessage response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error checking URL: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Moves slot 1 to stage 2 so EncodeFile starts its encodes on the next tick, and frees the
        /// shared download flag so a free slot may fetch.
        /// </summary>
        private void HttpDownloader_DownloadCompleted(object sender, EventArgs e)
        {
            lblStatus.Text = "Finished";
            processStatus1 = 2;
            status_download = 0;
        }

        private void HttpDownloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage is truncated to an int for both the progress bar and
            // percentDownload_1, so 99.9 shows as 99.
            percentDownload_1 = progressBar.Value = (int)e.Progress;
            lblPercent.Text = e.Progress.ToString("0.00") + " % ";
            // Speed is bytes per second divided by 1024 twice, e.g. 5,242,880 B/s shows as 5.00
            // MB/s.
            lblSpeed.Text = string.Format("{0} MB/s", (e.SpeedInBytes / 1024d / 1024d).ToString("0.00"));
            // Received size uses the same conversion, e.g. 157,286,400 bytes shows as 150.00 MB.
            lblSize.Text = string.Format("{0} MB", (httpDownloader.TotalBytesReceived / 1024d / 1024d).ToString("0.00"));

            lblStatus.Text = "Downloading...";
        }
        // 2
        private void HttpDownloader_DownloadCompleted1(object sender, EventArgs e)
        {
            // As in slot 1's handler, stage 2 lets encoding start and the shared download flag is
            // freed.
            lblStatus1.Text = "Finished";
            processStatus2 = 2;
            status_download = 0;
        }

        private void HttpDownloader_ProgressChanged1(object sender, ProgressChangedEventArgs e)
        {
            // Same truncation and unit conversions as slot 1's handler, written to slot 2's
            // controls.
            percentDownload_2 = progressBar1.Value = (int)e.Progress;
            lblPercent1.Text = e.Progress.ToString("0.00") + " % ";
            lblSpeed1.Text = string.Format("{0} MB/s", (e.SpeedInBytes / 1024d / 1024d).ToString("0.00"));
            lblSize1.Text = string.Format("{0} MB", (httpDownloader.TotalBytesReceived / 1024d / 1024d).ToString("0.00"));
            lblStatus1.Text = "Downloading...";
        }

        /// <summary>
        /// Refreshes the display of running encodes; the count itself changes only in EncodeVideo.
        /// </summary>
        private void EncoderNumber_Tick(object sender, EventArgs e)
        {
            lblNumberEncoder.Text = numberEncoder.ToString();
        }

        /// <summary>
        /// Refreshes the display of uploads in progress.
        /// </summary>
        private void TaskStorage_Tick(object sender, EventArgs e)
        {
            lblTaskStorage.Text = numberStorage.ToString();
        }


        /// <summary>
        /// Asks the management host for a storage server for one copy, then stores the reply's sv
        /// as that copy's upload URL and its path as the copy's path. When sv is "no", or the
        /// request fails or throws, the fields keep their previous values, and UploadVideo reads
        /// them right after this returns. After Reset_file_Tick those values are "no" and "0".
        /// </summary>
        public async Task GetStorage(int quality, int file)
        {
            string url = "https://mgrencoder.videohost.example/getSvUpload";

            var proxy = new WebProxy
            {
                Address = new Uri($"http://{host_proxy}:{port_proxy}"),
                BypassProxyOnLocal = false,
                UseDefaultCredentials = false,
                Credentials = new NetworkCredential(userName: user_proxy ?? "", password: password_proxy ?? ""),
            };

            // Tạo HttpClientHandler để cấu hình proxy
            var httpClientHandler = new HttpClientHandler
            {
                Proxy = proxy,
                UseProxy = true
            };
            using (var client = new HttpClient(httpClientHandler))
            {
                // Cấu hình timeout là 300 giây
                client.Timeout = TimeSpan.FromSeconds(300);
                try
                {
                    // Gửi yêu cầu GET
                    HttpResponseMessage response = await client.GetAsync(url);

                    // Kiểm tra xem yêu cầu có thành công không
                    if (response.IsSuccessStatusCode)
                    {
                        // Lấy nội dung phản hồi JSON
                        string jsonResponse = await response.Content.ReadAsStringAsync();
                        // Chuyển chuỗi phản hồi thành JSON object
                        JObject jsonObject = JObject.Parse(jsonResponse);
                        // Lấy giá trị sv từ JSON object
                        string urlUploadStorage = jsonObject["sv"]?.ToString();
                        string pathStorage = jsonObject["path"]?.ToString();
                        // A missing key gives null, and a null sv passes this test and is stored
                        // as the URL.
                        if (urlUploadStorage != "no")
                        {
                            if (quality == 480 && file == 1)
                            {
                                urlUpload480_1 = urlUploadStorage;
                                path480_1 = pathStorage;
                            }
                            else if (quality == 720 && file == 1)
                            {
                                urlUpload720_1 = urlUploadStorage;
                                path720_1 = pathStorage;
                            }
                            else if (quality == 1080 && file == 1)
                            {
                                urlUpload1080_1 = urlUploadStorage;
                                path1080_1 = pathStorage;
                            }
                            else if (quality == 480 && file == 2)
                            {
                                urlUpload480_2 = urlUploadStorage;
                                path480_2 = pathStorage;
                            }
                            else if (quality == 720 && file == 2)
                            {
                                urlUpload720_2 = urlUploadStorage;
                                path720_2 = pathStorage;
                            }
                            else if (quality == 1080 && file == 2)
                            {
                                urlUpload1080_2 = urlUploadStorage;
                                path1080_2 = pathStorage;
                            }
                        }
                        else
                        {
                            Console.WriteLine("Yêu cầu không thành công. Status code");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Yêu cầu không thành công. Status code");
                    }
                }
                catch (HttpRequestException ex)
                {
                    Console.WriteLine("Yêu cầu không thành công. Status code");
                }
                catch (TaskCanceledException ex)
                {
                    // Kiểm tra xem thời gian chờ có bị vượt quá không
                    if (ex.InnerException is TimeoutException)
                    {
                        Console.WriteLine("Yêu cầu vượt quá thời gian chờ.");
                    }
                    else
                    {
                        Console.WriteLine("Tác vụ bị hủy: " + ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Lỗi không xác định: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Reports a video as failed to the management host by slug and video ID. No timeout is
        /// set, so HttpClient's default of 100 seconds applies, and exceptions are not caught here
        /// and pass to the caller.
        /// </summary>
        public async Task callFailed(string slug, string videoID)
        {
            // Callers pass the origin name as slug, e.g. sv_name "7", slug "abc" and videoID "42"
            // send name=g7&slug=abc&videoID=42.
            string url = "https://mgrencoder.videohost.example/callFaildEncoder?name=g" + sv_name + "&slug=" + slug + "&videoID=" + videoID;

            var proxy = new WebProxy
            {
                Address = new Uri($"http://{host_proxy}:{port_proxy}"),
                BypassProxyOnLocal = false,
                UseDefaultCredentials = false,
                Credentials = new NetworkCredential(userName: user_proxy ?? "", password: password_proxy ?? ""),
            };

            // Tạo HttpClientHandler để cấu hình proxy
            var httpClientHandler = new HttpClientHandler
            {
                Proxy = proxy,
                UseProxy = true
            };
            using (var client = new HttpClient(httpClientHandler))
            {
                // Gửi yêu cầu GET
                HttpResponseMessage response = await client.GetAsync(url);

                // Kiểm tra xem yêu cầu có thành công không
                if (response.IsSuccessStatusCode)
                {
                    // Lấy nội dung phản hồi JSON
                    string jsonResponse = await response.Content.ReadAsStringAsync();
                }
                else
                {
                    Console.WriteLine($"Yêu cầu không thành công. Status code: {response.StatusCode}");
                }
            }
        }
        /// <summary>
        /// Overwrites name.txt with the chosen number as its only line and applies it at once;
        /// getName reads it back on the next start.
        /// </summary>
        private void btn_set_name_Click(object sender, EventArgs e)
        {
            using (StreamWriter writetext = new StreamWriter("name.txt"))
            {
                decimal value = number_name.Value;
                writetext.WriteLine(value.ToString());
                lblEncoder.Text = value.ToString();
                sv_name = value.ToString();
            }
        }
        /// <summary>
        /// Takes the first line of name.txt. A missing file throws; a line that int.Parse cannot
        /// read, or a number outside the control's range, throws after the label has already been
        /// set.
        /// </summary>
        private void getName()
        {
            using (StreamReader readtext = new StreamReader("name.txt"))
            {
                string value = readtext.ReadLine();
                lblEncoder.Text = value;
                number_name.Value = int.Parse(value);
                sv_name = value;
            }
        }
        /// <summary>
        /// Expects host:port:user:password on the first line, e.g. "h:8080:u:p" gives host h, port
        /// 8080, user u and password p. Fewer than four parts throw IndexOutOfRangeException and
        /// extra parts are ignored; an empty file or empty line leaves all four fields null.
        /// </summary>
        private void getProxy()
        {
            using (StreamReader readtext = new StreamReader("proxy.txt"))
            {
                string value = readtext.ReadLine();
                txt_proxy.Text = value;
                if (!String.IsNullOrEmpty(value))
                {
                    string[] s = value.Split(':');
                    host_proxy = s[0];
                    port_proxy = s[1];
                    user_proxy = s[2];
                    password_proxy = s[3];
                }    
            }
        }
        private void getDomain()
        {
            using (StreamReader readtext = new StreamReader("domain.txt"))
            {
                string value = readtext.ReadLine();
                txt_domain.Text = value;
                domain = value.Replace("https://", "");
            }
        }
        /// <summary>
        /// Sets the encode cap from the numeric control; EncodeFile reads it on its next tick.
        /// </summary>
        private void btn_set_task_Click(object sender, EventArgs e)
        {
            max_task_encoder = (int)number_task.Value;
            lblMaxTask.Text = max_task_encoder.ToString();
        }

        /// <summary>
        /// Shows whether each of the six per-copy upload timers is enabled, as True or False.
        /// </summary>
        private void timer_active_Tick(object sender, EventArgs e)
        {
            lbl_r2_480_1.Text = check_upload.Enabled.ToString();
            lbl_r2_720_1.Text = check_upload_720_1.Enabled.ToString();
            lbl_r2_1080_1.Text = check_upload_1080_1.Enabled.ToString();
            lbl_r2_480_2.Text = check_upload_480_2.Enabled.ToString();
            lbl_r2_720_2.Text = check_upload_720_2.Enabled.ToString();
            lbl_r2_1080_2.Text = check_upload_1080_2.Enabled.ToString();
        }

        /// <summary>
        /// Turns an encode failure (10) into 19 for every copy. 19 is neither 0, 1 nor 2, so
        /// EncodeFile and UploadFile leave it alone, and it is at least 12, so Reset_file_Tick
        /// counts it as done; 10 is below 12, so a failed copy holds its slot until this tick has
        /// run.
        /// </summary>
        private void Encoder_Failed_Tick(object sender, EventArgs e)
        {
            if (status_encoder480_1 == 10)
            {
                status_encoder480_1 = 19;
            }
            if (status_encoder720_1 == 10)
            {
                status_encoder720_1 = 19;
            }
            if (status_encoder1080_1 == 10)
            {
                status_encoder1080_1 = 19;
            }
            if (status_encoder480_2 == 10)
            {
                status_encoder480_2 = 19;
            }
            if (status_encoder720_2 == 10)
            {
                status_encoder720_2 = 19;
            }
            if (status_encoder1080_2 == 10)
            {
                status_encoder1080_2 = 19;
            }
        }

        /// <summary>
        /// File.Delete does not throw for a file that is absent; this catch also swallows a locked
        /// file or a missing folder such as train, leaving the file in place.
        /// </summary>
        private static void DeleteFileQuietly(string filePath)
        {
            try
            {
                File.Delete(filePath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears a slot when all three copies have a status of 12 or more and its stage is at
        /// least 10, or when its reset_file flag is 1. E.g. statuses 12, 19 and 12 at stage 10
        /// qualify; 12, 2 and 12 do not, because one copy still waits for an upload.
        /// </summary>
        private void Reset_file_Tick(object sender, EventArgs e)
        {
            if ((status_encoder480_1 >= 12 && status_encoder720_1 >= 12 && status_encoder1080_1 >= 12 && processStatus1 >= 10) || reset_file_1 == 1)
            {
                // Waits five seconds on the form's thread, so no other timer or event handler runs
                // until the wait ends.
                Thread.Sleep(5000);
                // Deletes the download, the train file and the three encodes under the names
                // GetVideo and EncodeVideo used; the deletes come before originVideo1 is reset
                // because the names are built from it.
                DeleteFileQuietly("origin\\" + originVideo1 + ".mp4");
                DeleteFileQuietly("train\\" + originVideo1 + ".ipsw");
                DeleteFileQuietly("encoder\\" + originVideo1 + "480.mp4");
                DeleteFileQuietly("encoder\\" + originVideo1 + "720.mp4");
                DeleteFileQuietly("encoder\\" + originVideo1 + "1080.mp4");
                
                // Returns every slot field to its empty value so FetchVideo sees stage 0 and can
                // claim the slot again.
                processStatus1 = 0;
                status_encoder480_1 = 0;
                status_encoder720_1 = 0;
                status_encoder1080_1 = 0;
                horizontal_1 = 0;
                bitVideo_1 = "";
                duration_1 = 0;
                originVideo1 = "no";
                videoID1 = "no";
                format1 = "mp4";
                svUpload1 = "no";
                urlDownload1 = "no";
                urlUpload480_1 = "no";
                path480_1 = "0";
                urlUpload720_1 = "no";
                path720_1 = "0";
                urlUpload1080_1 = "no";
                path1080_1 = "0";
                progressBar.Value = 0;
                lblSize.Text = "0 MB";
                lblUrlDownload.Text = "...";
                lbl_videoid_1.Text = lblInfo.Text = lbl_originvideo_1.Text = "...";
                lblStatus.Text = "Pending";
                lblEncoder480.Text = lblEncoder720.Text = lblEncoder1080.Text = lblSto480.Text = lblSto720.Text = lblSto1080.Text = "Pending";
                lblSto480.BackColor = lblSto720.BackColor = lblSto1080.BackColor = lblEncoder480.BackColor = lblEncoder720.BackColor = lblEncoder1080.BackColor = Color.Empty;
                // The counter can fall below zero when btn_reset_storage_Click zeroes it while
                // uploads are still running and later count it down.
                if (numberStorage < 0) numberStorage = 0;
                // Cleared here so a forced reset is not repeated on the next tick.
                reset_file_1 = 0;
                sv_google_480_1 = sv_google_720_1 = sv_google_1080_1 = "0";
                lbl_status_480_1.Text = lbl_status_720_1.Text = lbl_status_1080_1.Text = lbl_status_1.Text = "0";
                // Turns off the three upload timers that UploadVideo enabled for this slot.
                check_upload.Enabled = check_upload_720_1.Enabled = check_upload_1080_1.Enabled = false;
                lbl_r2_480_1.Text = lbl_r2_720_1.Text = lbl_r2_1080_1.Text = "false";
            }

            // Same clearing for slot 2, using its own fields, files and controls.
            if ((status_encoder480_2 >= 12 && status_encoder720_2 >= 12 && status_encoder1080_2 >= 12 && processStatus2 >= 10) || reset_file_2 == 1)
            {
                Thread.Sleep(5000);
                DeleteFileQuietly("origin\\" + originVideo2 + ".mp4");
                DeleteFileQuietly("train\\" + originVideo2 + ".ipsw");
                DeleteFileQuietly("encoder\\" + originVideo2 + "480.mp4");
                DeleteFileQuietly("encoder\\" + originVideo2 + "720.mp4");
                DeleteFileQuietly("encoder\\" + originVideo2 + "1080.mp4");

                processStatus2 = 0;
                status_encoder480_2 = 0;
                status_encoder720_2 = 0;
                status_encoder1080_2 = 0;
                horizontal_2 = 0;
                bitVideo_2 = "";
                duration_2 = 0;
                originVideo2 = "no";
                videoID2 = "no";
                format2 = "mp4";
                svUpload2 = "no";
                urlDownload2 = "no";
                urlUpload480_2 = "no";
                path480_2 = "0";
                urlUpload720_2 = "no";
                path720_2 = "0";
                urlUpload1080_2 = "no";
                path1080_2 = "0";
                progressBar1.Value = 0;
                lblSize1.Text = "0 MB";
                lblUrlDownload1.Text = "...";
                lbl_videoid_2.Text = lblInfo_1.Text = lbl_originvideo_2.Text = "...";
                lblStatus1.Text = "Pending";
                lblEncoder480_1.Text = lblEncoder720_1.Text = lblEncoder1080_1.Text = lblSto480_1.Text = lblSto720_1.Text = lblSto1080_1.Text = "Pending";
                lblSto480_1.BackColor = lblSto720_1.BackColor = lblSto1080_1.BackColor = lblEncoder480_1.BackColor = lblEncoder720_1.BackColor = lblEncoder1080_1.BackColor = Color.Empty;
                if (numberStorage < 0) numberStorage = 0;
                reset_file_2 = 0;
                sv_google_480_2 = sv_google_720_2 = sv_google_1080_2 = "0";
                lbl_status_480_2.Text = lbl_status_720_2.Text = lbl_status_1080_2.Text = lbl_status_2.Text = "0";
                check_upload_480_2.Enabled = check_upload_720_2.Enabled = check_upload_1080_2.Enabled = false;
                lbl_r2_480_2.Text = lbl_r2_720_2.Text = lbl_r2_1080_2.Text = "false";
            }
        }

        /// <summary>
        /// Zeroes the upload counter; uploads still running are not stopped and will count it down
        /// as they end.
        /// </summary>
        private void btn_reset_storage_Click(object sender, EventArgs e)
        {
            numberStorage = 0;
        }

        /// <summary>
        /// Frees slot 1 when a fetch has gone more than 10 ticks without GetVideo storing a video
        /// ID and origin name, e.g. after the host answered "no" or the request failed. Once a
        /// video is stored the count goes back to 0 on each tick, and the check runs only while
        /// slot 1 is at stage 1 and the shared download flag is set.
        /// </summary>
        private void checkDownFile1_Tick(object sender, EventArgs e)
        {
            if (processStatus1 == 1 && status_download == 1)
            {
                if (videoID1 != "no" && originVideo1 != "no")
                {
                    restartFile1 = checkFile1 = 0;
                }
                else
                {
                    checkFile1++;
                }

                if (checkFile1 > 10)
                {
                    // Clears the shared download flag, slot 1's stage and the counter together;
                    // the slot sits at stage 0 again and FetchVideo retries on its next tick.
                    status_download = processStatus1 = checkFile1 = 0;
                }
            }
        }

        /// <summary>
        /// Drives slot 1 and then slot 2: fetch a video when the slot and the download are free,
        /// encode it once downloaded, and upload each copy that is encoded.
        /// </summary>
        private void timer_process_Tick(object sender, EventArgs e)
        {
            for (int file = 1; file <= 2; file++)
            {
                // Slot 1 is handled before slot 2, so when both are free slot 1 claims the shared
                // download flag first.
                FetchVideo(file);
                EncodeFile(file);
                UploadFile(file);
            }
        }

        /// <summary>
        /// Claims a free slot when no download is running. Stage 1 and the download flag are set
        /// before GetVideo starts, so the next tick and the other slot already see both as taken.
        /// GetVideo's task is discarded; it reports only through fields and labels.
        /// </summary>
        private void FetchVideo(int file)
        {
            int processStatus = file == 1 ? processStatus1 : processStatus2;
            if (processStatus == 0 && status_download == 0)
            {
                if (file == 1) processStatus1 = 1; else processStatus2 = 1;
                status_download = 1;
                _ = GetVideo(file);
            }
        }

        /// <summary>
        /// Asks the management host for a video for one slot. A valid URL is downloaded into
        /// origin; one that is not there is reported and the slot is cleared. "no" and failures
        /// are only logged, and checkDownFile1_Tick or checkDownFile2_Tick frees the slot.
        /// </summary>
        public async Task GetVideo(int file)
        {
            // E.g. sv_name "7" asks for work as name=g7.
            string url = "https://mgrencoder.videohost.example/getVideoEncoder?name=g" + sv_name;

            var proxy = new WebProxy
            {
                Address = new Uri($"http://{host_proxy}:{port_proxy}"),
                BypassProxyOnLocal = false,
                UseDefaultCredentials = false,
                Credentials = new NetworkCredential(userName: user_proxy ?? "", password: password_proxy ?? ""),
            };

            var httpClientHandler = new HttpClientHandler
            {
                Proxy = proxy,
                UseProxy = true
            };
            using (var client = new HttpClient(httpClientHandler))
            {
                client.Timeout = TimeSpan.FromSeconds(300);
                try
                {
                    HttpResponseMessage response = await client.GetAsync(url);
                    if (!response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("Yêu cầu không thành công. Status code");
                        return;
                    }
                    // The body must be JSON; a missing key gives null rather than an exception,
                    // while text that is not JSON throws and is logged by the catch below.
                    JObject jsonObject = JObject.Parse(await response.Content.ReadAsStringAsync());
                    string videoID = jsonObject["videoID"]?.ToString();
                    string originVideo = jsonObject["originVideo"]?.ToString();
                    string urlDownload = jsonObject["url"]?.ToString();
                    string sv = jsonObject["sv"]?.ToString();
                    if (videoID == "no")
                    {
                        Console.WriteLine("No video to encode");
                        return;
                    }
                    // IDs are stored before the URL check, so checkDownFile1_Tick stops counting
                    // and Reset_file_Tick has the names to delete if the check fails.
                    if (file == 1)
                    {
                        videoID1 = lbl_videoid_1.Text = videoID;
                        originVideo1 = lbl_originvideo_1.Text = originVideo;
                        urlDownload1 = lblUrlDownload.Text = urlDownload;
                        svUpload1 = sv;
                    }
                    else
                    {
                        videoID2 = lbl_videoid_2.Text = videoID;
                        originVideo2 = lbl_originvideo_2.Text = originVideo;
                        urlDownload2 = lblUrlDownload1.Text = urlDownload;
                        svUpload2 = sv;
                    }
                    // HttpDownloader writes origin\{originVideo}.mp4, the input path EncodeVideo
                    // gives ffmpeg; the slot's own completed and progress handlers are attached
                    // before Start so every event reaches them.
                    if (await IsUrlValid(urlDownload))
                    {
                        httpDownloader = new HttpDownloader(urlDownload, "origin\\" + originVideo + ".mp4");
                        if (file == 1)
                        {
                            httpDownloader.DownloadCompleted += HttpDownloader_DownloadCompleted;
                            httpDownloader.ProgressChanged += HttpDownloader_ProgressChanged;
                        }
                        else
                        {
                            httpDownloader.DownloadCompleted += HttpDownloader_DownloadCompleted1;
                            httpDownloader.ProgressChanged += HttpDownloader_ProgressChanged1;
                        }
                        httpDownloader.Start();
                    }
                    else
                    {
                        // After the failure report, the download flag is freed at once and
                        // reset_file marks the slot, so Reset_file_Tick returns it to stage 0 on
                        // its next tick.
                        await callFailed(originVideo, videoID);
                        status_download = 0;
                        if (file == 1) reset_file_1 = 1; else reset_file_2 = 1;
                    }
                }
                catch (TaskCanceledException ex)
                {
                    Console.WriteLine("Yêu cầu vượt quá thời gian chờ: " + ex.Message);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Lỗi không xác định: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The statuses of one slot's 480, 720 and 1080 copies, in that order.
        /// </summary>
        private int[] StatusEncoder(int file)
        {
            // Returns new arrays holding copies of the values, so writing to an element does not
            // change the fields.
            return file == 1
                ? new[] { status_encoder480_1, status_encoder720_1, status_encoder1080_1 }
                : new[] { status_encoder480_2, status_encoder720_2, status_encoder1080_2 };
        }

        private void EncodeFile(int file)
        {
            // Only a downloaded slot at stage 2 starts encodes; once the slot reaches 10, this
            // returns at once.
            if ((file == 1 ? processStatus1 : processStatus2) != 2) return;
            int[] qualities = { 480, 720, 1080 };
            int[] status = StatusEncoder(file);
            for (int i = 0; i < qualities.Length; i++)
            {
                // The cap is checked for each copy in turn, e.g. with max_task_encoder 3 and two
                // encodes already running, only the 480 copy starts on this tick and 720 and 1080
                // wait for a later one.
                if (status[i] == 0 && numberEncoder < max_task_encoder)
                {
                    // EncodeVideo sets the field to 1 and raises numberEncoder before its first
                    // await, so the next cap check already counts it; this local write makes the
                    // test below treat the copy as in progress.
                    status[i] = 1;
                    _ = EncodeVideo(qualities[i], file);
                }
            }
            // Stage 10 needs every copy past encoding, whether encoded, uploading, stored or
            // failed, e.g. statuses 2, 1 and 0 keep stage 2, while 2, 10 and 12 give stage 10.
            if (Array.TrueForAll(status, s => s != 0 && s != 1))
            {
                if (file == 1) processStatus1 = 10; else processStatus2 = 10;
            }
        }

        /// <summary>
        /// Encodes origin\{originVideo}.mp4 to encoder\{originVideo}{quality}.mp4 with ffmpeg off
        /// the UI thread. Exit code 0 gives status 2 (waiting for an upload); any other, or an
        /// encoder that does not start, gives 10 and reports the video as failed.
        /// </summary>
        private async Task EncodeVideo(int quality, int file)
        {
            // Names are read before the first await, so they belong to the video the slot held
            // when encoding began.
            string originVideo = file == 1 ? originVideo1 : originVideo2;
            string videoID = file == 1 ? videoID1 : videoID2;
            UpdateEncoder(quality, file, "Encoding", Color.Empty, 1);
            numberEncoder++;
            // ffmpeg runs on a thread-pool thread; the code after the await resumes on the form's
            // thread, where the labels and counters are updated.
            int exitCode = await Task.Run(() =>
            {
                ProcessStartInfo psInfo = new ProcessStartInfo();
                psInfo.FileName = "ffmpeg_dradavex.exe";
                psInfo.UseShellExecute = false;
                psInfo.RedirectStandardOutput = true;
                psInfo.RedirectStandardInput = false;
                psInfo.CreateNoWindow = false;
                // E.g. originVideo "abc" and quality 720 read origin\abc.mp4 and write
                // encoder\abc720.mp4 scaled to a height of 720; a width of -2 keeps the aspect
                // ratio with an even width, and -y overwrites an earlier output.
                psInfo.Arguments = string.Format("-i \"origin\\{0}.mp4\" -vcodec libx264 -vf scale=-2:{1} -crf 22 -y \"encoder\\{0}{1}.mp4\"", originVideo, quality);
                try
                {
                    using (Process p = Process.Start(psInfo))
                    {
                        // Standard output is read to the end before WaitForExit so the process
                        // cannot stall on a full pipe; ffmpeg writes its progress to standard
                        // error, which is not redirected.
                        Console.WriteLine(p.StandardOutput.ReadToEnd());
                        p.WaitForExit();
                        return p.ExitCode;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Encoder did not start: " + ex.Message);
                    // -1 is not 0, so a process that never started takes the error path below.
                    return -1;
                }
            });
            // Lowered on every outcome, matching the increment before the run.
            numberEncoder--;
            if (exitCode == 0)
            {
                UpdateEncoder(quality, file, "Finish", Color.Green, 2);
            }
            else
            {
                // Status 10 keeps the copy out of UploadFile; Encoder_Failed_Tick later turns it
                // into 19.
                UpdateEncoder(quality, file, "Error", Color.Red, 10);
                await callFailed(originVideo, videoID);
            }
        }

        /// <summary>
        /// Sets the encoder label and the numeric status for a slot and quality, as UpdateStatus
        /// does for the storage label.
        /// </summary>
        private void UpdateEncoder(int quality, int numberFile, string statusText, Color color, int statusCode)
        {
            // Callers pass 1 when encoding starts, 2 when it succeeds and 10 when it fails.
            if (quality == 480 && numberFile == 1)
            {
                lblEncoder480.Text = statusText;
                lblEncoder480.BackColor = color;
                status_encoder480_1 = statusCode;
                lbl_status_480_1.Text = status_encoder480_1.ToString();
            }
            else if (quality == 720 && numberFile == 1)
            {
                lblEncoder720.Text = statusText;
                lblEncoder720.BackColor = color;
                status_encoder720_1 = statusCode;
                lbl_status_720_1.Text = status_encoder720_1.ToString();
            }
            else if (quality == 1080 && numberFile == 1)
            {
                lblEncoder1080.Text = statusText;
                lblEncoder1080.BackColor = color;
                status_encoder1080_1 = statusCode;
                lbl_status_1080_1.Text = status_encoder1080_1.ToString();
            }
            else if (quality == 480 && numberFile == 2)
            {
                lblEncoder480_1.Text = statusText;
                lblEncoder480_1.BackColor = color;
                status_encoder480_2 = statusCode;
                lbl_status_480_2.Text = status_encoder480_2.ToString();
            }
            else if (quality == 720 && numberFile == 2)
            {
                lblEncoder720_1.Text = statusText;
                lblEncoder720_1.BackColor = color;
                status_encoder720_2 = statusCode;
                lbl_status_720_2.Text = status_encoder720_2.ToString();
            }
            else if (quality == 1080 && numberFile == 2)
            {
                lblEncoder1080_1.Text = statusText;
                lblEncoder1080_1.BackColor = color;
                status_encoder1080_2 = statusCode;
                lbl_status_1080_2.Text = status_encoder1080_2.ToString();
            }
        }

        /// <summary>
        /// Starts an upload for each copy at status 2. UploadVideo sets the status to 3 before its
        /// first await, so later ticks do not start the same copy twice, and a failed upload
        /// returns it to 2 to be started again.
        /// </summary>
        private void UploadFile(int file)
        {
            int[] qualities = { 480, 720, 1080 };
            int[] status = StatusEncoder(file);
            for (int i = 0; i < qualities.Length; i++)
            {
                if (status[i] == 2) _ = UploadVideo(qualities[i], file);
            }
        }

        /// <summary>
        /// Asks for a storage server and posts one copy to it, with the quality's upload timer
        /// enabled to watch for an upload that stalls.
        /// </summary>
        private async Task UploadVideo(int quality, int file)
        {
            // Maps 480 to 0, 720 to 1 and any other height to 2, the index into the three per-slot
            // arrays below.
            int i = quality == 480 ? 0 : quality == 720 ? 1 : 2;
            UpdateStatus(quality, file, "Uploading", Color.Empty, 3);
            // Counted before GetStorage and counted down on every branch: below when no server is
            // found, otherwise inside postFileStorage.
            numberStorage++;
            (file == 1
                ? new[] { check_upload, check_upload_720_1, check_upload_1080_1 }
                : new[] { check_upload_480_2, check_upload_720_2, check_upload_1080_2 })[i].Enabled = true;
            // The URL and path are read only after GetStorage has finished, so they hold what it
            // stored, or the previous values if it stored nothing.
            await GetStorage(quality, file);
            string urlUpload = (file == 1
                ? new[] { urlUpload480_1, urlUpload720_1, urlUpload1080_1 }
                : new[] { urlUpload480_2, urlUpload720_2, urlUpload1080_2 })[i];
            string path = (file == 1
                ? new[] { path480_1, path720_1, path1080_1 }
                : new[] { path480_2, path720_2, path1080_2 })[i];
            // With no server, the copy goes back to status 2 with an Error label and is tried
            // again on a later tick.
            if (urlUpload == "no")
            {
                UpdateStatus(quality, file, "Error", Color.Red, 2);
                numberStorage--;
            }
            else if (file == 1)
            {
                // postFileStorage is async void and is not awaited, so this method returns before
                // the post has finished.
                postFileStorage(videoID1, originVideo1, quality, urlUpload, path, file);
            }
            else
            {
                postFileStorage(videoID2, originVideo2, quality, urlUpload, path, file);
            }
        }
    }
}
