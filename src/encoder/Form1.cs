/*
 * Lets the user drop files on the window and runs an external encoder executable on each file in
 * turn, on one background task, at the width picked with the radio buttons. The drop handler locks
 * the options and drop target and starts the task. The task reports progress back to the UI thread
 * through UpdateLabel and UpdateStatus, using Control.Invoke. The controls are unlocked when the
 * progress bar reaches its maximum, which is set to the number of dropped files.
 */
using System;
using System.Threading.Tasks;
using System.Diagnostics;
namespace Encoder
{
    using System.Windows.Forms;
    using System.ComponentModel;

    public class Form1 : Form
    {
        /// <summary>
        /// Paths from the latest drop; the background task and its failure continuation both read
        /// this array.
        /// </summary>
        private string[] files;
        private RadioButton radioButtonSameSize;
        private RadioButton radioButton640;
        private RadioButton radioButton1280;
        private ProgressBar encodeProgress;
        private Label label1;
        private Label progressLabel;
        private Label bigLabel;
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        // Creates a new instance of Form1.
        public Form1()
        {
            // Required for Windows Form Designer support.
            InitializeComponent();
        }
        #region Methods

        private void Form1_Load(object sender, EventArgs e)
        {
            
        }

        #endregion

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the Copy effect; other data keeps the default effect, so the
            // drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        public delegate void UpdateStatusHandler(int value);
        /// <summary>
        /// Runs on the UI thread through Invoke, with the number of files handled so far.
        /// </summary>
        public void UpdateStatus(int value)
        {
            encodeProgress.Value = value;
            // Controls come back only after the last file or a failure, not after each one.
            if (encodeProgress.Value == encodeProgress.Maximum)
            {

                radioButton1280.Enabled = true;
                radioButton640.Enabled = true;
                radioButtonSameSize.Enabled = true;
                bigLabel.Visible = false;
                this.AllowDrop = true;
            }

        }
        public delegate void UpdateLabelHandler(String text);
        public void UpdateLabel(String text)
        {
            progressLabel.Text = text;
        }
        /// <summary>
        /// With three files dropped, Maximum becomes 3 and the label shows 1/3, 2/3 and 3/3;
        /// UpdateStatus(3) then unlocks the form.
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {                                                                                   
            files = (string[])e.Data.GetData(DataFormats.FileDrop);
            encodeProgress.Maximum = files.Length;
            encodeProgress.Value = 0;
            encodeProgress.Minimum = 0;

            radioButton1280.Enabled = false;
            radioButton640.Enabled = false;
            radioButtonSameSize.Enabled = false;
            bigLabel.Visible = true;
            this.AllowDrop = false;

            // Captured by the task; it is incremented before each file, so the label shows a
            // 1-based position and UpdateStatus gets the count of finished files.
            int counter = 0;
            Task t = new Task(() =>
            {
                foreach (var file in files)
                {

                    progressLabel.Invoke(new UpdateLabelHandler(UpdateLabel), (++counter).ToString() + "/" + files.Length.ToString());

                    String resizeOption = "";
                    String targetWidth = "";
                    // The options are read again for each file, but they are disabled during the
                    // run, so every file uses the same choice.
                    if (radioButton640.Checked)
                    {
                        // Scales to width 640; -2 makes ffmpeg compute the height from the aspect
                        // ratio, rounded to an even number.
                        resizeOption = "-vf scale=640:-2";
                        targetWidth = "640";
                    }
                    else if (radioButton1280.Checked)
                    {
                        resizeOption = "-vf scale=1280:-2";
                        targetWidth = "1280";
                    }
                    else
                    {
                        targetWidth = "samesize";
                    }

                    // Output sits beside the input: "clip.mov" at 640 becomes "clip.mov.640.mp4".
                    // -y overwrites an existing output, -r 30 sets 30 fps and -ac 1 gives mono
                    // audio.
                    String command = "-i \"" + file + "\" -vcodec libx264 " + resizeOption + " -crf 22 -r 30 -y -ac 1 \"" + file + "." + targetWidth + ".mp4\"";
                    ProcessStartInfo psInfo = new ProcessStartInfo();
                    psInfo.FileName = "ffmpeg_dradavex.exe";
                    psInfo.UseShellExecute = false;//UseShellExecuteをfalseにして、リダイレクトする  
                    psInfo.RedirectStandardOutput = true;//プロセスからの出力データ(標準出力)読み取り可  
                    psInfo.RedirectStandardInput = false;//プロセスへの入力データ(標準入力)書き込み不可  
                    psInfo.CreateNoWindow = false;
                    psInfo.Arguments = command;
                    // If the executable cannot be started, this throws, which faults the task and
                    // runs the continuation below.
                    Process p = System.Diagnostics.Process.Start(psInfo);
                    // Reads the child's output to the end before waiting, so a full output pipe
                    // cannot stall it; standard error is not redirected.
                    String line = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    p.Close();
                    Console.WriteLine(line);
                    encodeProgress.Invoke(new UpdateStatusHandler(UpdateStatus), counter);
                }
            });
            t.Start();
            // An encoder that is missing or fails to start ends the task: the error is shown and
            // the bar is filled, so the form takes drops again.
            t.ContinueWith(failed =>
            {
                Console.WriteLine(failed.Exception);
                // The task's Exception is an AggregateException; the inner exception holds the
                // actual start error.
                progressLabel.Invoke(new UpdateLabelHandler(UpdateLabel), failed.Exception.InnerException.Message);
                encodeProgress.Invoke(new UpdateStatusHandler(UpdateStatus), files.Length);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        private void bigLabel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees designer components only on an explicit Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonSameSize = new System.Windows.Forms.RadioButton();
            this.radioButton640 = new System.Windows.Forms.RadioButton();
            this.radioButton1280 = new System.Windows.Forms.RadioButton();
            this.encodeProgress = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.progressLabel = new System.Windows.Forms.Label();
            this.bigLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // radioButtonSameSize
            // 
            this.radioButtonSameSize.AutoSize = true;
            this.radioButtonSameSize.Location = new System.Drawing.Point(12, 68);
            this.radioButtonSameSize.Name = "radioButtonSameSize";
            this.radioButtonSameSize.Size = new System.Drawing.Size(140, 22);
            this.radioButtonSameSize.TabIndex = 0;
            this.radioButtonSameSize.Text = "サイズ変更なし";
            this.radioButtonSameSize.UseVisualStyleBackColor = true;
            // 
            // radioButton640
            // 
            this.radioButton640.AutoSize = true;
            this.radioButton640.Checked = true;
            this.radioButton640.Location = new System.Drawing.Point(12, 12);
            this.radioButton640.Name = "radioButton640";
            this.radioButton640.Size = new System.Drawing.Size(173, 22);
            this.radioButton640.TabIndex = 1;
            this.radioButton640.TabStop = true;
            this.radioButton640.Text = "幅 640 (標準プラン)";
            this.radioButton640.UseVisualStyleBackColor = true;
            // 
            // radioButton1280
            // 
            this.radioButton1280.AutoSize = true;
            this.radioButton1280.Location = new System.Drawing.Point(12, 40);
            this.radioButton1280.Name = "radioButton1280";
            this.radioButton1280.Size = new System.Drawing.Size(240, 22);
            this.radioButton1280.TabIndex = 2;
            this.radioButton1280.Text = "幅 1280 (大容量動画プラン）";
            this.radioButton1280.UseVisualStyleBackColor = true;
            // 
            // encodeProgress
            // 
            this.encodeProgress.Location = new System.Drawing.Point(12, 230);
            this.encodeProgress.Name = "encodeProgress";
            this.encodeProgress.Size = new System.Drawing.Size(473, 30);
            this.encodeProgress.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 209);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "エンコード進捗";
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new System.Drawing.Point(141, 209);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(0, 18);
            this.progressLabel.TabIndex = 5;
            // 
            // bigLabel
            // 
            this.bigLabel.AutoSize = true;
            this.bigLabel.Font = new System.Drawing.Font("MS UI Gothic", 44F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bigLabel.ForeColor = System.Drawing.Color.LimeGreen;
            this.bigLabel.Location = new System.Drawing.Point(-2, 102);
            this.bigLabel.Name = "bigLabel";
            this.bigLabel.Size = new System.Drawing.Size(455, 88);
            this.bigLabel.TabIndex = 6;
            this.bigLabel.Text = "エンコード中";
            this.bigLabel.Visible = false;
            this.bigLabel.Click += new System.EventHandler(this.bigLabel_Click);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 272);
            this.Controls.Add(this.bigLabel);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.encodeProgress);
            this.Controls.Add(this.radioButton1280);
            this.Controls.Add(this.radioButton640);
            this.Controls.Add(this.radioButtonSameSize);
            this.Location = new System.Drawing.Point(10, 10);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Movie Encoder";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
