/*
 * Shows an update dialog that asks the update service whether a newer build exists, downloads its
 * installer and hands that installer to the service to run. On load the labels start in the "no
 * update" state; if the service reports an update and the server version is higher than the
 * running ProductVersion, the form fills in the version text, thumbnail, download address and a
 * versioned installer path. For mandatory updates it hides the close button and starts the
 * download at once. The update button's text doubles as its state and selects start, cancel or
 * close. The _client field is shared so that cancel, close and form-closing can stop a running
 * download.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using Easy.MessageHub;
using K12SmartLessonIClicker.Web.CloudModels;
using K12SmartLessonIClicker.Forms.Manager;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmUpdate : DSkin.Forms.DSkinForm
    {
        private readonly IUpdateService _updateService;

        private string[] ver = Application.ProductVersion.Split('.');
        private string downloadPath = "";
        /// <summary>
        /// Default installer target in the installer folder under the startup path; Load renames
        /// the file to include the new version.
        /// </summary>
        private string installPath = Path.Combine(Application.StartupPath, $"{FilePathEnums.installer}", "installer.exe");
        /// <summary>
        /// Set by UpdateNewVersion and read by DownLoadCancelHandler, so it stays null until the
        /// first download starts.
        /// </summary>
        private WebClient _client;

        public FrmUpdate(IUpdateService updateService)
        {
            InitializeComponent();
            _updateService = updateService;
        }

        private void FrmUpdate_Load(object sender, EventArgs e)
        {
            dsklblNewVersion.Text = "暂无可用更新";
            dsklblVersion.Text = $"当前版本 {Application.ProductVersion}";
            dskbtnUpdate.Text = "我知道了";
            if (_updateService.CheckUpdate(Application.ProductVersion))
            {
                var resultdata = _updateService.GetUpdateInfo();
                // System.Version compares part by part, e.g. server "2.0.0" beats running
                // "1.1.2.4569" because the major part 2 is greater than 1.
                if (new Version(resultdata.data.version) > new Version(Application.ProductVersion))
                {
                    // Only the value 1 makes the update mandatory; any other value leaves it
                    // optional.
                    var force = resultdata.data.mandatory == 1;
                    string context;
                    if (force)
                    {
                        dskbtn_Close.Visible = false;
                        context = $"检测到新版本 V{resultdata.data.version}，当前版本为强制更新";
                        dsklblNewVersion.Text = context;
                    }
                    else
                    {
                        context = $"检测到新版本 V{resultdata.data.version}，是否更新？";
                        dsklblNewVersion.Text = context;
                    }

                    dsklblVersion.Text = $"当前版本 {Application.ProductVersion}";
                    dskbtnUpdate.Text = "更新";
                    if (!string.IsNullOrEmpty(resultdata.data.thum))
                    {
                        dskPicIcon.BackgroundImage = Image.FromStream(new MemoryStream(new WebClient().DownloadData(resultdata.data.thum)));
                    }
                    downloadPath = resultdata.data.download;
                    // Inserts the version into the file name, e.g. "installer.exe" with version
                    // 2.0.0 becomes "installer2.0.0.exe".
                    installPath = Path.Combine(Path.GetDirectoryName(installPath), Path.GetFileName(installPath).Replace("installer", "installer" + resultdata.data.version));
                    dskUpdateProgressBar.Visible = false;
                    if (force)
                    {
                        // The button text was just set to "更新", so this call takes the
                        // start-download branch without user input.
                        this.dskbtnUpdate_Click(null, null);
                    }
                }
            }
        }

        private void dskbtnUpdate_Click(object sender, EventArgs e)
        {
            // The text is the state, so these literals must match the strings assigned in Load and
            // in the branches below, or a click does nothing.
            if (dskbtnUpdate.Text.Equals("更新"))
            {
                dskUpdateProgressBar.Visible = true;
                dskbtnUpdate.Text = "取消更新";
                dskbtnUpdate.ButtonBorderWidth = 1;
                dskbtnUpdate.ButtonBorderColor = Color.FromArgb(229, 229, 229);
                dskbtnUpdate.ForeColor = Color.FromArgb(51, 51, 51);
                dskbtnUpdate.BaseColor = Color.White;
                UpdateNewVersion();
            }
            else if (dskbtnUpdate.Text.Equals("取消更新"))
            {
                DownLoadCancelHandler();
                dskUpdateProgressBar.Visible = false;
                dskbtnUpdate.Text = "更新";
                dskbtnUpdate.ButtonBorderColor = Color.FromArgb(0, 122, 255);
                dskbtnUpdate.ForeColor = Color.White;
                dskbtnUpdate.BaseColor = Color.FromArgb(0, 122, 255);
            }
            else if (dskbtnUpdate.Text.Equals("我知道了"))
            {
                this.Close();
            }

        }
        private async void UpdateNewVersion()
        {
            // The fields are copied to locals so the completion callback uses the path that was
            // current when this download began.
            string download_path = downloadPath; //从服务器上面提取下载的地址
            string file_Path = installPath;
            string localpath = Path.Combine(Application.StartupPath, $"{FilePathEnums.installer}");
            // The folder must exist before DownloadFileTaskAsync writes the file into it.
            if (!Directory.Exists(localpath))
            {
                Directory.CreateDirectory(localpath);
            }
            using (_client = new WebClient())
            {
                _client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(_client_DownloadProgressChanged);
                // Any error, including a cancelled download, takes the cancel path instead of
                // starting the installer.
                _client.DownloadFileCompleted += new AsyncCompletedEventHandler((t, v) =>
                {
                    if (v.Error == null)
                    {
                        Client_DownloadCompleted(file_Path);
                    }
                    else
                    {
                        this.DownLoadCancelHandler();
                    }
                });
                try
                {
                    // A failed or cancelled download throws here; the catch returns quietly, and
                    // leaving the using block disposes the client.
                    await _client.DownloadFileTaskAsync(new Uri(download_path), file_Path);

                }
                catch (Exception)
                {
                    return;
                }
            }

        }

        /// <summary>
        /// Shared by the cancel branch, the close button, form closing and failed downloads; it
        /// does nothing before the first download starts.
        /// </summary>
        private void DownLoadCancelHandler()
        {
            if (_client != null)
            {
                _client.CancelAsync();
                _client.Dispose();
            }
        }

        private void Client_DownloadCompleted(string filePath)
        {
            this.dskUpdateProgressBar.Value = this.dskUpdateProgressBar.Maximum;
            // ExitThread ends the message loop on this thread before the service is told to start
            // the installer.
            Application.ExitThread();
            _updateService.StartToInstall(installPath);
        }

        private void _client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            double bytesln = e.BytesReceived;
            double totalln = e.TotalBytesToReceive;
            // For example, 512000 of 1024000 bytes gives 0.5 and a bar value of 50; rounding to
            // two decimals keeps the value to whole percents.
            double per = Math.Round(bytesln / totalln, 2);
            int percentage = (int)(per * 100);
            dskUpdateProgressBar.Value = percentage;
        }

        private void FrmUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.DownLoadCancelHandler();
            // Tells MessageHub subscribers that this update form has closed.
            MessageHub.Instance.Publish(new FrmManagerEventDatas() { FrmChangeType = FrmChangeTypes.FrmClose, FrmType = FrmTypes.FrmUpdate });
        }

        private void dskbtn_Close_Click(object sender, EventArgs e)
        {
            this.DownLoadCancelHandler();
            this.Close();
        }
    }
}
