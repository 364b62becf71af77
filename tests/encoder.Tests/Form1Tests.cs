using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace encoder.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void Dropped_video_is_encoded_at_width_640()
        {
            string dir = Ui.Folder();
            string video = Path.Combine(dir, "clip.mp4");
            Ui.Video(video);
            using (var form = new global::Encoder.Form1())
            {
                form.Show();
                var data = new DataObject(DataFormats.FileDrop, new[] { video });
                var drop = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                typeof(Form).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { drop });

                // The form takes drops again once the last file is done.
                Ui.WaitFor(() => form.AllowDrop, 120, "the encode");
                Assert.Equal("640", Ui.Probe(video + ".640.mp4", "width"));
                Assert.Equal("1/1", Ui.Get<Label>(form, "progressLabel").Text);
            }
        }
    }
}
