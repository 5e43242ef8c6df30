/*
 * A topmost confirmation box that shows either a Cancel/Confirm pair or one acknowledge button,
 * chosen by MsgType, and reports the click through DialogResult. The constructor only stores
 * title, message and type, and the Load handler applies them when the form is first shown.
 * Hovering repaints buttons, and SetAutoClose can close the box from a background task after a
 * delay.
 */
using DSkin.Forms;
using K12SmartLessonIClicker.Enums;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms
{
    public partial class FrmDialogs : DSkinForm
    {
        private string _title = string.Empty;
        private string _message = string.Empty;
        private MsgType _msg;
        private FrmDialogs()
        {
            InitializeComponent();
        }

        public FrmDialogs(string title = "",string message = "", MsgType msg=MsgType.YesNo)
            : this()
        {
            _title = title;
            _message = message;
            _msg = msg;
        }

        /// <summary>
        /// InitFrm runs first, then the stored strings overwrite the designer's sample title and
        /// message, so empty arguments leave both labels blank.
        /// </summary>
        private void FrmDialogs_Load(object sender, EventArgs e)
        {
            InitFrm();
            dsklbl_Title.Text = _title;
            dsklbl_Messgae.Text = _message;
        }

        private void InitFrm()
        {
            // Every MsgType name has the value of YesNo, Ok or IKnow (the others are aliases).
            switch (_msg)
            {
                case MsgType.YesNo:
                    dskbtn_Cancle.Visible = true;
                    dskbtn_Confirm.Visible = true;
                    dskbtn_Deal.Visible = false;
                    break;
                case MsgType.Ok:
                case MsgType.IKnow:
                    dskbtn_Cancle.Visible = false;
                    dskbtn_Confirm.Visible = false;
                    dskbtn_Deal.Visible = true;
                    break;
                default:
                    break;
            }
        }

        #region 事件处理方法
        private void dskbtn_Cancle_Click(object sender, EventArgs e)
        {
            // Each click handler sets DialogResult before Close so the caller can read the choice:
            // Cancel here, OK for Confirm and None for the acknowledge button.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void dskbtn_Deal_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.None;
            this.Close();
        }

        private void dskbtn_Confirm_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        #endregion

        /// <summary>
        /// Cancel becomes white on #007AFF with no border, and Confirm goes back to the designer's
        /// grey, transparent, bordered look. Confirm's handler does the mirror image, and the leave
        /// handlers are empty, so the button last hovered stays highlighted.
        /// </summary>
        private void dskbtn_Cancle_MouseMove(object sender, MouseEventArgs e)
        {
            dskbtn_Cancle.ForeColor = Color.White;
            dskbtn_Cancle.BaseColor = ColorTranslator.FromHtml("#007AFF");
            dskbtn_Cancle.ShowButtonBorder = false;

            dskbtn_Confirm.ForeColor = ColorTranslator.FromHtml("#9B9B9B");
            dskbtn_Confirm.BaseColor = Color.Transparent;
            dskbtn_Confirm.ShowButtonBorder = true;
        }

        private void dskbtn_Cancle_MouseLeave(object sender, EventArgs e)
        {

        }

        private void dskbtn_Confirm_MouseMove(object sender, MouseEventArgs e)
        {
            dskbtn_Confirm.ForeColor = Color.White;
            dskbtn_Confirm.BaseColor = ColorTranslator.FromHtml("#007AFF");
            dskbtn_Confirm.ShowButtonBorder = false;

            dskbtn_Cancle.ForeColor = ColorTranslator.FromHtml("#9B9B9B");
            dskbtn_Cancle.BaseColor = Color.Transparent;
            dskbtn_Cancle.ShowButtonBorder = true;
        }

        private void dskbtn_Confirm_MouseLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Where this button is shown, InitFrm hides the other two, so there is no partner button
        /// to reset.
        /// </summary>
        private void dskbtn_Deal_MouseMove(object sender, MouseEventArgs e)
        {
            dskbtn_Deal.ForeColor = Color.White;
            dskbtn_Deal.BaseColor = ColorTranslator.FromHtml("#007AFF");
            dskbtn_Deal.ShowButtonBorder = false;
        }

        private void dskbtn_Deal_MouseLeave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A background task sleeps second * 1000 ms (3 gives 3000) and then calls Close through
        /// Invoke, because the form must be closed on its UI thread. A value of 0 closes it at
        /// once, and a negative value makes Thread.Sleep throw inside the task, so the form stays
        /// open.
        /// </summary>
        public void SetAutoClose(int second)
        {
            Task.Factory.StartNew(new Action(() => {
                //等待指定秒数后，自动关闭确认框
                Thread.Sleep(second * 1000);
                this.Invoke(new Action(() =>
                {
                    this.Close();
                }));
            }));
        }
    }
}
