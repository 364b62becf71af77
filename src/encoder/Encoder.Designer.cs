namespace encoder
{
    partial class Encoder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.number_name = new System.Windows.Forms.NumericUpDown();
            this.btn_set_name = new System.Windows.Forms.Button();
            this.lblEncoder = new System.Windows.Forms.Label();
            this.number_task = new System.Windows.Forms.NumericUpDown();
            this.btn_set_task = new System.Windows.Forms.Button();
            this.lblMaxTask = new System.Windows.Forms.Label();
            this.txt_proxy = new System.Windows.Forms.TextBox();
            this.btn_save_proxy = new System.Windows.Forms.Button();
            this.btn_on_proxy = new System.Windows.Forms.Button();
            this.txt_domain = new System.Windows.Forms.TextBox();
            this.btn_save_domain = new System.Windows.Forms.Button();
            this.lblNumberEncoder = new System.Windows.Forms.Label();
            this.lblTaskStorage = new System.Windows.Forms.Label();
            this.btn_reset_storage = new System.Windows.Forms.Button();
            this.lblStatusDownload = new System.Windows.Forms.Label();
            this.lbl_reset_r2 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblPercent = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblUrlDownload = new System.Windows.Forms.Label();
            this.lbl_videoid_1 = new System.Windows.Forms.Label();
            this.lbl_originvideo_1 = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lbl_status_1 = new System.Windows.Forms.Label();
            this.lblEncoder480 = new System.Windows.Forms.Label();
            this.lblSto480 = new System.Windows.Forms.Label();
            this.lbl_status_480_1 = new System.Windows.Forms.Label();
            this.btn_retry_s_480 = new System.Windows.Forms.Button();
            this.lbl_r2_480_1 = new System.Windows.Forms.Label();
            this.lblEncoder720 = new System.Windows.Forms.Label();
            this.lblSto720 = new System.Windows.Forms.Label();
            this.lbl_status_720_1 = new System.Windows.Forms.Label();
            this.btn_retry_s_720 = new System.Windows.Forms.Button();
            this.lbl_r2_720_1 = new System.Windows.Forms.Label();
            this.lblEncoder1080 = new System.Windows.Forms.Label();
            this.lblSto1080 = new System.Windows.Forms.Label();
            this.lbl_status_1080_1 = new System.Windows.Forms.Label();
            this.btn_retry_s_1080 = new System.Windows.Forms.Button();
            this.lbl_r2_1080_1 = new System.Windows.Forms.Label();
            this.btn_reset_file_1 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblPercent1 = new System.Windows.Forms.Label();
            this.lblSpeed1 = new System.Windows.Forms.Label();
            this.lblSize1 = new System.Windows.Forms.Label();
            this.lblStatus1 = new System.Windows.Forms.Label();
            this.lblUrlDownload1 = new System.Windows.Forms.Label();
            this.lbl_videoid_2 = new System.Windows.Forms.Label();
            this.lbl_originvideo_2 = new System.Windows.Forms.Label();
            this.lblInfo_1 = new System.Windows.Forms.Label();
            this.lbl_status_2 = new System.Windows.Forms.Label();
            this.lblEncoder480_1 = new System.Windows.Forms.Label();
            this.lblSto480_1 = new System.Windows.Forms.Label();
            this.lbl_status_480_2 = new System.Windows.Forms.Label();
            this.btn_retry_s_480_1 = new System.Windows.Forms.Button();
            this.lbl_r2_480_2 = new System.Windows.Forms.Label();
            this.lblEncoder720_1 = new System.Windows.Forms.Label();
            this.lblSto720_1 = new System.Windows.Forms.Label();
            this.lbl_status_720_2 = new System.Windows.Forms.Label();
            this.btn_retry_s_720_1 = new System.Windows.Forms.Button();
            this.lbl_r2_720_2 = new System.Windows.Forms.Label();
            this.lblEncoder1080_1 = new System.Windows.Forms.Label();
            this.lblSto1080_1 = new System.Windows.Forms.Label();
            this.lbl_status_1080_2 = new System.Windows.Forms.Label();
            this.btn_retry_s_1080_1 = new System.Windows.Forms.Button();
            this.lbl_r2_1080_2 = new System.Windows.Forms.Label();
            this.btn_reset_file_2 = new System.Windows.Forms.Button();
            this.timer_active = new System.Windows.Forms.Timer(this.components);
            this.Encoder_Failed = new System.Windows.Forms.Timer(this.components);
            this.Reset_file = new System.Windows.Forms.Timer(this.components);
            this.checkDownFile1 = new System.Windows.Forms.Timer(this.components);
            this.checkDownFile2 = new System.Windows.Forms.Timer(this.components);
            this.statusDownload = new System.Windows.Forms.Timer(this.components);
            this.EncoderNumber = new System.Windows.Forms.Timer(this.components);
            this.TaskStorage = new System.Windows.Forms.Timer(this.components);
            this.timer_process = new System.Windows.Forms.Timer(this.components);
            this.reset_count_google = new System.Windows.Forms.Timer(this.components);
            this.check_upload = new System.Windows.Forms.Timer(this.components);
            this.check_upload_720_1 = new System.Windows.Forms.Timer(this.components);
            this.check_upload_1080_1 = new System.Windows.Forms.Timer(this.components);
            this.check_upload_480_2 = new System.Windows.Forms.Timer(this.components);
            this.check_upload_720_2 = new System.Windows.Forms.Timer(this.components);
            this.check_upload_1080_2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.number_name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.number_task)).BeginInit();
            this.SuspendLayout();
            // 
            // number_name
            // 
            this.number_name.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.number_name.Location = new System.Drawing.Point(12, 12);
            this.number_name.Name = "number_name";
            this.number_name.Size = new System.Drawing.Size(60, 20);
            // 
            // btn_set_name
            // 
            this.btn_set_name.AutoSize = true;
            this.btn_set_name.Location = new System.Drawing.Point(78, 10);
            this.btn_set_name.Name = "btn_set_name";
            this.btn_set_name.Text = "Set name";
            this.btn_set_name.Click += new System.EventHandler(this.btn_set_name_Click);
            // 
            // lblEncoder
            // 
            this.lblEncoder.AutoSize = true;
            this.lblEncoder.Location = new System.Drawing.Point(160, 15);
            this.lblEncoder.Name = "lblEncoder";
            this.lblEncoder.Text = "0";
            // 
            // number_task
            // 
            this.number_task.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.number_task.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.number_task.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.number_task.Location = new System.Drawing.Point(200, 12);
            this.number_task.Name = "number_task";
            this.number_task.Size = new System.Drawing.Size(40, 20);
            // 
            // btn_set_task
            // 
            this.btn_set_task.AutoSize = true;
            this.btn_set_task.Location = new System.Drawing.Point(246, 10);
            this.btn_set_task.Name = "btn_set_task";
            this.btn_set_task.Text = "Set tasks";
            this.btn_set_task.Click += new System.EventHandler(this.btn_set_task_Click);
            // 
            // lblMaxTask
            // 
            this.lblMaxTask.AutoSize = true;
            this.lblMaxTask.Location = new System.Drawing.Point(330, 15);
            this.lblMaxTask.Name = "lblMaxTask";
            this.lblMaxTask.Text = "3";
            // 
            // txt_proxy
            // 
            this.txt_proxy.Location = new System.Drawing.Point(360, 12);
            this.txt_proxy.Name = "txt_proxy";
            this.txt_proxy.Size = new System.Drawing.Size(220, 20);
            // 
            // btn_save_proxy
            // 
            this.btn_save_proxy.AutoSize = true;
            this.btn_save_proxy.Location = new System.Drawing.Point(586, 10);
            this.btn_save_proxy.Name = "btn_save_proxy";
            this.btn_save_proxy.Text = "Save proxy";
            this.btn_save_proxy.Click += new System.EventHandler(this.btn_save_proxy_Click);
            // 
            // btn_on_proxy
            // 
            this.btn_on_proxy.AutoSize = true;
            this.btn_on_proxy.Location = new System.Drawing.Point(676, 10);
            this.btn_on_proxy.Name = "btn_on_proxy";
            this.btn_on_proxy.Text = "Proxy on";
            this.btn_on_proxy.Click += new System.EventHandler(this.btn_on_proxy_Click);
            // 
            // txt_domain
            // 
            this.txt_domain.Location = new System.Drawing.Point(760, 12);
            this.txt_domain.Name = "txt_domain";
            this.txt_domain.Size = new System.Drawing.Size(220, 20);
            // 
            // btn_save_domain
            // 
            this.btn_save_domain.AutoSize = true;
            this.btn_save_domain.Location = new System.Drawing.Point(986, 10);
            this.btn_save_domain.Name = "btn_save_domain";
            this.btn_save_domain.Text = "Save domain";
            this.btn_save_domain.Click += new System.EventHandler(this.btn_save_domain_Click);
            // 
            // lblNumberEncoder
            // 
            this.lblNumberEncoder.AutoSize = true;
            this.lblNumberEncoder.Location = new System.Drawing.Point(12, 48);
            this.lblNumberEncoder.Name = "lblNumberEncoder";
            this.lblNumberEncoder.Text = "0";
            // 
            // lblTaskStorage
            // 
            this.lblTaskStorage.AutoSize = true;
            this.lblTaskStorage.Location = new System.Drawing.Point(60, 48);
            this.lblTaskStorage.Name = "lblTaskStorage";
            this.lblTaskStorage.Text = "0";
            // 
            // btn_reset_storage
            // 
            this.btn_reset_storage.AutoSize = true;
            this.btn_reset_storage.Location = new System.Drawing.Point(100, 44);
            this.btn_reset_storage.Name = "btn_reset_storage";
            this.btn_reset_storage.Text = "Reset storage count";
            this.btn_reset_storage.Click += new System.EventHandler(this.btn_reset_storage_Click);
            // 
            // lblStatusDownload
            // 
            this.lblStatusDownload.AutoSize = true;
            this.lblStatusDownload.Location = new System.Drawing.Point(240, 48);
            this.lblStatusDownload.Name = "lblStatusDownload";
            this.lblStatusDownload.Text = "0";
            // 
            // lbl_reset_r2
            // 
            this.lbl_reset_r2.AutoSize = true;
            this.lbl_reset_r2.Location = new System.Drawing.Point(280, 48);
            this.lbl_reset_r2.Name = "lbl_reset_r2";
            this.lbl_reset_r2.Text = "0";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 80);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 20);
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new System.Drawing.Point(222, 83);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Text = "0 %";
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(292, 83);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Text = "0 MB/s";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(372, 83);
            this.lblSize.Name = "lblSize";
            this.lblSize.Text = "0 MB";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(442, 83);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Pending";
            // 
            // lblUrlDownload
            // 
            this.lblUrlDownload.Location = new System.Drawing.Point(12, 110);
            this.lblUrlDownload.Name = "lblUrlDownload";
            this.lblUrlDownload.Size = new System.Drawing.Size(540, 20);
            this.lblUrlDownload.Text = "...";
            // 
            // lbl_videoid_1
            // 
            this.lbl_videoid_1.AutoSize = true;
            this.lbl_videoid_1.Location = new System.Drawing.Point(12, 135);
            this.lbl_videoid_1.Name = "lbl_videoid_1";
            this.lbl_videoid_1.Text = "...";
            // 
            // lbl_originvideo_1
            // 
            this.lbl_originvideo_1.Location = new System.Drawing.Point(92, 135);
            this.lbl_originvideo_1.Name = "lbl_originvideo_1";
            this.lbl_originvideo_1.Size = new System.Drawing.Size(210, 20);
            this.lbl_originvideo_1.Text = "...";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(312, 135);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "...";
            // 
            // lbl_status_1
            // 
            this.lbl_status_1.AutoSize = true;
            this.lbl_status_1.Location = new System.Drawing.Point(412, 135);
            this.lbl_status_1.Name = "lbl_status_1";
            this.lbl_status_1.Text = "0";
            // 
            // lblEncoder480
            // 
            this.lblEncoder480.AutoSize = true;
            this.lblEncoder480.Location = new System.Drawing.Point(12, 168);
            this.lblEncoder480.Name = "lblEncoder480";
            this.lblEncoder480.Text = "Pending";
            // 
            // lblSto480
            // 
            this.lblSto480.AutoSize = true;
            this.lblSto480.Location = new System.Drawing.Point(112, 168);
            this.lblSto480.Name = "lblSto480";
            this.lblSto480.Text = "Pending";
            // 
            // lbl_status_480_1
            // 
            this.lbl_status_480_1.AutoSize = true;
            this.lbl_status_480_1.Location = new System.Drawing.Point(212, 168);
            this.lbl_status_480_1.Name = "lbl_status_480_1";
            this.lbl_status_480_1.Text = "0";
            // 
            // btn_retry_s_480
            // 
            this.btn_retry_s_480.AutoSize = true;
            this.btn_retry_s_480.Location = new System.Drawing.Point(262, 165);
            this.btn_retry_s_480.Name = "btn_retry_s_480";
            this.btn_retry_s_480.Text = "Retry upload 480";
            this.btn_retry_s_480.Click += new System.EventHandler(this.btn_retry_s_480_Click);
            // 
            // lbl_r2_480_1
            // 
            this.lbl_r2_480_1.AutoSize = true;
            this.lbl_r2_480_1.Location = new System.Drawing.Point(392, 168);
            this.lbl_r2_480_1.Name = "lbl_r2_480_1";
            this.lbl_r2_480_1.Text = "False";
            // 
            // lblEncoder720
            // 
            this.lblEncoder720.AutoSize = true;
            this.lblEncoder720.Location = new System.Drawing.Point(12, 198);
            this.lblEncoder720.Name = "lblEncoder720";
            this.lblEncoder720.Text = "Pending";
            // 
            // lblSto720
            // 
            this.lblSto720.AutoSize = true;
            this.lblSto720.Location = new System.Drawing.Point(112, 198);
            this.lblSto720.Name = "lblSto720";
            this.lblSto720.Text = "Pending";
            // 
            // lbl_status_720_1
            // 
            this.lbl_status_720_1.AutoSize = true;
            this.lbl_status_720_1.Location = new System.Drawing.Point(212, 198);
            this.lbl_status_720_1.Name = "lbl_status_720_1";
            this.lbl_status_720_1.Text = "0";
            // 
            // btn_retry_s_720
            // 
            this.btn_retry_s_720.AutoSize = true;
            this.btn_retry_s_720.Location = new System.Drawing.Point(262, 195);
            this.btn_retry_s_720.Name = "btn_retry_s_720";
            this.btn_retry_s_720.Text = "Retry upload 720";
            this.btn_retry_s_720.Click += new System.EventHandler(this.btn_retry_s_720_Click);
            // 
            // lbl_r2_720_1
            // 
            this.lbl_r2_720_1.AutoSize = true;
            this.lbl_r2_720_1.Location = new System.Drawing.Point(392, 198);
            this.lbl_r2_720_1.Name = "lbl_r2_720_1";
            this.lbl_r2_720_1.Text = "False";
            // 
            // lblEncoder1080
            // 
            this.lblEncoder1080.AutoSize = true;
            this.lblEncoder1080.Location = new System.Drawing.Point(12, 228);
            this.lblEncoder1080.Name = "lblEncoder1080";
            this.lblEncoder1080.Text = "Pending";
            // 
            // lblSto1080
            // 
            this.lblSto1080.AutoSize = true;
            this.lblSto1080.Location = new System.Drawing.Point(112, 228);
            this.lblSto1080.Name = "lblSto1080";
            this.lblSto1080.Text = "Pending";
            // 
            // lbl_status_1080_1
            // 
            this.lbl_status_1080_1.AutoSize = true;
            this.lbl_status_1080_1.Location = new System.Drawing.Point(212, 228);
            this.lbl_status_1080_1.Name = "lbl_status_1080_1";
            this.lbl_status_1080_1.Text = "0";
            // 
            // btn_retry_s_1080
            // 
            this.btn_retry_s_1080.AutoSize = true;
            this.btn_retry_s_1080.Location = new System.Drawing.Point(262, 225);
            this.btn_retry_s_1080.Name = "btn_retry_s_1080";
            this.btn_retry_s_1080.Text = "Retry upload 1080";
            this.btn_retry_s_1080.Click += new System.EventHandler(this.btn_retry_s_1080_Click);
            // 
            // lbl_r2_1080_1
            // 
            this.lbl_r2_1080_1.AutoSize = true;
            this.lbl_r2_1080_1.Location = new System.Drawing.Point(392, 228);
            this.lbl_r2_1080_1.Name = "lbl_r2_1080_1";
            this.lbl_r2_1080_1.Text = "False";
            // 
            // btn_reset_file_1
            // 
            this.btn_reset_file_1.AutoSize = true;
            this.btn_reset_file_1.Location = new System.Drawing.Point(12, 260);
            this.btn_reset_file_1.Name = "btn_reset_file_1";
            this.btn_reset_file_1.Text = "Reset slot 1";
            this.btn_reset_file_1.Click += new System.EventHandler(this.btn_reset_file_1_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(560, 80);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(200, 20);
            // 
            // lblPercent1
            // 
            this.lblPercent1.AutoSize = true;
            this.lblPercent1.Location = new System.Drawing.Point(770, 83);
            this.lblPercent1.Name = "lblPercent1";
            this.lblPercent1.Text = "0 %";
            // 
            // lblSpeed1
            // 
            this.lblSpeed1.AutoSize = true;
            this.lblSpeed1.Location = new System.Drawing.Point(840, 83);
            this.lblSpeed1.Name = "lblSpeed1";
            this.lblSpeed1.Text = "0 MB/s";
            // 
            // lblSize1
            // 
            this.lblSize1.AutoSize = true;
            this.lblSize1.Location = new System.Drawing.Point(920, 83);
            this.lblSize1.Name = "lblSize1";
            this.lblSize1.Text = "0 MB";
            // 
            // lblStatus1
            // 
            this.lblStatus1.AutoSize = true;
            this.lblStatus1.Location = new System.Drawing.Point(990, 83);
            this.lblStatus1.Name = "lblStatus1";
            this.lblStatus1.Text = "Pending";
            // 
            // lblUrlDownload1
            // 
            this.lblUrlDownload1.Location = new System.Drawing.Point(560, 110);
            this.lblUrlDownload1.Name = "lblUrlDownload1";
            this.lblUrlDownload1.Size = new System.Drawing.Size(540, 20);
            this.lblUrlDownload1.Text = "...";
            // 
            // lbl_videoid_2
            // 
            this.lbl_videoid_2.AutoSize = true;
            this.lbl_videoid_2.Location = new System.Drawing.Point(560, 135);
            this.lbl_videoid_2.Name = "lbl_videoid_2";
            this.lbl_videoid_2.Text = "...";
            // 
            // lbl_originvideo_2
            // 
            this.lbl_originvideo_2.Location = new System.Drawing.Point(640, 135);
            this.lbl_originvideo_2.Name = "lbl_originvideo_2";
            this.lbl_originvideo_2.Size = new System.Drawing.Size(210, 20);
            this.lbl_originvideo_2.Text = "...";
            // 
            // lblInfo_1
            // 
            this.lblInfo_1.AutoSize = true;
            this.lblInfo_1.Location = new System.Drawing.Point(860, 135);
            this.lblInfo_1.Name = "lblInfo_1";
            this.lblInfo_1.Text = "...";
            // 
            // lbl_status_2
            // 
            this.lbl_status_2.AutoSize = true;
            this.lbl_status_2.Location = new System.Drawing.Point(960, 135);
            this.lbl_status_2.Name = "lbl_status_2";
            this.lbl_status_2.Text = "0";
            // 
            // lblEncoder480_1
            // 
            this.lblEncoder480_1.AutoSize = true;
            this.lblEncoder480_1.Location = new System.Drawing.Point(560, 168);
            this.lblEncoder480_1.Name = "lblEncoder480_1";
            this.lblEncoder480_1.Text = "Pending";
            // 
            // lblSto480_1
            // 
            this.lblSto480_1.AutoSize = true;
            this.lblSto480_1.Location = new System.Drawing.Point(660, 168);
            this.lblSto480_1.Name = "lblSto480_1";
            this.lblSto480_1.Text = "Pending";
            // 
            // lbl_status_480_2
            // 
            this.lbl_status_480_2.AutoSize = true;
            this.lbl_status_480_2.Location = new System.Drawing.Point(760, 168);
            this.lbl_status_480_2.Name = "lbl_status_480_2";
            this.lbl_status_480_2.Text = "0";
            // 
            // btn_retry_s_480_1
            // 
            this.btn_retry_s_480_1.AutoSize = true;
            this.btn_retry_s_480_1.Location = new System.Drawing.Point(810, 165);
            this.btn_retry_s_480_1.Name = "btn_retry_s_480_1";
            this.btn_retry_s_480_1.Text = "Retry upload 480";
            this.btn_retry_s_480_1.Click += new System.EventHandler(this.btn_retry_s_480_1_Click);
            // 
            // lbl_r2_480_2
            // 
            this.lbl_r2_480_2.AutoSize = true;
            this.lbl_r2_480_2.Location = new System.Drawing.Point(940, 168);
            this.lbl_r2_480_2.Name = "lbl_r2_480_2";
            this.lbl_r2_480_2.Text = "False";
            // 
            // lblEncoder720_1
            // 
            this.lblEncoder720_1.AutoSize = true;
            this.lblEncoder720_1.Location = new System.Drawing.Point(560, 198);
            this.lblEncoder720_1.Name = "lblEncoder720_1";
            this.lblEncoder720_1.Text = "Pending";
            // 
            // lblSto720_1
            // 
            this.lblSto720_1.AutoSize = true;
            this.lblSto720_1.Location = new System.Drawing.Point(660, 198);
            this.lblSto720_1.Name = "lblSto720_1";
            this.lblSto720_1.Text = "Pending";
            // 
            // lbl_status_720_2
            // 
            this.lbl_status_720_2.AutoSize = true;
            this.lbl_status_720_2.Location = new System.Drawing.Point(760, 198);
            this.lbl_status_720_2.Name = "lbl_status_720_2";
            this.lbl_status_720_2.Text = "0";
            // 
            // btn_retry_s_720_1
            // 
            this.btn_retry_s_720_1.AutoSize = true;
            this.btn_retry_s_720_1.Location = new System.Drawing.Point(810, 195);
            this.btn_retry_s_720_1.Name = "btn_retry_s_720_1";
            this.btn_retry_s_720_1.Text = "Retry upload 720";
            this.btn_retry_s_720_1.Click += new System.EventHandler(this.btn_retry_s_720_1_Click);
            // 
            // lbl_r2_720_2
            // 
            this.lbl_r2_720_2.AutoSize = true;
            this.lbl_r2_720_2.Location = new System.Drawing.Point(940, 198);
            this.lbl_r2_720_2.Name = "lbl_r2_720_2";
            this.lbl_r2_720_2.Text = "False";
            // 
            // lblEncoder1080_1
            // 
            this.lblEncoder1080_1.AutoSize = true;
            this.lblEncoder1080_1.Location = new System.Drawing.Point(560, 228);
            this.lblEncoder1080_1.Name = "lblEncoder1080_1";
            this.lblEncoder1080_1.Text = "Pending";
            // 
            // lblSto1080_1
            // 
            this.lblSto1080_1.AutoSize = true;
            this.lblSto1080_1.Location = new System.Drawing.Point(660, 228);
            this.lblSto1080_1.Name = "lblSto1080_1";
            this.lblSto1080_1.Text = "Pending";
            // 
            // lbl_status_1080_2
            // 
            this.lbl_status_1080_2.AutoSize = true;
            this.lbl_status_1080_2.Location = new System.Drawing.Point(760, 228);
            this.lbl_status_1080_2.Name = "lbl_status_1080_2";
            this.lbl_status_1080_2.Text = "0";
            // 
            // btn_retry_s_1080_1
            // 
            this.btn_retry_s_1080_1.AutoSize = true;
            this.btn_retry_s_1080_1.Location = new System.Drawing.Point(810, 225);
            this.btn_retry_s_1080_1.Name = "btn_retry_s_1080_1";
            this.btn_retry_s_1080_1.Text = "Retry upload 1080";
            this.btn_retry_s_1080_1.Click += new System.EventHandler(this.btn_retry_s_1080_1_Click);
            // 
            // lbl_r2_1080_2
            // 
            this.lbl_r2_1080_2.AutoSize = true;
            this.lbl_r2_1080_2.Location = new System.Drawing.Point(940, 228);
            this.lbl_r2_1080_2.Name = "lbl_r2_1080_2";
            this.lbl_r2_1080_2.Text = "False";
            // 
            // btn_reset_file_2
            // 
            this.btn_reset_file_2.AutoSize = true;
            this.btn_reset_file_2.Location = new System.Drawing.Point(560, 260);
            this.btn_reset_file_2.Name = "btn_reset_file_2";
            this.btn_reset_file_2.Text = "Reset slot 2";
            this.btn_reset_file_2.Click += new System.EventHandler(this.btn_reset_file_2_Click);
            // 
            // timer_active
            // 
            this.timer_active.Enabled = true;
            this.timer_active.Interval = 1000;
            this.timer_active.Tick += new System.EventHandler(this.timer_active_Tick);
            // 
            // Encoder_Failed
            // 
            this.Encoder_Failed.Enabled = true;
            this.Encoder_Failed.Interval = 1000;
            this.Encoder_Failed.Tick += new System.EventHandler(this.Encoder_Failed_Tick);
            // 
            // Reset_file
            // 
            this.Reset_file.Enabled = true;
            this.Reset_file.Interval = 1000;
            this.Reset_file.Tick += new System.EventHandler(this.Reset_file_Tick);
            // 
            // checkDownFile1
            // 
            this.checkDownFile1.Enabled = true;
            this.checkDownFile1.Interval = 1000;
            this.checkDownFile1.Tick += new System.EventHandler(this.checkDownFile1_Tick);
            // 
            // checkDownFile2
            // 
            this.checkDownFile2.Enabled = true;
            this.checkDownFile2.Interval = 1000;
            this.checkDownFile2.Tick += new System.EventHandler(this.checkDownFile2_Tick);
            // 
            // statusDownload
            // 
            this.statusDownload.Enabled = true;
            this.statusDownload.Interval = 1000;
            this.statusDownload.Tick += new System.EventHandler(this.statusDownload_Tick);
            // 
            // EncoderNumber
            // 
            this.EncoderNumber.Enabled = true;
            this.EncoderNumber.Interval = 1000;
            this.EncoderNumber.Tick += new System.EventHandler(this.EncoderNumber_Tick);
            // 
            // TaskStorage
            // 
            this.TaskStorage.Enabled = true;
            this.TaskStorage.Interval = 1000;
            this.TaskStorage.Tick += new System.EventHandler(this.TaskStorage_Tick);
            // 
            // timer_process
            // 
            this.timer_process.Enabled = true;
            this.timer_process.Interval = 1000;
            this.timer_process.Tick += new System.EventHandler(this.timer_process_Tick);
            // 
            // reset_count_google
            // 
            this.reset_count_google.Enabled = true;
            this.reset_count_google.Interval = 3600000;
            this.reset_count_google.Tick += new System.EventHandler(this.reset_count_google_Tick);
            // 
            // check_upload
            // 
            this.check_upload.Interval = 1800000;
            this.check_upload.Tick += new System.EventHandler(this.check_upload_Tick);
            // 
            // check_upload_720_1
            // 
            this.check_upload_720_1.Interval = 1800000;
            this.check_upload_720_1.Tick += new System.EventHandler(this.check_upload_720_1_Tick);
            // 
            // check_upload_1080_1
            // 
            this.check_upload_1080_1.Interval = 1800000;
            this.check_upload_1080_1.Tick += new System.EventHandler(this.check_upload_1080_1_Tick);
            // 
            // check_upload_480_2
            // 
            this.check_upload_480_2.Interval = 1800000;
            this.check_upload_480_2.Tick += new System.EventHandler(this.check_upload_480_2_Tick);
            // 
            // check_upload_720_2
            // 
            this.check_upload_720_2.Interval = 1800000;
            this.check_upload_720_2.Tick += new System.EventHandler(this.check_upload_720_2_Tick);
            // 
            // check_upload_1080_2
            // 
            this.check_upload_1080_2.Interval = 1800000;
            this.check_upload_1080_2.Tick += new System.EventHandler(this.check_upload_1080_2_Tick);
            // 
            // Encoder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 300);
            this.Controls.Add(this.btn_reset_file_2);
            this.Controls.Add(this.lbl_r2_1080_2);
            this.Controls.Add(this.btn_retry_s_1080_1);
            this.Controls.Add(this.lbl_status_1080_2);
            this.Controls.Add(this.lblSto1080_1);
            this.Controls.Add(this.lblEncoder1080_1);
            this.Controls.Add(this.lbl_r2_720_2);
            this.Controls.Add(this.btn_retry_s_720_1);
            this.Controls.Add(this.lbl_status_720_2);
            this.Controls.Add(this.lblSto720_1);
            this.Controls.Add(this.lblEncoder720_1);
            this.Controls.Add(this.lbl_r2_480_2);
            this.Controls.Add(this.btn_retry_s_480_1);
            this.Controls.Add(this.lbl_status_480_2);
            this.Controls.Add(this.lblSto480_1);
            this.Controls.Add(this.lblEncoder480_1);
            this.Controls.Add(this.lbl_status_2);
            this.Controls.Add(this.lblInfo_1);
            this.Controls.Add(this.lbl_originvideo_2);
            this.Controls.Add(this.lbl_videoid_2);
            this.Controls.Add(this.lblUrlDownload1);
            this.Controls.Add(this.lblStatus1);
            this.Controls.Add(this.lblSize1);
            this.Controls.Add(this.lblSpeed1);
            this.Controls.Add(this.lblPercent1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btn_reset_file_1);
            this.Controls.Add(this.lbl_r2_1080_1);
            this.Controls.Add(this.btn_retry_s_1080);
            this.Controls.Add(this.lbl_status_1080_1);
            this.Controls.Add(this.lblSto1080);
            this.Controls.Add(this.lblEncoder1080);
            this.Controls.Add(this.lbl_r2_720_1);
            this.Controls.Add(this.btn_retry_s_720);
            this.Controls.Add(this.lbl_status_720_1);
            this.Controls.Add(this.lblSto720);
            this.Controls.Add(this.lblEncoder720);
            this.Controls.Add(this.lbl_r2_480_1);
            this.Controls.Add(this.btn_retry_s_480);
            this.Controls.Add(this.lbl_status_480_1);
            this.Controls.Add(this.lblSto480);
            this.Controls.Add(this.lblEncoder480);
            this.Controls.Add(this.lbl_status_1);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lbl_originvideo_1);
            this.Controls.Add(this.lbl_videoid_1);
            this.Controls.Add(this.lblUrlDownload);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lbl_reset_r2);
            this.Controls.Add(this.lblStatusDownload);
            this.Controls.Add(this.btn_reset_storage);
            this.Controls.Add(this.lblTaskStorage);
            this.Controls.Add(this.lblNumberEncoder);
            this.Controls.Add(this.btn_save_domain);
            this.Controls.Add(this.txt_domain);
            this.Controls.Add(this.btn_on_proxy);
            this.Controls.Add(this.btn_save_proxy);
            this.Controls.Add(this.txt_proxy);
            this.Controls.Add(this.lblMaxTask);
            this.Controls.Add(this.btn_set_task);
            this.Controls.Add(this.number_task);
            this.Controls.Add(this.lblEncoder);
            this.Controls.Add(this.btn_set_name);
            this.Controls.Add(this.number_name);
            this.Name = "Encoder";
            this.Text = "Encoder";
            this.Load += new System.EventHandler(this.Encoder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.number_name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.number_task)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown number_name;
        private System.Windows.Forms.Button btn_set_name;
        private System.Windows.Forms.Label lblEncoder;
        private System.Windows.Forms.NumericUpDown number_task;
        private System.Windows.Forms.Button btn_set_task;
        private System.Windows.Forms.Label lblMaxTask;
        private System.Windows.Forms.TextBox txt_proxy;
        private System.Windows.Forms.Button btn_save_proxy;
        private System.Windows.Forms.Button btn_on_proxy;
        private System.Windows.Forms.TextBox txt_domain;
        private System.Windows.Forms.Button btn_save_domain;
        private System.Windows.Forms.Label lblNumberEncoder;
        private System.Windows.Forms.Label lblTaskStorage;
        private System.Windows.Forms.Button btn_reset_storage;
        private System.Windows.Forms.Label lblStatusDownload;
        private System.Windows.Forms.Label lbl_reset_r2;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblUrlDownload;
        private System.Windows.Forms.Label lbl_videoid_1;
        private System.Windows.Forms.Label lbl_originvideo_1;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lbl_status_1;
        private System.Windows.Forms.Label lblEncoder480;
        private System.Windows.Forms.Label lblSto480;
        private System.Windows.Forms.Label lbl_status_480_1;
        private System.Windows.Forms.Button btn_retry_s_480;
        private System.Windows.Forms.Label lbl_r2_480_1;
        private System.Windows.Forms.Label lblEncoder720;
        private System.Windows.Forms.Label lblSto720;
        private System.Windows.Forms.Label lbl_status_720_1;
        private System.Windows.Forms.Button btn_retry_s_720;
        private System.Windows.Forms.Label lbl_r2_720_1;
        private System.Windows.Forms.Label lblEncoder1080;
        private System.Windows.Forms.Label lblSto1080;
        private System.Windows.Forms.Label lbl_status_1080_1;
        private System.Windows.Forms.Button btn_retry_s_1080;
        private System.Windows.Forms.Label lbl_r2_1080_1;
        private System.Windows.Forms.Button btn_reset_file_1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblPercent1;
        private System.Windows.Forms.Label lblSpeed1;
        private System.Windows.Forms.Label lblSize1;
        private System.Windows.Forms.Label lblStatus1;
        private System.Windows.Forms.Label lblUrlDownload1;
        private System.Windows.Forms.Label lbl_videoid_2;
        private System.Windows.Forms.Label lbl_originvideo_2;
        private System.Windows.Forms.Label lblInfo_1;
        private System.Windows.Forms.Label lbl_status_2;
        private System.Windows.Forms.Label lblEncoder480_1;
        private System.Windows.Forms.Label lblSto480_1;
        private System.Windows.Forms.Label lbl_status_480_2;
        private System.Windows.Forms.Button btn_retry_s_480_1;
        private System.Windows.Forms.Label lbl_r2_480_2;
        private System.Windows.Forms.Label lblEncoder720_1;
        private System.Windows.Forms.Label lblSto720_1;
        private System.Windows.Forms.Label lbl_status_720_2;
        private System.Windows.Forms.Button btn_retry_s_720_1;
        private System.Windows.Forms.Label lbl_r2_720_2;
        private System.Windows.Forms.Label lblEncoder1080_1;
        private System.Windows.Forms.Label lblSto1080_1;
        private System.Windows.Forms.Label lbl_status_1080_2;
        private System.Windows.Forms.Button btn_retry_s_1080_1;
        private System.Windows.Forms.Label lbl_r2_1080_2;
        private System.Windows.Forms.Button btn_reset_file_2;
        private System.Windows.Forms.Timer timer_active;
        private System.Windows.Forms.Timer Encoder_Failed;
        private System.Windows.Forms.Timer Reset_file;
        private System.Windows.Forms.Timer checkDownFile1;
        private System.Windows.Forms.Timer checkDownFile2;
        private System.Windows.Forms.Timer statusDownload;
        private System.Windows.Forms.Timer EncoderNumber;
        private System.Windows.Forms.Timer TaskStorage;
        private System.Windows.Forms.Timer timer_process;
        private System.Windows.Forms.Timer reset_count_google;
        private System.Windows.Forms.Timer check_upload;
        private System.Windows.Forms.Timer check_upload_720_1;
        private System.Windows.Forms.Timer check_upload_1080_1;
        private System.Windows.Forms.Timer check_upload_480_2;
        private System.Windows.Forms.Timer check_upload_720_2;
        private System.Windows.Forms.Timer check_upload_1080_2;
    }
}
