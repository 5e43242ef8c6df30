/*
 * Hosts the activation flow in one fill-docked panel that shows one child view at a time: code
 * entry, activated code, modify code and success. Load picks the entry view when the current model
 * has no code or no expiry date, and the activated-code view otherwise. Activating and modifying
 * both call ActivateManager.Instance.Activate. A non-OK or invalid result opens FrmActivateFail
 * with the error text. A good result shows the success view and reloads ActivateModel from the
 * manager. Leaving the success view refreshes the activated-code view from that model and closes
 * the parent form. When the server-validity record reports invalid, its error text takes the place
 * of the expiry line.
 */
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Forms.Models;

namespace K12SmartLessonForPad.Forms.FrmPage.FrmActivate
{
    public class CtrlActivateContainer : DSkinUserControl
    {
        private DSkinPanel mBody;

        /// <summary>
        /// The form that is closed when the user leaves the success view. It may be null, in which
        /// case nothing is closed.
        /// </summary>
        private System.Windows.Forms.Form parentForm;

        private CtrlActivateCodeInput mCtrlActivateCodeInput;

        private CtrlActivateSuccess mCtrlSuccess;

        private CtrlActivatedCode mCtrlActivatedCode;

        private CtrlModifyActivateCode mCtrlModifyActivateCode;

        /// <summary>
        /// Set to 0 in the constructor and not reassigned in this class, so the branches that test
        /// it always take the activation path.
        /// </summary>
        private int activateType;

        private IContainer components;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="form"></param>
        /// <param name="activateModel"></param>
        public CtrlActivateContainer(Form form, ActivateModel activateModel)
        {
            this.InitializeComponent();

            this.Load += CtrlActivateContainer_Load;

            this.ActivateModel = activateModel;

            activateType = 0;

            this.parentForm = form;
        }

        /// <summary>
        /// 激活对象
        /// </summary>
        public ActivateModel ActivateModel { get; private set; }

        /// <summary>
        /// 设置激活对象
        /// </summary>
        /// <param name="model"></param>
        public void SetActivateModel(ActivateModel model)
        {
            ActivateModel = model;
        }

        private void CtrlActivateContainer_Load(object sender, EventArgs e)
        {
            // The panel is created on Load, so every view swap below depends on Load having run
            // first.
            this.mBody = new DSkinPanel();

            this.mBody.Dock = DockStyle.Fill;

            this.Controls.Add(mBody);

            string activeCode = this.getActiveCode();

            DateTime? expirationDate = this.getExpirationDate();

            // A missing expiry becomes DateTime.MinValue, which the choice below treats as not
            // activated.
            DateTime dateTime = expirationDate.HasValue ? expirationDate.Value : DateTime.MinValue;

            // All four views are created once here and reused. Their handlers are wired a single
            // time.
            mCtrlActivatedCode = new CtrlActivatedCode();
            mCtrlActivatedCode.OnModify += MCtrlActivatedCode_OnModify;

            mCtrlModifyActivateCode = new CtrlModifyActivateCode();
            mCtrlModifyActivateCode.OnComfirm += MCtrlModifyActivateCode_OnComfirm;

            mCtrlSuccess = new CtrlActivateSuccess();
            mCtrlSuccess.OnExit += MCtrlSuccess_OnExit;

            mCtrlActivateCodeInput = new CtrlActivateCodeInput();
            mCtrlActivateCodeInput.OnActivate += OnActivateHandler;

            // Either a blank code or a missing expiry shows the entry view. Only a model with both
            // values shows the activated code.
            if (string.IsNullOrWhiteSpace(activeCode)
                || dateTime == DateTime.MinValue)
            {
                mBody.Controls.Add(mCtrlActivateCodeInput);
            }
            else
            {
                mBody.Controls.Add(mCtrlActivatedCode);
            }

            string serverVaild = getServerVaild();

            // The activated-code view is filled even when it is not the one shown, so it is ready
            // if it is swapped in later. It shows the expiry date unless an invalid server record
            // supplies a message.
            if (string.IsNullOrWhiteSpace(serverVaild))
            {
                mCtrlActivatedCode.SetContent(activeCode, dateTime);
            }
            else
            {
                mCtrlActivatedCode.SetContent(activeCode, serverVaild);
            }
           
        }

