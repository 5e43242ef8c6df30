/*
 * Shows the activation failure message inside the shared activation dialog shell, titling it on
 * Load and closing when the embedded CtrlActivateFail control raises OnExit. SetError can be
 * called either before or after the form loads.
 */
using DSkin.Controls;
using System;
using System.Windows.Forms;

namespace K12SmartLessonForPad.Forms.FrmPage.FrmActivate
{
    public partial class FrmActivateFail : FrmActivateBaseFormClass
    {
        private DSkinPanel mBody;

        private CtrlActivateFail mCtrlFail;

        /// <summary>
        /// Error text held until the body control exists; it is read once in CreateBodyControl.
        /// </summary>
        private string mContent;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmActivateFail()
        {
            InitializeComponent();
            Load += FrmActivateCodeInput_Load;
        }

        private void FrmActivateCodeInput_Load(object sender, EventArgs e)
        {
            Title = "激活授权";
        }

        protected override void CreateBodyControl(DSkinPanel body)
        {
            mCtrlFail = new CtrlActivateFail();
            mCtrlFail.OnExit += MCtrlSuccess_OnExit;
            mCtrlFail.Content = mContent;
            this.mBody = body;
            this.mBody.Controls.Add(mCtrlFail);
        }

        private void MCtrlSuccess_OnExit()
        {
            Close();
        }

        /// <summary>
        /// 设置错误显示信息
        /// </summary>
        /// <param name="error"></param>
        public void SetError(string error)
        {
            // mCtrlFail is only created when Load builds the body, so a call made before the form
            // is shown is buffered in mContent and applied then.
            if (mCtrlFail != null)
            {
                mCtrlFail.Content = error;
            }
            else
            {
                mContent = error;
            }
        }
    }
}
