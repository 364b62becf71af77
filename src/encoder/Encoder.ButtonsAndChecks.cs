/*
 * Timer ticks and button handlers that read and change the form's shared status fields for two
 * slots, each with a 480, 720 and 1080 rendition. Retry buttons and the per-rendition check timers
 * set an encoder status back to 2 and decrement numberStorage. check_upload_Tick rebuilds
 * numberStorage by counting statuses equal to 3, which replaces any earlier decrements. Other
 * handlers save proxy and domain text to files in the working directory and parse it into fields.
 * Two helpers report a file's size, one from a fixed local folder and one from a localhost HTTP
 * endpoint.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using System.IO;

namespace encoder
{
    public partial class Encoder : Form
    {
        /// <summary>
        /// Acts only while processStatus2 and status_download both equal 1. Each tick where
        /// videoID2 or originVideo2 is still "no" adds one to checkFile2. On the 11th such tick in
        /// a row, checkFile2 reaches 11 and all three fields are cleared to 0.
        /// </summary>
        private void checkDownFile2_Tick(object sender, EventArgs e)
        {
            if (processStatus2 == 1 && status_download == 1)
            {
                if (videoID2 != "no" && originVideo2 != "no")
                {
                    // Seeing both values set clears the miss count, so only consecutive misses
                    // reach the limit.
                    this.checkFile2 = this.restartFile2 = 0;
                }
                else
                {
                    this.checkFile2++;
                }
                if (this.checkFile2 > 10)
                {
                    status_download = processStatus2 = checkFile2 = 0;
                }

            }
        }

        private void statusDownload_Tick(object sender, EventArgs e)
        {
            lblStatusDownload.Text = this.status_download.ToString();
        }
        /// <summary>
        /// Each retry button sets its rendition status to 2 and decrements numberStorage. The
        /// decrement lasts only until check_upload_Tick recounts numberStorage.
        /// </summary>
        private void btn_retry_s_480_Click(object sender, EventArgs e)
        {
            lblSto480.Text = "reset";
            status_encoder480_1 = 2;
            numberStorage--;
        }

        private void btn_retry_s_720_Click(object sender, EventArgs e)
        {
            lblSto720.Text = "reset";
            status_encoder720_1 = 2;
            numberStorage--;

        }

        private void btn_retry_s_1080_Click(object sender, EventArgs e)
        {
            lblSto1080.Text = "reset";
            status_encoder1080_1 = 2;
            numberStorage--;

        }

        /// <summary>
        /// The "_1" buttons and labels drive the second slot's status fields, the ones ending in
        /// _2.
        /// </summary>
        private void btn_retry_s_480_1_Click(object sender, EventArgs e)
        {
            lblSto480_1.Text = "reset";
            status_encoder480_2 = 2;
            numberStorage--;

        }

        private void btn_retry_s_720_1_Click(object sender, EventArgs e)
        {
            lblSto720_1.Text = "reset";
            status_encoder720_2 = 2;
            numberStorage--;

        }

        private void btn_retry_s_1080_1_Click(object sender, EventArgs e)
        {
            lblSto1080_1.Text = "reset";
            status_encoder1080_2 = 2;
            numberStorage--;

        }

        /// <summary>
        /// Only raises the flag; this handler never clears it.
        /// </summary>
        private void btn_reset_file_1_Click(object sender, EventArgs e)
        {
            reset_file_1 = 1;
        }

        private void btn_reset_file_2_Click(object sender, EventArgs e)
        {
            reset_file_2 = 1;
        }

        private void reset_count_google_Tick(object sender, EventArgs e)
        {
            // Clearing all three on every tick means they count only within one timer interval.
            count_g3 = count_g2 = count_g1 = 0;
        }

        private void btn_save_proxy_Click(object sender, EventArgs e)
        {

            // The relative path overwrites proxy.txt in the current working directory, and the
            // text is written even when it is empty.
            using (StreamWriter writer = new StreamWriter("proxy.txt"))
            {
                string proxies = txt_proxy.Text;
                // Ghi danh sách proxy vào file
                writer.WriteLine(proxies);

                if (!string.IsNullOrEmpty(proxies))
                {
                    // Tách thông tin proxy thành các phần
                    string[] proxyParts = proxies.Split(':');
                    if (proxyParts.Length >= 4)
                    {
                        host_proxy = proxyParts[0];
                        port_proxy = proxyParts[1];
                        user_proxy = proxyParts[2];
                        password_proxy = proxyParts[3];
                    }
                }
            }
        }

        private int SelectMinValue()
        {
            // Returns 1 on every call, whatever the form state.
            return 1;
        }

        /// <summary>
        /// numberStorage becomes the number of the six statuses equal to 3, so it stays in the
        /// range 0 to 6 after each tick.
        /// </summary>
        private void check_upload_Tick(object sender, EventArgs e)
        {
            int uploading = 0;
            if (status_encoder480_1 == 3) uploading++;
            if (status_encoder720_1 == 3) uploading++;
            if (status_encoder1080_1 == 3) uploading++;
            if (status_encoder480_2 == 3) uploading++;
            if (status_encoder720_2 == 3) uploading++;
            if (status_encoder1080_2 == 3) uploading++;

            this.numberStorage = uploading;
        }

        /// <summary>
        /// Tests the status once when the timer fires. Below 19, it resets the rendition the same
        /// way the retry button does, counts the reset in reset_r2 and disables this timer, so the
        /// label reads "False". At 19 or above the timer keeps running and does nothing.
        /// </summary>
        private void check_upload_720_1_Tick(object sender, EventArgs e)
        {
            if (status_encoder720_1 < 19)
            {
                lblSto720.Text = "reset";
                status_encoder720_1 = 2;
                numberStorage--;
                reset_r2++;
                lbl_reset_r2.Text = reset_r2.ToString();
                this.check_upload_720_1.Enabled = false;

                this.lbl_r2_720_1.Text = check_upload_720_1.Enabled.ToString();

            }
        }

        /// <summary>
        /// Same check as the 720 timer, for the first slot's 1080 rendition.
        /// </summary>
        private void check_upload_1080_1_Tick(object sender, EventArgs e)
        {
            if (status_encoder1080_1 < 19)
            {
                lblSto1080.Text = "reset";
                status_encoder1080_1 = 2;
                numberStorage--;
                reset_r2++;
                lbl_reset_r2.Text = reset_r2.ToString();
                this.check_upload_1080_1.Enabled = false;
                this.lbl_r2_1080_1.Text = check_upload_1080_1.Enabled.ToString();

            }

        }

        /// <summary>
        /// Same check, for the second slot's 480 rendition.
        /// </summary>
        private void check_upload_480_2_Tick(object sender, EventArgs e)
        {
            if (status_encoder480_2 < 19)
            {
                lblSto480_1.Text = "reset";
                status_encoder480_2 = 2;
                numberStorage--;
                reset_r2++;
                lbl_reset_r2.Text = reset_r2.ToString();
                this.check_upload_480_2.Enabled = false;
                this.lbl_r2_480_2.Text = check_upload_480_2.Enabled.ToString();


            }
        }

        /// <summary>
        /// Same check, for the second slot's 720 rendition.
        /// </summary>
        private void check_upload_720_2_Tick(object sender, EventArgs e)
        {
            if (status_encoder720_2 < 19)
            {
                lblSto720_1.Text = "reset";
                status_encoder720_2 = 2;
                numberStorage--;
                reset_r2++;
                lbl_reset_r2.Text = reset_r2.ToString();
                this.check_upload_720_2.Enabled = false;
                this.lbl_r2_720_2.Text = check_upload_720_2.Enabled.ToString();
            }

        }

        /// <summary>
        /// Same check, for the second slot's 1080 rendition.
        /// </summary>
        private void check_upload_1080_2_Tick(object sender, EventArgs e)
        {
            if (status_encoder1080_2 < 19)
            {
                lblSto1080_1.Text = "reset";
                status_encoder1080_2 = 2;
                numberStorage--;
                reset_r2++;
                lbl_reset_r2.Text = reset_r2.ToString();
                this.check_upload_1080_2.Enabled = false;
                this.lbl_r2_1080_2.Text = check_upload_1080_2.Enabled.ToString();
            }

        }

        private void btn_save_domain_Click(object sender, EventArgs e)
        {
            using (StreamWriter writer = new StreamWriter("domain.txt"))
            {
                string domainText = txt_domain.Text;
                writer.WriteLine(domainText);

                if (!string.IsNullOrEmpty(domainText))
                {
                    domain = domainText.Replace("https://", "");
                }
            }
        }
        private long get_size_file(string originVideo)

        {
            // A missing file returns 0, the same value as an empty file.
            string filePath = "C:\\Debug\\encoder\\" + originVideo;
            FileInfo fileInfo = new FileInfo(filePath);
            if (fileInfo.Exists)
            {
                return fileInfo.Length;
            }
            else
            {
                return 0;
            }
        }

        private async Task<long> size_r2(string nameFile, string sv_r2)
        {
            string url = "http://localhost/" + sv_r2 + "/public/getSizeFile/" + nameFile + "/" + sv_r2;


            using (HttpClient client = new HttpClient())
            {
                // Thực hiện GET request đến API
                HttpResponseMessage response = await client.GetAsync(url);

                // A non-success status returns 0. On success the "size" field must parse as a
                // long: a missing field or non-numeric text makes long.Parse throw.
                if (response.IsSuccessStatusCode)
                {
                    string jsonResponse = await response.Content.ReadAsStringAsync();
                    JObject jsonObject = JObject.Parse(jsonResponse);
                    string statusApi = jsonObject["size"]?.ToString();
                    long size_file = long.Parse(statusApi);
                    return size_file;

                }
            }
            return 0;


        }

        private void btn_on_proxy_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Frees the components container only on an explicit dispose, then lets the base Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