        /// <summary>
        /// Rebuilds the activated-code content from ActivateModel, which the activation handlers
        /// reload before this point.
        /// </summary>
        private void MCtrlSuccess_OnExit()
        {
            string activeCode = this.getActiveCode();

            DateTime? expirationDate = this.getExpirationDate();

            DateTime dateTime = expirationDate.HasValue ? expirationDate.Value : DateTime.MinValue;

            string serverVaild = getServerVaild();

            if (string.IsNullOrWhiteSpace(serverVaild))
            {
                mCtrlActivatedCode.SetContent(activeCode, dateTime);
            }
            else
            {
                mCtrlActivatedCode.SetContent(activeCode, serverVaild);
            }

            // Controls.Clear detaches the current view without disposing it, which lets the same
            // view instances be shown again.
            mBody.Controls.Clear();

            mBody.Controls.Add(mCtrlActivatedCode);

            if (parentForm != null)
            {
                parentForm.Close();
            }
        }


        /// <summary>
        /// 激活控件回调
        /// </summary>
        /// <param name="code"></param>
        private async void OnActivateHandler(string code)
        {
            ServerVerifyResult result = null;

            // The code is sent with an empty second argument.
            result = await ActivateManager.Instance.Activate(code, "");

            // Any result type other than NetOK, or a result marked invalid, counts as failure and
            // shows the result's error text.
            if(result.Type!= ServerVerifyResultType.NetOK || !result.IsVaild)
            {
                // Invoke is used because this handler is raised from the worker task started by
                // the entry control, not on the UI thread.
                this.Invoke(new Action(() =>
                {
                    FrmActivateFail frm = new FrmActivateFail();

                    frm.SetError(result.ErrorMsg);

                    frm.ShowDialog();
                }));

                return;
            }

            this.Invoke(new Action(() =>
            {
                mBody.Controls.Clear();

                mCtrlSuccess.Content = "恭喜您!激活成功!";

                mBody.Controls.Add(mCtrlSuccess);
            }));

            // The model is reloaded after the success view is shown, so MCtrlSuccess_OnExit later
            // reads the updated code and expiry.
            if (activateType == 0)
            {
                ActivateModel = ActivateManager.Instance.GetActivateInfo();
            }
        }

        /// <summary>
        /// Prefills the modify view with the code currently on record before swapping it in.
        /// </summary>
        private void MCtrlActivatedCode_OnModify()
        {
            mCtrlModifyActivateCode.SetCode(this.getActiveCode());

            mBody.Controls.Clear();

            mBody.Controls.Add(mCtrlModifyActivateCode);
        }

        /// <summary>
        /// Raised from the modify view's button click on the UI thread. After the await it resumes
        /// there, so it updates controls directly without Invoke.
        /// </summary>
        private async void MCtrlModifyActivateCode_OnComfirm(string code)
        {
            ServerVerifyResult result = null;

            if (activateType == 0)
            {
                result = await ActivateManager.Instance.Activate(code, "");
            }
            
            // Uses the same failure rule as OnActivateHandler: non-NetOK or invalid.
            if (result.Type != ServerVerifyResultType.NetOK || !result.IsVaild)
            {
                FrmActivateFail frm = new FrmActivateFail();

                frm.SetError(result.ErrorMsg);

                frm.ShowDialog();

                return;
            }

            mBody.Controls.Clear();

            mCtrlSuccess.Content = "激活码修改成功！";

            mBody.Controls.Add(mCtrlSuccess);

            // Reloads the model so the activated-code view reflects the new code when the success
            // view is left.
            ActivateModel = ActivateManager.Instance.GetActivateInfo();
        }

        private string getActiveCode()
        {
            if (ActivateModel != null)
            {
                return ActivateModel.ActiveCode;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns DateTime.MinValue instead of null when there is no model, although the model's
        /// own value may still be null.
        /// </summary>
        private DateTime? getExpirationDate()
        {
            if (ActivateModel != null)
            {
                return ActivateModel.ExpirationDate;
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// 获取服务器不可用的返回提示
        /// </summary>
        /// <returns></returns>
        private string getServerVaild()
        {
            // Returns the record's error message only when a record exists and reports invalid. In
            // every other case it returns an empty string, which callers read as "show the expiry
            // date".
            ServerVaildRecordModel model = null;

            model = ActivateManager.Instance.GetServerVaild();

            if (model != null
                && !model.IsVaild)
            {
                return model.ErrorMsg;
            }

            return string.Empty;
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
