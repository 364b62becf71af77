/*
 * Tests that a video dropped onto Form1 is encoded. Each test calls the form's drop handling
 * directly, then pumps messages until AllowDrop is true again, which it uses as the sign that the
 * work has ended. One case checks a finished encode with ffprobe and the progress label. The other
 * runs with ffmpeg_dradavex.exe off PATH and expects the executable's name in the label and the
 * quality choice enabled again.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace encoder.Tests
{
    public class Form1Tests
    {
        static void Drop(Form form, string video)
        {
            var data = new DataObject(DataFormats.FileDrop, new[] { video });
            var drop = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            // OnDragDrop is protected, so it is reached by reflection on Form. It raises the
            // form's DragDrop event just as a real drop would.
            typeof(Form).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { drop });
        }

        [Fact]
        public void Dropped_video_is_encoded_at_width_640()
        {
            string dir = Ui.Folder();
            string video = Path.Combine(dir, "clip.mp4");
            Ui.Video(video);
            using (var form = new global::Encoder.Form1())
            {
                form.Show();
                Drop(form, video);

                // The form takes drops again once the last file is done.
                Ui.WaitFor(() => form.AllowDrop, 120, "the encode");
                // The output path is the input path plus ".640.mp4". The generated clip is 320
                // wide, so a width of 640 shows it was scaled.
                Assert.Equal("640", Ui.Probe(video + ".640.mp4", "width"));
                Assert.Equal("1/1", Ui.Get<Label>(form, "progressLabel").Text);
            }
        }

        [Fact]
        public void A_missing_encoder_is_shown_and_the_form_takes_drops_again()
        {
            string video = Path.Combine(Ui.Folder(), "clip.mp4");
            Ui.Video(video);
            Ui.WithoutEncoder(() =>
            {
                using (var form = new global::Encoder.Form1())
                {
                    form.Show();
                    Drop(form, video);
                    Ui.WaitFor(() => form.AllowDrop, 30, "the form to take drops again");
                    Assert.Contains("ffmpeg_dradavex.exe", Ui.Get<Label>(form, "progressLabel").Text);
                    Assert.True(Ui.Get<RadioButton>(form, "radioButton1280").Enabled);
                }
            });
        }
    }
}
