using DSkin.Controls;
using DSkin.Core;
using DSkin.Forms;
using K12SmartLessonForPad.Forms.FrmPage.FrmActivate;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms;
using K12SmartLessonIClicker.Forms.FrmComponent;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.Models;
using NPOI.Util;
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public class FrmMenu : DSkinForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Easy.MessageHub.MessageHub hub = Easy.MessageHub.MessageHub.Instance;

        public FrmMenu()
        {
            InitializeComponent();
            Deactivate += FrmMenu_Deactivate;
            this.Load += FrmMenu_Load; // 加载窗体时添加控件
        }

        private void FrmMenu_Load(object sender, EventArgs e)
        {
            //版本更新
            DSkinPanel dskpMealIntroduceMenuItem = new DSkinPanel();
            dskpMealIntroduceMenuItem.Size = new Size(150, 40);
            dskpMealIntroduceMenuItem.Location = new System.Drawing.Point(0, 0);
            dskpMealIntroduceMenuItem.Click += dskbtn_Updata_Click;
            DSkinLabel labelMealIntroduceMenuItem = new DSkinLabel();
            labelMealIntroduceMenuItem.Click += dskbtn_Updata_Click; ;
            labelMealIntroduceMenuItem.Text = ("版本更新");
            labelMealIntroduceMenuItem.Font = new Font("微软雅黑", 12);
            labelMealIntroduceMenuItem.Location = new System.Drawing.Point(30, 10);

            DSkinButton btnMealIntroduceMenuItemIcon = new DSkinButton();
            btnMealIntroduceMenuItemIcon.IsPureColor = true;
            btnMealIntroduceMenuItemIcon.BackColor = btnMealIntroduceMenuItemIcon.BaseColor = System.Drawing.Color.Transparent;
            btnMealIntroduceMenuItemIcon.Size = new Size(12, 12);
            btnMealIntroduceMenuItemIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnMealIntroduceMenuItemIcon.BackgroundImage = K12SmartLessonIClicker.Forms.Properties.Resources.version_updata;
            btnMealIntroduceMenuItemIcon.Location = new System.Drawing.Point(14, 15);
            btnMealIntroduceMenuItemIcon.ShowButtonBorder = false;

            dskpMealIntroduceMenuItem.Controls.Add(btnMealIntroduceMenuItemIcon);
            dskpMealIntroduceMenuItem.Controls.Add(labelMealIntroduceMenuItem);
            //日志上报
            DSkinPanel dskpExceptionCallBackMenuItem = new DSkinPanel();
            dskpExceptionCallBackMenuItem.Click += Panel2_Click;
            dskpExceptionCallBackMenuItem.Size = new System.Drawing.Size(150, 40);
            dskpExceptionCallBackMenuItem.Location = new System.Drawing.Point(0, 40);
            DSkinLabel labelExceptionCallBackMenuItem = new DSkinLabel();
            labelExceptionCallBackMenuItem.Click += Panel2_Click;
            labelExceptionCallBackMenuItem.Text = ("日志上报");
            labelExceptionCallBackMenuItem.Font = new Font("微软雅黑", 12);
            labelExceptionCallBackMenuItem.Location = new System.Drawing.Point(30, 10);
            DSkinButton btnExceptionCallBackMenuItemIcon = new DSkinButton();
            btnExceptionCallBackMenuItemIcon.IsPureColor = true;
            btnExceptionCallBackMenuItemIcon.BackColor = btnExceptionCallBackMenuItemIcon.BaseColor = System.Drawing.Color.Transparent;
            btnExceptionCallBackMenuItemIcon.Size = new Size(12, 12);
            btnExceptionCallBackMenuItemIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnExceptionCallBackMenuItemIcon.BackgroundImage = K12SmartLessonIClicker.Forms.Properties.Resources.about;
            btnExceptionCallBackMenuItemIcon.Location = new System.Drawing.Point(14, 15);
            btnExceptionCallBackMenuItemIcon.ShowButtonBorder = false;
            dskpExceptionCallBackMenuItem.Controls.Add(btnExceptionCallBackMenuItemIcon);
            dskpExceptionCallBackMenuItem.Controls.Add(labelExceptionCallBackMenuItem);
            //帮助反馈
            DSkinPanel dskpiMessageReceiveingMenuItem = new DSkinPanel();
            dskpiMessageReceiveingMenuItem.Size = new System.Drawing.Size(150, 40);
            dskpiMessageReceiveingMenuItem.Location = new System.Drawing.Point(0, 80);
            dskpiMessageReceiveingMenuItem.Click += dskbtn_Support_Click;
            DSkinLabel labeliMessageReceiveingMenuItem = new DSkinLabel();
            labeliMessageReceiveingMenuItem.Text = ("帮助反馈");
            labeliMessageReceiveingMenuItem.Click += dskbtn_Support_Click;
            labeliMessageReceiveingMenuItem.Font = new Font("微软雅黑", 12);
            labeliMessageReceiveingMenuItem.Location = new System.Drawing.Point(30, 10);
            DSkinButton btniMessageReceivingMenuItemIcon = new DSkinButton();
            btniMessageReceivingMenuItemIcon.IsPureColor = true;
            btniMessageReceivingMenuItemIcon.BackColor = btniMessageReceivingMenuItemIcon.BaseColor = System.Drawing.Color.Transparent;
            btniMessageReceivingMenuItemIcon.Size = new Size(12, 12);
            btniMessageReceivingMenuItemIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btniMessageReceivingMenuItemIcon.BackgroundImage = K12SmartLessonIClicker.Forms.Properties.Resources.message;
            btniMessageReceivingMenuItemIcon.Location = new System.Drawing.Point(14, 15);
            btniMessageReceivingMenuItemIcon.ShowButtonBorder = false;

            dskpiMessageReceiveingMenuItem.Controls.Add(btniMessageReceivingMenuItemIcon);
            dskpiMessageReceiveingMenuItem.Controls.Add(labeliMessageReceiveingMenuItem);
            //激活设备
            DSkinPanel dskpActiveDevice = new DSkinPanel();
            dskpActiveDevice.Size = new Size(150, 40);
            dskpActiveDevice.Location = new System.Drawing.Point(0, 120);
            dskpActiveDevice.Click += activate_Click;
            DSkinLabel labelActiveDevice = new DSkinLabel();
            labelActiveDevice.Text = ("激活授权");
            labelActiveDevice.Click += activate_Click;
            labelActiveDevice.Font = new Font("微软雅黑", 12);
            labelActiveDevice.Location = new System.Drawing.Point(30, 10);
            DSkinButton btnActiveDeviceIcon = new DSkinButton();
            btnActiveDeviceIcon.IsPureColor = true;
            btnActiveDeviceIcon.BackColor = btnActiveDeviceIcon.BaseColor = System.Drawing.Color.Transparent;
            btnActiveDeviceIcon.Size = new Size(12, 13);
            btnActiveDeviceIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnActiveDeviceIcon.BackgroundImage = K12SmartLessonIClicker.Forms.Properties.Resources.activeicon;
            btnActiveDeviceIcon.Location = new System.Drawing.Point(14, 15);
            btnActiveDeviceIcon.ShowButtonBorder = false;
            dskpActiveDevice.Controls.Add(btnActiveDeviceIcon);
            dskpActiveDevice.Controls.Add(labelActiveDevice);

            //退出账号
            DSkinPanel dskpExit = new DSkinPanel();
            dskpExit.Size = new System.Drawing.Size(150, 40);
            dskpExit.Location = new System.Drawing.Point(0, 160);
            dskpExit.Click += dskbtn_Exit_Click;
            DSkinLabel labelExit = new DSkinLabel();
            labelExit.Text = ("退出账号");
            labelExit.Click += dskbtn_Exit_Click;
            labelExit.Font = new Font("微软雅黑", 12);
            labelExit.Location = new System.Drawing.Point(30, 10);
            DSkinButton btnExitIcon = new DSkinButton();
            btnExitIcon.IsPureColor = true;
            btnExitIcon.BackColor = btnExitIcon.BaseColor = System.Drawing.Color.Transparent;
            btnExitIcon.Size = new Size(12, 12);
            btnExitIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnExitIcon.BackgroundImage = K12SmartLessonIClicker.Forms.Properties.Resources.exit_app;
            btnExitIcon.Location = new System.Drawing.Point(14, 15);
            btnExitIcon.ShowButtonBorder = false;
            dskpExit.Controls.Add(btnExitIcon);
            dskpExit.Controls.Add(labelExit);

            this.Controls.Add(dskpMealIntroduceMenuItem);
            this.Controls.Add(dskpExceptionCallBackMenuItem);
            this.Controls.Add(dskpiMessageReceiveingMenuItem);
            this.Controls.Add(dskpActiveDevice);
            this.Controls.Add(dskpExit);
        }

        private void activate_Click(object sender, EventArgs e)
        {
            ActivateModel activateModel = ActivateManager.Instance.GetActivateInfo();

            K12SmartLessonForPad.Forms.FrmPage.FrmActivate.FrmActivate frmActivate = new FrmActivate();
            frmActivate.SetActivateModel(activateModel);

            frmActivate.ShowDialog();
        }

        //日志上报
        private void Panel2_Click(object sender, EventArgs e)
        {
            if (EmailManager.Instance.ReadRecord() >= 3)
            {
                FrmDialog dia2 = new FrmDialog("日志发送次数超过限制");
                dia2.ShowDialog();
                return;
            }
            FrmLoading frmL = new FrmLoading("正在发送邮件...");
            Task.Factory.StartNew(() =>
            {
                bool isSuccess = EmailManager.Instance.SendErrorLog();
                this.Invoke(new Action(() =>
                {
                    if (frmL != null && !frmL.IsDisposed)
                    {
                        frmL.Close();
                    }
                    if (isSuccess)
                    {
                        FrmDialog dia2 = new FrmDialog("日志发送成功");
                        dia2.ShowDialog();
                    }
                    else
                    {
                        FrmDialogs dia = new FrmDialogs("日志发送失败", "请检查网络是否连通并重试", MsgType.Information);
                        dia.ShowDialog();
                    }
                }));
            });
            frmL.ShowDialog();
        }

        //失去焦点隐藏
        private void FrmMenu_Deactivate(object sender, EventArgs e)
        {
            Hide();
        }

        //退出当前账号
        private void dskbtn_Exit_Click(object sender, EventArgs e)
        {
            Form dia2 = new FrmDialogs("是否退出当前账号？", "", MsgType.Information);
            dia2.ShowDialog();
            if (dia2.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            this.hub.Publish(new ChangeClassEventData { PersonChangeType = PersonChangeTypes.Exit });
            this.hub.Publish(new FrmManagerEventDatas { FrmChangeType = FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmLogin });
        }

        //帮助反馈
        private void dskbtn_Support_Click(object sender, EventArgs e)
        {
            FrmProductSupport ft = new FrmProductSupport();
            ft.ShowDialog();
        }

        //升级更新
        private void dskbtn_Updata_Click(object sender, EventArgs e)
        {
            this.hub.Publish(new FrmManagerEventDatas { FrmChangeType = FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmUpdate });
        }

        private void dskbtn_About_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(151, 200);
            this.Name = "FrmMenu";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 10;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
