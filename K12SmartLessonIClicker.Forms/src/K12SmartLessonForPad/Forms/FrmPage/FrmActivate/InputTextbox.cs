/*
 * Builds an activation-code entry field from a borderless text box laid over a rounded white
 * button that serves as its frame. Content reads and writes the text box, and the text box's
 * changes are re-raised through the parameterless TextChanged event. IsEnabled greys both parts
 * out. Child sizes are set once from the panel's size in the constructor and recomputed on every
 * SizeChanged.
 */
using DSkin.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonForPad.Forms.FrmPage.FrmActivate
{
    public class InputTextbox : DSkinPanel
    {
        private DSkinButton duiButton;

        private DSkinTextBox duiTextBox;
        /// <summary>
        /// Last value passed to Content. The getter ignores it and reads the text box instead, so
        /// text the user typed is what gets returned.
        /// </summary>
        private string content;
        /// <summary>
        /// Starts false while the text box itself starts enabled; the flag alone does not change
        /// the controls.
        /// </summary>
        private bool isEnabled;

        /// <summary>
        /// 构造函数
        /// </summary>
        public InputTextbox()
        {
            this.SizeChanged += InputTextbox_SizeChanged;
            // Runs while the panel still has its default size, so the first child sizes come from
            // that size; later sizing is handled by InputTextbox_SizeChanged.
            CreateControl();
        }

        /// <summary>
        /// 文本输入框内容
        /// </summary>
        public string Content
        {
            set {
                this.content = value;
                this.duiTextBox.Text = this.content;
            
            }
            get {
                if (duiTextBox != null)
                {
                    return this.duiTextBox.Text;
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// 改变时触发
        /// </summary>
        public event Action TextChanged;
        /// <summary>
        /// 设置或是获取输入框禁用或启用
        /// </summary>
        public bool IsEnabled
        {
            set {
                isEnabled = value;
                // Only false has an effect here, by calling SetDisabled; setting true stores the
                // flag and leaves the controls as they are.
                if (!this.isEnabled)
                {
                    SetDisabled();
                }
            }
            get {
                return this.isEnabled;
            }
        }

        /// <summary>
        /// 创建控件
        /// </summary>
        private void CreateControl()
        {
            duiButton = new DSkinButton();
            duiButton.Radius = 5;
            duiButton.ButtonBorderColor = Color.FromArgb(82, 167, 251);
            duiButton.Width = this.Width;
            // The button spans the full width but keeps a fixed 48-pixel height, which SizeChanged
            // does not adjust.
            duiButton.Height = 48;
            duiButton.IsPureColor = true;
            duiButton.BackColor = Color.Transparent;
            duiButton.BaseColor = Color.White;
            // The button starts disabled and serves as the frame, while the text box takes the
            // input.
            duiButton.Enabled = false;
            duiButton.MouseClick += DuiButton_MouseClick;

            duiTextBox = new DSkinTextBox();
            // The text box is inset 15 pixels on each side and 12 from the top; for example, a
            // 300×70 panel gives a 270×50 text box at (15, 12).
            duiTextBox.Width = this.Width - 30;
            duiTextBox.Height = this.Height - 20;
            duiTextBox.Font = new Font("微软雅黑", 15f);
            duiTextBox.Location = new Point(15, 12);
            duiTextBox.WaterFont = new Font("微软雅黑", 13f);
            duiTextBox.WaterText = "请输入激活码";
            duiTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            duiTextBox.TextChanged += DuiTextBox_TextChanged;
            duiTextBox.ForeColor = Color.FromArgb(51, 51, 51);

            // The text box is added before the button, which puts it in front of the button in the
            // z-order.
            this.Controls.Add(duiTextBox);
            this.Controls.Add(duiButton);
        }

        /// <summary>
        /// 文本框内容改变时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DuiTextBox_TextChanged(object sender, EventArgs e)
        {
            // Re-raised only when there is a subscriber; the event carries no sender or arguments.
            if (this.TextChanged != null)
            {
                this.TextChanged();
            }
        }

        /// <summary>
        /// 设置禁用
        /// </summary>
        private void SetDisabled()
        {
            // A light grey fill and border give both parts the disabled look, and then input is
            // switched off on each.
            this.duiButton.BaseColor = Color.FromArgb(249, 249, 249);
            this.duiButton.ButtonBorderColor = Color.FromArgb(229, 229, 229);
            this.duiTextBox.BackColor = Color.FromArgb(249, 249, 249);
            this.duiButton.Enabled = false;
            this.duiTextBox.Enabled = false;
        }
        /// <summary>
        /// 点击Button触发TextBox获取焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DuiButton_MouseClick(object sender, MouseEventArgs e)
        {
            duiTextBox.Focus();
        }

        /// <summary>
        /// 大小改变后设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputTextbox_SizeChanged(object sender, EventArgs e)
        {
            // Uses the same formulas as CreateControl so the layout follows any resize; the button
            // height stays 48.
            duiButton.Width = this.Width;
            duiTextBox.Width = this.Width - 30;
            duiTextBox.Height = this.Height - 20;

        }
    }
}
