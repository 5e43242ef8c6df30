/*
 * Shows a header line and a message in designer-placed labels on the activation dialog shell, with
 * a single rounded button that closes the form with DialogResult.OK. Both strings come from the
 * constructor and are copied into the labels only when Load builds the body.
 */
using DSkin.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonForPad.Forms.FrmPage.FrmActivate
{
    public partial class FrmActivateMessageForm : FrmActivateBaseFormClass
    {
        private string mMessage;

        private string mHeader;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmActivateMessageForm(string header,string message)
        {
            InitializeComponent();
            this.mMessage = message;
            this.mHeader = header;
            Load += FrmActivateCodeInput_Load;
        }

        private void FrmActivateCodeInput_Load(object sender, EventArgs e)
        {
            Title = "激活授权";
        }

        protected override void CreateBodyControl(DSkinPanel body)
        {
            DSkinButton btnOk = new DSkinButton();
            btnOk.IsPureColor = true;
            btnOk.Size = new Size(140, 45);
            btnOk.BaseColor = Color.White;
            btnOk.ButtonBorderColor = Color.FromArgb(70, 115, 178);
            btnOk.ButtonBorderWidth = 1;
            btnOk.Click += btnOk_Click;
            btnOk.Radius = 40;
            btnOk.ForeColor = Color.FromArgb(70, 115, 178);
            btnOk.TextInnerPadding = new Padding(0, 5, 0, 0);
            btnOk.Font = new Font("微软雅黑", 12f);
            // Centres the button horizontally and places it 20 pixels above the body's bottom
            // edge. With width 426 and body height 194, the 140×45 button lands at (143, 129)
            // inside the body.
            btnOk.Location = new Point((this.Width - btnOk.Width) / 2, body.Height-20-btnOk.Height);
            btnOk.Text = "我知道了";

            this.lbHeader.Text = mHeader;
            this.lbMessage.Text = mMessage;
            body.Controls.Add(btnOk);
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult lets a caller of ShowDialog tell this button apart from the
            // header close icon, which only calls Close.
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
