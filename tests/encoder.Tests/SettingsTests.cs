/*
 * Checks the form's settings controls. At start the form shows name.txt, proxy.txt and domain.txt
 * from the working folder that Ui.Folder writes, and the set and save buttons write those files
 * back or update their labels at once. The storage counter label is refreshed only when the
 * TaskStorage timer ticks, so that test ticks it by hand after each click.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace encoder.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void Start_shows_the_settings_files()
        {
            // Ui.Folder writes each value followed by a newline, yet the controls show it without
            // one, such as "7" for the name.
            Ui.Folder("7", "127.0.0.1:8080:user:secret", "https://cdn.example");
            using (Encoder form = Ui.Show())
            {
                Assert.Equal("7", Ui.Get<Label>(form, "lblEncoder").Text);
                // Value is a decimal, so 7 is compared as 7m.
                Assert.Equal(7, Ui.Get<NumericUpDown>(form, "number_name").Value);
                Assert.Equal("127.0.0.1:8080:user:secret", Ui.Get<TextBox>(form, "txt_proxy").Text);
                Assert.Equal("https://cdn.example", Ui.Get<TextBox>(form, "txt_domain").Text);
            }
        }

        [Fact]
        public void Set_name_writes_name_txt()
        {
            Ui.Folder();
            using (Encoder form = Ui.Show())
            {
                Ui.Get<NumericUpDown>(form, "number_name").Value = 42;
                Ui.Click(form, "btn_set_name");
                // Trimmed because the written file may end with a newline.
                Assert.Equal("42", File.ReadAllText("name.txt").Trim());
                Assert.Equal("42", Ui.Get<Label>(form, "lblEncoder").Text);
            }
        }

        [Fact]
        public void Set_task_shows_the_maximum()
        {
            Ui.Folder();
            using (Encoder form = Ui.Show())
            {
                // With no setting for it in the folder, the task count starts at 3.
                Assert.Equal(3, Ui.Get<NumericUpDown>(form, "number_task").Value);
                Ui.Get<NumericUpDown>(form, "number_task").Value = 5;
                Ui.Click(form, "btn_set_task");
                Assert.Equal("5", Ui.Get<Label>(form, "lblMaxTask").Text);
            }
        }

        [Fact]
        public void Save_proxy_writes_the_line_even_when_incomplete()
        {
            Ui.Folder();
            using (Encoder form = Ui.Show())
            {
                Ui.Get<TextBox>(form, "txt_proxy").Text = "127.0.0.1:3128:u:p";
                // The line is written as typed, with no check that it has the
                // host:port:user:password form.
                Ui.Click(form, "btn_save_proxy");
                Assert.Equal("127.0.0.1:3128:u:p", File.ReadAllText("proxy.txt").Trim());

                Ui.Get<TextBox>(form, "txt_proxy").Text = "127.0.0.1:3128";
                // Host and port alone are saved just the same, replacing the previous line.
                Ui.Click(form, "btn_save_proxy");
                Assert.Equal("127.0.0.1:3128", File.ReadAllText("proxy.txt").Trim());
            }
        }

        [Fact]
        public void Save_domain_writes_domain_txt()
        {
            Ui.Folder();
            using (Encoder form = Ui.Show())
            {
                Ui.Get<TextBox>(form, "txt_domain").Text = "https://media.example";
                Ui.Click(form, "btn_save_domain");
                Assert.Equal("https://media.example", File.ReadAllText("domain.txt").Trim());
            }
        }

        [Fact]
        public void Reset_storage_counter_shows_zero()
        {
            Ui.Folder();
            using (Encoder form = Ui.Show())
            {
                // A retry takes one off the counter, so it is not zero before the reset.
                Ui.Click(form, "btn_retry_s_480");
                // The label follows the counter only on a tick. After one retry on an idle form it
                // reads -1.
                Ui.Tick(form, "TaskStorage");
                Assert.Equal("-1", Ui.Get<Label>(form, "lblTaskStorage").Text);

                Ui.Click(form, "btn_reset_storage");
                // After the reset, one more tick shows the counter at 0.
                Ui.Tick(form, "TaskStorage");
                Assert.Equal("0", Ui.Get<Label>(form, "lblTaskStorage").Text);
            }
        }
    }
}
