/*
 * Result panel for a successful activation or code change: a success icon, a centered message and
 * an acknowledge button that raises OnExit. CtrlActivateContainer sets Content to the message and
 * swaps this panel in, and it handles OnExit to return to the activated-code view. The controls
 * are built on Load from the stored Content, and later sets update the label in place.
 */
using DSkin.Controls;
using K12SmartLessonIClicker.Forms.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonForPad.Forms.FrmPage.FrmActivate
{
    public class CtrlActivateSuccess : DSkinUserControl
    {
        private DSkinLabel lbText;

        private string content;

        private IContainer components;

        public event Action OnExit;

        public CtrlActivateSuccess()
        {
            InitializeComponent();

            this.Width = 426;

            // Height 194 matches the entry and activated-code views that this panel replaces in
            // the same body.
            this.Height = 194;

            this.BackColor = Color.White;

            this.Load += CtrlActivateSuccess_Load;
        }

        private void CtrlActivateSuccess_Load(object sender, EventArgs e)
        {
            DSkinPictureBox dSkinPictureBox = new DSkinPictureBox();

            dSkinPictureBox.Size = new Size(50, 50);

            // Centers the icon: (426 - 50) / 2 = 188 pixels from the left.
            dSkinPictureBox.Location = new Point((Width - dSkinPictureBox.Width )/ 2, 12);

            dSkinPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;

            dSkinPictureBox.Image = Resources.success;

            this.Controls.Add(dSkinPictureBox);

            lbText = new DSkinLabel();

            lbText.AutoSize = true;

            // Picks up a message set before Load, as the container does before adding this panel.
            lbText.Text = Content;

            lbText.Font = new Font("微软雅黑", 16);

            lbText.TextAlign = ContentAlignment.MiddleCenter;

            lbText.ForeColor = Color.FromArgb(51, 51, 51);
            
            this.Controls.Add(lbText);

            // The label is AutoSize, so the centered X depends on the text length measured at this
            // point.
            lbText.Location = new Point((Width - lbText.Width )/ 2, 70);

            DSkinButton dSkinButton = new DSkinButton();

            dSkinButton.BackColor = Color.Transparent;

            dSkinButton.ForeColor = Color.Black;
            dSkinButton.BaseColor = Color.White;
            dSkinButton.ButtonBorderColor = Color.FromArgb(229, 229, 229);

            dSkinButton.Text = "我知道了";

            dSkinButton.IsPureColor = true;

            dSkinButton.Width = 170;
            dSkinButton.Height = 45;

            dSkinButton.Radius = dSkinButton.Height;

            dSkinButton.TextInnerPadding = new Padding(0, 2, 0, 0);

            dSkinButton.Font = new Font("微软雅黑", 13);

            dSkinButton.Location = new Point((Width - dSkinButton.Width) / 2, 119);

            // This replaces the Color.Black set above, so the text is drawn in dark gray.
            dSkinButton.ForeColor = Color.FromArgb(51, 51, 51);
            dSkinButton.Click += Btn_Click;

            this.Controls.Add(dSkinButton);
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            // Raising OnExit is all the button does. Closing or swapping views is left to the
            // subscriber.
            if (OnExit != null)
            {
                OnExit();
            }
        }

        /// <summary>
        /// Content
        /// </summary>
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                // The field keeps the value for Load. The label is written only when it already
                // exists.
                content= value;

                if(lbText != null)
                {
                    lbText.Text = value;
                }
            }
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
