/*
 * Runs the whole Encoder form against the test video host. Ui.Folder writes the encoder name and
 * the proxy address into a fresh working folder, and Host.Video places generated clips where the
 * host hands them out. Each test then pumps the form's messages with Ui.WaitFor until the host's
 * request log and the form's labels reach the expected state. Private fields and timers are read
 * and ticked through reflection. Several tests switch off the Reset_file timer so a slot keeps its
 * finished or failed state long enough to be checked.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace encoder.Tests
{
    public class ProcessingTests
    {
        /// <summary>
        /// The heights that each video is encoded at and uploaded in, one file and one upload per
        /// entry.
        /// </summary>
        static readonly int[] Qualities = { 480, 720, 1080 };

        /// <summary>
        /// Paths are relative, so they resolve inside the working folder Ui.Folder chose. Encoded
        /// names put the quality straight after the name: for video "v1a2b3c4d" the 480 copy is
        /// encoder\v1a2b3c4d480.mp4.
        /// </summary>
        static bool Cleared(Encoder form, string originVideo)
        {
            return !File.Exists("origin\\" + originVideo + ".mp4")
                && Qualities.All(q => !File.Exists("encoder\\" + originVideo + q + ".mp4"));
        }

        [Fact]
        public void Two_videos_are_encoded_uploaded_and_the_slots_cleared()
        {
            // The host sees encoder name 31 as "g31", both in the upload's sv field and in the
            // fetch query that NoVideo matches.
            Ui.Folder("31", Host.Proxy);
            string a = Host.Video(), b = Host.Video();
            using (Encoder form = Ui.Show())
            {
                // Done when both videos have three uploads, the host has answered at least one
                // later fetch with "no", and both slots' videoid labels are back to "...". This
                // allows up to 180 seconds, for two full encodes.
                Ui.WaitFor(() => Host.Uploads(a).Count == 3 && Host.Uploads(b).Count == 3 && Host.NoVideo("31") > 0
                    && Ui.Get<Label>(form, "lbl_videoid_1").Text == "..." && Ui.Get<Label>(form, "lbl_videoid_2").Text == "...", 180, "both videos");

                foreach (string video in new[] { a, b })
                {
                    foreach (var upload in Host.Uploads(video))
                    {
                        var fields = upload["fields"];
                        Assert.Equal(Host.VideoID(video), (string)fields["videoID"]);
                        Assert.Equal("g31", (string)fields["sv"]);
                        // The host keeps each upload under State as the video name, then the
                        // quality, then .mp4. ffprobe must report that quality as the height, so
                        // the 480 upload has a height of 480.
                        Assert.Equal((string)fields["quality"], Ui.Probe(Path.Combine(Host.State, video + fields["quality"] + ".mp4"), "height"));
                    }
                    // The qualities are compared as strings, so they sort by first character:
                    // "1080" comes before "480", which comes before "720".
                    Assert.Equal(new[] { "1080", "480", "720" }, Host.Uploads(video).Select(u => (string)u["fields"]["quality"]).OrderBy(q => q));
                    Assert.True(Cleared(form, video));
                }
                // These labels cover both slots and mix encoder and storage states, so every part
                // must have been reset to Pending.
                foreach (string label in new[] { "lblStatus", "lblStatus1", "lblEncoder480", "lblSto1080", "lblEncoder720_1", "lblSto480_1" })
                {
                    Assert.Equal("Pending", Ui.Get<Label>(form, label).Text);
                }
            }
        }

        [Fact]
        public void A_missing_url_or_a_broken_video_is_reported_and_the_slot_clears()
        {
            Ui.Folder("32", Host.Proxy);
            // Both names share one random prefix. The "a" video exists but cannot be decoded, and
            // the "b" entry cannot be downloaded.
            string name = Host.NewName(), broken = name + "a", missing = name + "b";
            File.WriteAllText(Path.Combine(Host.Videos, broken + ".mp4"), "these are not the bytes of a video");
            // A folder is listed like a video but is not there to download.
            Directory.CreateDirectory(Path.Combine(Host.Videos, missing + ".mp4"));
            using (Encoder form = Ui.Show())
            {
                // Holds the slots so that their failed state can be read.
                Ui.Field<Timer>(form, "Reset_file").Enabled = false;
                // The broken video is fetched and fails once per quality, which makes three
                // reports. The missing one fails once, before any encode starts. The wait also
                // includes slot 1's 1080 state reaching 19, the last of the three fields checked
                // below.
                Ui.WaitFor(() => Host.Failed(broken).Count == 3 && Host.Failed(missing).Count == 1
                    && Ui.Field<int>(form, "status_encoder1080_1") == 19, 120, "both failures");

                Assert.Equal(Host.VideoID(missing), (string)Host.Failed(missing)[0]["query"]["videoID"]);
                Assert.Equal("g32", (string)Host.Failed(missing)[0]["query"]["name"]);
                // No GET reached the missing video's URL, so the form reported it without
                // downloading it.
                Assert.Empty(Host.Log("/videos/" + missing + ".mp4").Where(l => (string)l["method"] == "GET"));
                Assert.All(Host.Failed(broken), f => Assert.Equal(Host.VideoID(broken), (string)f["query"]["videoID"]));
                foreach (int q in Qualities)
                {
                    Assert.Equal("Error", Ui.Get<Label>(form, "lblEncoder" + q).Text);
                    // The label shows "10" while the matching field holds 19, so the label and the
                    // field are checked separately.
                    Assert.Equal("10", Ui.Get<Label>(form, "lbl_status_" + q + "_1").Text);
                    Assert.Equal(19, Ui.Field<int>(form, "status_encoder" + q + "_1"));
                }

                // Turning Reset_file back on lets the form clear both failed slots. Until then
                // they stay in the state read above.
                Ui.Field<Timer>(form, "Reset_file").Enabled = true;
                Ui.WaitFor(() => Ui.Get<Label>(form, "lbl_videoid_1").Text == "..." && Ui.Get<Label>(form, "lbl_videoid_2").Text == "...", 60, "the slots to clear");
                Assert.True(Cleared(form, broken));
                Assert.Empty(Host.Uploads(broken));
            }
        }

        [Fact]
        public void A_missing_encoder_fails_the_encodes_and_the_slot_clears()
        {
            Ui.Folder("33", Host.Proxy);
            string video = Host.Video();
            // With the encoder executable off PATH, the download still succeeds but every encode
            // fails.
            Ui.WithoutEncoder(() =>
            {
                using (Encoder form = Ui.Show())
                {
                    // Three failure reports, one for each quality, and slot 1 cleared afterwards.
                    Ui.WaitFor(() => Host.Failed(video).Count == 3 && Ui.Get<Label>(form, "lbl_videoid_1").Text == "...", 60, "the failures");
                    Assert.Equal(0, Ui.Field<int>(form, "numberEncoder"));
                    Assert.True(Cleared(form, video));
                    Assert.Empty(Host.Uploads(video));
                }
            });
        }

        // Slot 1 with a real video whose three copies are stored, held there by stopping Reset_file.
        static Encoder HoldStoredSlot(string name, out string video)
        {
            Ui.Folder(name, Host.Proxy);
            // The out parameter cannot be used inside the WaitFor lambda, so the local v carries
            // the same name into it.
            string v = video = Host.Video();
            Encoder form = Ui.Show();
            // Stopped before the wait, so the slot is not cleared once the three copies are
            // stored.
            Ui.Field<Timer>(form, "Reset_file").Enabled = false;
            // Every quality's status label must read "12", the value each copy's label shows once
            // its upload has finished.
            Ui.WaitFor(() => Host.Uploads(v).Count == 3 && Qualities.All(q => Ui.Get<Label>(form, "lbl_status_" + q + "_1").Text == "12"), 120, "the copies");
            return form;
        }

        [Fact]
        public void Retry_button_uploads_a_stored_copy_again()
        {
            using (Encoder form = HoldStoredSlot("33", out string video))
            {
                Ui.Click(form, "btn_retry_s_480");
                // PerformClick runs the handler synchronously, so the field already reads 2 when
                // the click returns.
                Assert.Equal(2, Ui.Field<int>(form, "status_encoder480_1"));
                Ui.WaitFor(() => Host.Uploads(video).Count == 4 && Ui.Get<Label>(form, "lbl_status_480_1").Text == "12", 60, "the upload");
                // Index 3 is the fourth upload, because Host.Log returns the oldest first.
                Assert.Equal("480", (string)Host.Uploads(video)[3]["fields"]["quality"]);
            }
        }

        [Fact]
        public void Reset_button_deletes_the_files_and_clears_the_slot()
        {
            using (Encoder form = HoldStoredSlot("34", out string video))
            {
                Assert.False(Cleared(form, video));
                Ui.Click(form, "btn_reset_file_1");
                // Reset_file is disabled, so its handler is run once directly to carry out the
                // reset the button requested.
                Ui.Tick(form, "Reset_file");
                Assert.True(Cleared(form, video));
                Assert.Equal("...", Ui.Get<Label>(form, "lbl_videoid_1").Text);
                Assert.Equal("Pending", Ui.Get<Label>(form, "lblSto480").Text);
                Assert.Equal(0, Ui.Field<int>(form, "processStatus1"));
            }
        }

        [Fact]
        public void Upload_timer_puts_its_copy_back_and_it_is_uploaded_again()
        {
            using (Encoder form = HoldStoredSlot("35", out string video))
            {
                Assert.True(Ui.Field<Timer>(form, "check_upload_720_1").Enabled);
                // A single tick both sets lbl_reset_r2 to "1" and switches this timer off, so it
                // does not fire again. After that the 720 copy is sent once more.
                Ui.Tick(form, "check_upload_720_1");
                Assert.Equal("1", Ui.Get<Label>(form, "lbl_reset_r2").Text);
                Assert.False(Ui.Field<Timer>(form, "check_upload_720_1").Enabled);
                Ui.WaitFor(() => Host.Uploads(video).Count == 4 && Ui.Get<Label>(form, "lbl_status_720_1").Text == "12", 60, "the upload");
                Assert.Equal("720", (string)Host.Uploads(video)[3]["fields"]["quality"]);
            }
        }

        [Fact]
        public void Download_watchdog_frees_the_slot_and_the_fetch_runs_again()
        {
            Ui.Folder("36", Host.Proxy);
            using (Encoder form = Ui.Show())
            {
                // Switched off so the test sets the pace by ticking the watchdog itself.
                Ui.Field<Timer>(form, "checkDownFile1").Enabled = false;
                Ui.WaitFor(() => Host.NoVideo("36") == 1, 60, "the first fetch");
                // Ten ticks still leave status_download at 1. The eleventh tick frees the download
                // and the slot, and the form then fetches again.
                for (int tick = 0; tick < 10; tick++) Ui.Tick(form, "checkDownFile1");
                Assert.Equal(1, Ui.Field<int>(form, "status_download"));
                Ui.Tick(form, "checkDownFile1");
                Assert.Equal(0, Ui.Field<int>(form, "status_download"));
                Assert.Equal(0, Ui.Field<int>(form, "processStatus1"));
                Ui.WaitFor(() => Host.NoVideo("36") == 2, 60, "the next fetch");
            }
        }

        [Fact]
        public void Finish_calls_report_the_copy_and_fail_through_a_closed_proxy()
        {
            Ui.Folder("37", Host.Proxy);
            using (Encoder form = Ui.Show())
            {
                Ui.Get<TextBox>(form, "txt_domain").Text = "https://cdn.example";
                Ui.Click(form, "btn_save_domain");
                // The first argument becomes the host name "sv7.videohost.example". With encoder
                // name 37 and last argument "5", the query's sv is "eg37-5", and quality 720 in
                // slot 1 sets status_encoder720_1.
                Await(form.callFinishUploadGoogle("sv7", "41", "clip", 720, 1, "5"));
                // The R2 call sends its last argument "r2b" as sv unchanged, and quality 1080 in
                // slot 2 sets status_encoder1080_2.
                Await(form.callFinishUploadR2("sv8", "42", "clip", 1080, 2, "r2b"));

                var google = Host.Log("/addCopyVideo").Last();
                Assert.Equal("sv7.videohost.example", (string)google["host"]);
                Assert.Equal("eg37-5", (string)google["query"]["sv"]);
                Assert.Equal("41", (string)google["query"]["videoID"]);
                var r2 = Host.Log("/addCopyR2").Last();
                Assert.Equal("sv8.videohost.example", (string)r2["host"]);
                Assert.Equal("cdn.example", (string)r2["query"]["domain"]);
                Assert.Equal("r2b", (string)r2["query"]["sv"]);
                Assert.Equal(12, Ui.Field<int>(form, "status_encoder720_1"));
                Assert.Equal(12, Ui.Field<int>(form, "status_encoder1080_2"));

                // Port 0 makes the system pick a free port. Stopping the listener leaves nothing
                // there, so connections through this proxy are refused.
                var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                closed.Start();
                int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
                closed.Stop();
                Ui.Get<TextBox>(form, "txt_proxy").Text = "127.0.0.1:" + port + ":user:password";
                Ui.Click(form, "btn_save_proxy");
                Await(form.callFinishUploadGoogle("sv7", "41", "clip", 720, 1, "5"));
                Await(form.callFinishUploadR2("sv8", "42", "clip", 1080, 2, "r2b"));
                // With the proxy unreachable, both calls end with the value 4 instead of 12.
                Assert.Equal(4, Ui.Field<int>(form, "status_encoder720_1"));
                Assert.Equal(4, Ui.Field<int>(form, "status_encoder1080_2"));
            }
        }

        /// <summary>
        /// Pumps messages instead of blocking, so work the call posts back to the form's thread can
        /// still run. It fails after 60 seconds.
        /// </summary>
        static void Await(Task task)
        {
            Ui.WaitFor(() => task.IsCompleted, 60, "the call");
        }
    }
}
