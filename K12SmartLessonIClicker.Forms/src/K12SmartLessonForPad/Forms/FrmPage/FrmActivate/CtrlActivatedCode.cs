/*
 * Shows the current activation: a red line with the expiry date or a server message, the
 * activation code in a box, and a button that raises OnModify. The fields content and mDateTime
 * hold values passed in before Load, and Load builds the controls from them. The date overload of
 * SetContent updates both the fields and any controls already built. The message overload only
 * touches controls that already exist.
 */
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonForPad.Forms.FrmPage.FrmActivate
{
    public class CtrlActivatedCode : DSkinUserControl
    {

        private InputTextbox inputTextbox;

        DSkinLabel label;

        string content;

        DateTime mDateTime;

        private IContainer components;

        public event Action OnModify;

        public CtrlActivatedCode()
        {
            InitializeComponent();

            this.Width = 426;

            this.Height = 194;

            this.BackColor = Color.White;

            this.Load += CtrlActivatedCode_Load;
        }

        private void CtrlActivatedCode_Load(object sender, EventArgs e)
        {
            label = new DSkinLabel();
            // The line reads "已激活！" followed by the expiry date in yyyy/MM/dd form and then "到期".
            label.Text = "已激活！" + mDateTime.ToString("yyyy/MM/dd") +"到期";
            label.ForeColor = Color.Red;
            label.Location = new Point(23, 10);
            label.Font = new System.Drawing.Font("微软雅黑", 10F);

            this.Controls.Add(label);

            inputTextbox = new InputTextbox();

            inputTextbox.Size = new Size(380, 48);

            inputTextbox.Content = content;

            // The box is editable only when no code was supplied. A non-blank code locks it.
            inputTextbox.IsEnabled = string.IsNullOrWhiteSpace(content);

            this.Controls.Add(inputTextbox);

            // Positioned 9 pixels below the label, so its Y coordinate depends on the label's
            // height.
            inputTextbox.Location = new Point((Width - inputTextbox.Width) / 2, label.Location.Y + label.Height + 9);

            DSkinButton button = CreateDSkinButton("修改激活码");

            // Centered: (426 - 170) / 2 = 128.
            button.Location = new Point((Width - button.Width) / 2, 119);

            button.Click += BtnModify_Click;

            this.Controls.Add(button);
        }

        private DSkinButton CreateDSkinButton(string text)
        {
            DSkinButton dSkinButton = new DSkinButton()
            {
                BackColor = Color.Transparent,
                Text = text,
                IsPureColor = true,
                Width = 170,
                Height = 45,
            };

            dSkinButton.Radius = dSkinButton.Height;

            dSkinButton.ForeColor = Color.FromArgb(51, 51, 51);
            dSkinButton.BaseColor = Color.White;
            dSkinButton.ButtonBorderColor = Color.FromArgb(229, 229, 229);

            dSkinButton.TextInnerPadding = new Padding(0, 2, 0, 0);

            dSkinButton.Font = new Font("微软雅黑", 13);

            return dSkinButton;
        }

        /// <summary>
        /// 设置激活码
        /// </summary>
        /// <param name="activeCode"></param>
        /// <param name="expirationDate"></param>
        public void SetContent(string activeCode, DateTime expirationDate)
        {
            // Stored so that a call made before Load still shapes the controls Load builds.
            this.content = activeCode;

            this.mDateTime = expirationDate;

            if (inputTextbox != null)
            {
                inputTextbox.Content = this.content;

                // Always locks the box, even for an empty code, whereas Load locks it only when a
                // code is present.
                inputTextbox.IsEnabled = false;
            }
            if(label != null)
            {
                label.Text = "已激活！" + mDateTime.ToString("yyyy/MM/dd") + "到期";
            }
        }

        /// <summary>
        /// 设置激活码
        /// </summary>
        /// <param name="activeCode"></param>
        /// <param name="content"></param>
        public void SetContent(string activeCode,string content)
        {
            // Stores nothing in the fields, so before Load this call has no visible effect and
            // Load falls back to the stored code and date.
            if (inputTextbox != null)
            {
                inputTextbox.Content = activeCode;

                inputTextbox.IsEnabled = false;
            }

            if (label != null)
            {
                label.Text = content;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnModify_Click(object sender, EventArgs e)
        {
            // Without a subscriber the button does nothing.
            if (OnModify != null)
            {
                OnModify();
            }
        }

        private void BtnUnbind_Click(object sender, EventArgs e)
        {

        }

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
            components = new Container();

            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
