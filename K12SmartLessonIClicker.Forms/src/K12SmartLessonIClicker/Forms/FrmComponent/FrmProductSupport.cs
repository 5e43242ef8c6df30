/*
 * Shows a borderless, full-screen support page inside an embedded web browser, with a gray
 * 40-pixel top bar holding a close button. The controls are built in the Load handler, not in
 * InitializeComponent, and the SizeChanged handler keeps them fitted to the form. LoadUrl
 * serializes a SupportInfo object to JSON and sends it as the body of the browser's first request.
 * It fills that object from the teacher cache, the area service and the operating system name.
 */
using DSkin.Controls;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Forms.Properties;
using K12SmartLessonIClicker.Strings;
using Microsoft.VisualBasic.Devices;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.FrmComponent
{
    public class FrmProductSupport : Form
    {

        /// <summary>
        /// SupportInfo is the JSON request body, and its property names become the JSON keys as
        /// written, so renaming a property changes what the page receives.
        /// </summary>
        public class SupportInfo
        {

            /// <summary>
            /// Appending "" turns TeacherId into a string. clientInfo and imei stay null here and
            /// are filled in by LoadUrl.
            /// </summary>
            public SupportInfo()
            {
                this.nickname = UserDataCache.TeacherName;
                this.avatar = "https://tucao.qq.com/static/desktop/img/products/def-product-logo.png";
                this.openid = UserDataCache.TeacherId + "";
            }

            public String nickname { get; set; }

            public String avatar { get; set; }

            public String openid { get; set; }

            public String clientInfo { get; set; }

            public String imei { get; set; }
        }

        private DSkinButton button;
        private Panel contentPanel;
        private Panel topPanel;
        private WebBrowser webBrowser;
        private System.ComponentModel.IContainer components;

        public FrmProductSupport()
        {

            InitializeComponent();
            Load += FrmProductSupport_Load;
            SizeChanged += FrmProductSupport_SizeChanged;
        }


        /// <summary>
        /// The fields stay null until Load runs, so a resize that comes earlier skips them. For
        /// example, at a width of 1920 the button moves to x = 1920 - 37 - 5 = 1878, and the
        /// content panel gets the height minus the 40-pixel bar.
        /// </summary>
        private void FrmProductSupport_SizeChanged(object sender, EventArgs e)
        {

            if (topPanel != null)
            {
                topPanel.Size = new System.Drawing.Size(Width, 40);
            }

            if (button != null)
            {

                button.Location = new System.Drawing.Point(Width - button.Width - 5, 0);
            }

            if (contentPanel != null)
            {
                contentPanel.Size = new System.Drawing.Size(Width, Height - 40);
            }
        }

        /// <summary>
        /// The panels are first sized from the initial 1000-pixel-wide form. Setting Width and
        /// Height to the primary screen's working area at the end raises SizeChanged, which
        /// stretches them to full screen.
        /// </summary>
        private void FrmProductSupport_Load(object sender, EventArgs e)
        {

            topPanel = new Panel();
            topPanel.Height = 40;
            topPanel.BackColor = System.Drawing.Color.Gray;
            topPanel.Size = new System.Drawing.Size(Width, 40);
            Controls.Add(topPanel);

            button = new DSkinButton();
            button.Width = 37;
            button.Height = 40;
            button.BackgroundImage = Resources.close;
            button.BackgroundImageLayout = ImageLayout.Center;
            button.IsPureColor = true;
            button.BaseColor = System.Drawing.Color.Transparent;
            button.Click += Button_Click;
            button.Location = new System.Drawing.Point(Width - button.Width - 5, 0);
            topPanel.Controls.Add(button);

            contentPanel = new Panel();
            contentPanel.Location = new System.Drawing.Point(0, 40);

            contentPanel.Size = new System.Drawing.Size(Width, Height - 40);
            Controls.Add(contentPanel);

            webBrowser = new WebBrowser();
            webBrowser.Dock = DockStyle.Fill;
            // The browser starts navigating before it is added to contentPanel, which is fine
            // because Dock = Fill sizes it once it is added.
            LoadUrl();
            contentPanel.Controls.Add(webBrowser);


            Width = Screen.PrimaryScreen.WorkingArea.Width;
            Height = Screen.PrimaryScreen.WorkingArea.Height;
            this.StartPosition = FormStartPosition.Manual;
            this.Left = 0;
            this.Top = 0;

        }

        private void Button_Click(object sender, EventArgs e)
        {

            this.Close();
        }

        /// <summary>
        /// Any failure while building the payload is logged and swallowed, and the browser then
        /// stays blank. One such failure is a NullReferenceException when GetLocalitySelected
        /// returns null.
        /// </summary>
        private void LoadUrl()
        {
            try
            {
                SupportInfo supportInfo = new SupportInfo();
                IAreaService areaService = Program.container.GetInstance<IAreaService>();
                AreaDetailDto areaDetailDto = areaService.GetLocalitySelected();
                string osStr = new ComputerInfo().OSFullName;
                // Despite its name, imei carries the area name and the school name as labeled
                // text, not a device identifier.
                supportInfo.imei = "地区：" + areaDetailDto.Name + " 学校：" + UserDataCache.SchoolName;
                supportInfo.clientInfo = "系统:" + osStr;

                string json = JsonConvert.SerializeObject(supportInfo);
                byte[] postData = Encoding.UTF8.GetBytes(json);
                // Because postData is not null, the request is sent as a POST with the UTF-8 JSON
                // as its body. The empty headers string means no Content-Type header is set.
                webBrowser.Navigate("https://support.qq.com/product/YOUR_PRODUCT_ID", "", postData, "");
            }
            catch (Exception e)
            {
                K12Logger.Instance().WriteErrorLog(typeof(FrmProductSupport), e);
            }
        }

        /// <summary>
        /// This releases the designer container if it exists, then lets the base Form dispose the
        /// child controls added in Load.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmProductSupport";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

    }
}
