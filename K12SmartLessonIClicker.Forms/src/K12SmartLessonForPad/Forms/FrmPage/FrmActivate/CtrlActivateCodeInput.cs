/*
 * Shows an activation-code entry box and an activate button, and passes the entered code to
 * whoever subscribes to OnActivate. The child controls are built in the Load handler rather than
 * in the constructor, so the text-changed handler has to cope with the button not existing yet. A
 * click with a blank code opens a message dialog instead. Otherwise the button is disabled,
 * OnActivate runs on a thread-pool task, and the button is re-enabled through Invoke back on the
 * UI thread. The button color follows both the input and the enabled state: lighter blue when the
 * box is empty or the button is disabled, deeper blue otherwise.
 */
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace K12SmartLessonForPad.Forms.FrmPage.FrmActivate
{
    public class CtrlActivateCodeInput : DSkinUserControl
    {
        private DSkinButton btnActivate;

        private InputTextbox inputTextbox;

        private IContainer components;

        /// <summary>
        /// 激活
        /// </summary>
        public event Action<string> OnActivate;

        public CtrlActivateCodeInput()
        {
            InitializeComponent();

            // Fixed size of 426 by 194. The centering math in Load uses this width.
            this.Width = 426;

            this.Height = 194;

            this.BackColor = Color.White;
            
            Load += CtrlActivateCodeInput_Load;
        }

        private void CtrlActivateCodeInput_Load(object sender, EventArgs e)
        {
            inputTextbox = new InputTextbox();

            // The handler is attached before the button exists, which is why
            // InputTextbox_TextChanged returns early when btnActivate is null.
            inputTextbox.TextChanged += InputTextbox_TextChanged;

            inputTextbox.Size = new Size(380, 48);

            // Centers the box horizontally: (426 - 380) / 2 = 23 pixels from the left.
            inputTextbox.Location = new Point((Width - inputTextbox.Width) / 2, 36);

            this.Controls.Add(inputTextbox);

            btnActivate = CreateDSkinButton("立即激活");

            // Centers the 170-wide button: (426 - 170) / 2 = 128.
            btnActivate.Location = new Point((Width - btnActivate.Width) / 2, 119);

            btnActivate.Click += BtnActivate_Click;

            // Applies the starting color now that the button exists. With the box still empty this
            // gives the lighter blue.
            InputTextbox_TextChanged();

            this.Controls.Add(btnActivate);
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

            // Setting the corner radius to the full 45-pixel height rounds both ends of the
            // button.
            dSkinButton.Radius = dSkinButton.Height;

            dSkinButton.ForeColor = Color.White;

            dSkinButton.ShowButtonBorder = false;

            dSkinButton.TextInnerPadding = new Padding(0, 2, 0, 0);

            dSkinButton.Font = new Font("微软雅黑", 13);

            return dSkinButton;
        }

        private void BtnActivate_Click(object sender, EventArgs e)
        {
            // Empty, null or whitespace-only input never reaches OnActivate.
            if (string.IsNullOrWhiteSpace(inputTextbox.Content))
            {
                FrmActivateMessageForm frmActivateMessageForm = new FrmActivateMessageForm(
                    "未输入激活码",
                    "请输入正确的激活码");

                frmActivateMessageForm.ShowDialog();

                return;
            }

            // With no subscriber the click does nothing further and the button stays enabled.
            if (OnActivate != null)
            {
                // 将按钮设置为不可用
                SetActivateEnabled(false);

                // 进行异步激活
                Task.Factory.StartNew(() => 
                {
                    // Subscribers are called on a thread-pool thread, not the UI thread, so any
                    // control work they do has to be marshalled.
                    OnActivate(inputTextbox.Content);

                    // Invoke is required because this lambda runs off the UI thread. It blocks
                    // until the button has been re-enabled.
                    this.Invoke(new Action(() => 
                    {
                        // 再设置为可用
                        SetActivateEnabled(true);
                    }));
                });
            }
        }

        private void BtnTrial_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recolors the button on every text change: empty or whitespace text gives the lighter
        /// blue, anything else the deeper blue.
        /// </summary>
        private void InputTextbox_TextChanged()
        {
            if(btnActivate == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(inputTextbox.Content))
            {
                btnActivate.BaseColor = Color.FromArgb(131, 203, 255);
            }
            else
            {
                btnActivate.BaseColor = Color.FromArgb(82, 167, 251);
            }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        /// <param name="enabled"></param>
        public void SetActivateEnabled(bool enabled)
        {
            // Uses the same two colors as the empty and filled input states, so a disabled button
            // looks like one with nothing to submit.
            if (!enabled)
            {
                btnActivate.BaseColor = Color.FromArgb(131, 203, 255);
            }
            else
            {
                btnActivate.BaseColor = Color.FromArgb(82, 167, 251);
            }

            btnActivate.Enabled = enabled;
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
