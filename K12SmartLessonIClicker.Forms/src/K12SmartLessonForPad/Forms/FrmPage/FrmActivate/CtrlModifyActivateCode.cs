/*
 * Lets the user edit the activation code, starting from the previous one, and raises OnComfirm
 * with the new text. mPrevInputCode holds the value given to SetCode until Load builds the
 * textbox. After Load, SetCode writes straight into the box. A blank entry opens a message dialog
 * and raises nothing.
 */
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonForPad.Forms.FrmPage.FrmActivate
{
    public class CtrlModifyActivateCode : DSkinUserControl
    {

        private string mPrevInputCode;

        private InputTextbox inputTextbox;

        private IContainer components;

        public event Action<string> OnComfirm;

        public CtrlModifyActivateCode()
        {
            InitializeComponent();

            this.Width = 426;

            this.Height = 194;

            this.BackColor = Color.White;

            this.Load += CtrlModifyActivateCode_Load;
        }

        /// <summary>
        /// Can be called before or after Load. The stored value covers the earlier case.
        /// </summary>
        public void SetCode(string prevInputCode)
        {
            mPrevInputCode = prevInputCode;

            if(inputTextbox != null)
            {
                inputTextbox.Content = mPrevInputCode;
            }
        }

        private void CtrlModifyActivateCode_Load(object sender, EventArgs e)
        {
            DSkinLabel label = new DSkinLabel();
            label.Text = "修改激活码";
            label.Location = new Point(23, 10);
            label.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Controls.Add(label);

            inputTextbox = new InputTextbox();

            inputTextbox.Size = new Size(380, 48);

            // Centered: (426 - 380) / 2 = 23, 36 pixels from the top.
            inputTextbox.Location = new Point((Width - inputTextbox.Width) / 2, 36);

            inputTextbox.Content = mPrevInputCode;

            this.Controls.Add(inputTextbox);

            DSkinButton button = CreateDSkinButton("确认修改");

            button.Location = new Point((Width - button.Width) / 2, 119);

            button.Click += BtnModify_Click;

            this.Controls.Add(button);
        }

        private void BtnModify_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only text is rejected with the same dialog the entry control
            // uses.
            if(string.IsNullOrWhiteSpace(inputTextbox.Content))
            {
                FrmActivateMessageForm frmActivateMessageForm = new FrmActivateMessageForm(
                    "未输入激活码",
                    "请输入正确的激活码");

                frmActivateMessageForm.ShowDialog();

                return;
            }

            if (OnComfirm != null)
            {
                // Raised synchronously on the UI thread with the box text. The container's handler
                // then awaits the activation call.
                OnComfirm(inputTextbox.Content);
            }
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

            dSkinButton.ForeColor = Color.White;

            // Unlike the blue entry button, this button is filled red with no border.
            dSkinButton.BaseColor = Color.FromArgb(238,48, 60);
            dSkinButton.ShowButtonBorder = false;

            dSkinButton.TextInnerPadding = new Padding(0, 2, 0, 0);

            dSkinButton.Font = new Font("微软雅黑", 13);

            return dSkinButton;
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
