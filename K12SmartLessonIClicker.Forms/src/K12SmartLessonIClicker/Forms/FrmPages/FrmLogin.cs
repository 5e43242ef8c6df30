/*
 * Runs the login window. On load it checks for an update, wires focus handlers that recolor the
 * account and password underlines, and loads the area list from the web when online or from the
 * local database otherwise. It then picks the stored area or the first one and prefills the first
 * saved user. Clicking login runs TryLogin: online, it encrypts the password, asks the cloud
 * service and reads the reply's Status and UserType; offline, it looks the account up in
 * _userList. On success this form is hidden and FrmSchool is shown, while the area and account
 * drop-down forms report choices back through events.
 */
using DSkin.Forms;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using K12SmartLessonIClicker.Forms.FrmComponent;
using DSkin.DirectUI;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Common.Base.Common;
using K12SmartLessonIClicker.Common;
using Easy.MessageHub;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmLogin : DSkinForm
    {
        #region 变量，字段

        /// <summary>
        /// Supplies the area lists, the stored selection, and persists the chosen area by its name.
        /// </summary>
        private readonly IAreaService _areaService;
        private readonly ILoginAppService _loginAppService;

        /// <summary>
        /// Starts empty so the Count checks in Load work even when the web is skipped; each service
        /// call replaces the whole list.
        /// </summary>
        private List<AreaDetailDto> _localityList = new List<AreaDetailDto>();
        /// <summary>
        /// Saved users from GetAllUser; the offline login and the account drop-down both search it
        /// by Account, and Activated re-reads it.
        /// </summary>
        private List<UserRequestDto> _userList = new List<UserRequestDto>();
        /// <summary>
        /// Can become null in Load, because the result of GetLocalitySelected is stored unchecked;
        /// it is the initial selection when the area list is first created.
        /// </summary>
        private AreaDetailDto _areaDetailSelect = new AreaDetailDto();

        /// <summary>
        /// The drop-down forms are created on first use and kept; an IsDisposed check decides
        /// whether to build a new one.
        /// </summary>
        private FrmSchool _frmSchool;
        private FrmUserList _frmUserList;
        private FrmLocalityList _frmLocalityList;

        /// <summary>
        /// Key text handed to RASHelper.RASEncryption in TryLogin to produce the encrypted password
        /// sent with the login request.
        /// </summary>
        private const string SerectKey = "<RSAKeyValue><Modulus>5au2DU2dIhZZ0hvQrwrX7jCWh2bXkFTgtpTkOW64330cNbmmz349XCCt5TaqVOQXZUdl9ZJypmNdpCm0KMeuuUNqal2VbmLF+4NT11tw05l8ifAklTL5k0E3a0byMthUY0n7eLp4y4ZYWuWolWOWHF9A5zViBkgUtZ2ZTOkN6p8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        #endregion


        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmLogin(IAreaService areaService, ILoginAppService loginAppService)
        {
            // The designer controls exist only after this call, and every handler below uses them.
            InitializeComponent();
            _areaService = areaService;
            _loginAppService = loginAppService;
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FrmLogin_Load(object sender, EventArgs e)
        {
            // Any startup exception is logged and swallowed, so the form still shows whatever was
            // filled before the failure.
            try
            {
                // Runs first and catches its own errors, so update problems never stop the rest of
                // loading.
                CheckUpdate();

                dsktbx_Account.LostFocus += Dsktbx_Account_LostFocus;
                dsktbx_Account.GotFocus += Dsktbx_Account_GotFocus;
                dsktbx_Password.LostFocus += Dsktbx_Password_LostFocus;
                dsktbx_Password.GotFocus += Dsktbx_Password_GotFocus;
                // FormClosing is wired in the designer and FormClosed here; closing publishes a
                // notice first, then closed exits the application.
                FormClosed += FrmLogin_FormClosed;

                RecoverErrorLabelStatus();

                // Web data is tried only when online; an empty result, online or not, falls back
                // to the database.
                if (GetConnectedStateApiHelper.IsInternetConnected())
                {
                    _localityList = _areaService.GetAreaWebData();
                }
                if (_localityList.Count == 0)
                {
                    _localityList = _areaService.GetAreaDataFromDB();
                    if (_localityList.Count == 0)
                    {
                        // With no area data at all, loading stops here, leaving the area button,
                        // the account fields and _userList unfilled.
                        FrmDialogs frmDialog = new FrmDialogs("暂无数据", "请连接网络，初始化教师信息");
                        frmDialog.ShowDialog();
                        return;
                    }

                }

                // A stored selection wins, otherwise the first entry; either way the name is
                // written back, e.g. no stored selection and list [A, B] shows and stores A.
                _areaDetailSelect = _areaService.GetLocalitySelected();
                if (_areaDetailSelect != null)
                {
                    dskbtn_Area.Text = _areaDetailSelect.Name;
                    _areaService.UpdataLocalityByName(_areaDetailSelect.Name);
                }
                else
                {
                    dskbtn_Area.Text = _localityList[0].Name;
                    _areaService.UpdataLocalityByName(dskbtn_Area.Text);
                }

                // Only the first saved user is prefilled, and the remember box is checked only
                // when that user has a stored password.
                _userList = _loginAppService.GetAllUser();
                if (_userList.Count > 0)
                {
                    dsktbx_Account.Text = _userList[0].Account;
                    dsktbx_Password.Text = _userList[0].Password;
                    if (!_userList[0].Password.IsNullOrEmpty())
                    {
                        dskcbx_Rember.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(this.GetType(), ex);
            }
        }


        #region 账户安全项

        /// <summary>
        /// Typing in either box hides both error labels.
        /// </summary>
        private void dsktbx_Account_TextChanged(object sender, EventArgs e)
        {
            RecoverErrorLabelStatus();
        }

        private void Dsktbx_Account_GotFocus(object sender, EventArgs e)
        {
            dskpal_Account.Borders.BottomColor = Color.DodgerBlue;
        }

        /// <summary>
        /// The account underline returns to LightGray while the password one returns to
        /// Transparent, matching the colors set in the designer.
        /// </summary>
        private void Dsktbx_Account_LostFocus(object sender, EventArgs e)
        {
            dskpal_Account.Borders.BottomColor = Color.LightGray;
        }

        #endregion


        #region 密码安全性
        private void dsktbx_Password_TextChanged(object sender, EventArgs e)
        {
            RecoverErrorLabelStatus();
        }

        private void Dsktbx_Password_GotFocus(object sender, EventArgs e)
        {
            dskpnl_Password.Borders.BottomColor = Color.DodgerBlue;
        }

        private void Dsktbx_Password_LostFocus(object sender, EventArgs e)
        {
            dskpnl_Password.Borders.BottomColor = Color.Transparent;
        }
        #endregion


        #region 登录
        /// <summary>
        /// 登录按钮操作
        /// </summary>
        private void dskbtn_Login_Click(object sender, EventArgs e)
        {
            try
            {
                //验证用户信息并跳转到FrmSchool窗体
                TryLogin(dsktbx_Account.Text, dsktbx_Password.Text);
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(this.GetType(), ex);
            }
        }

        #endregion


        /// <summary>
        /// Ends the whole application, not only this window.
        /// </summary>
        private void dskbtn_Close_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// 验证账户信息。并跳转
        /// </summary>
        private async void TryLogin(string account, string password)
        {
            // Connectivity is checked once, choosing between cloud login and offline login for the
            // whole attempt.
            if (GetConnectedStateApiHelper.IsInternetConnected())
            {
                #region 当网络通畅时的业务
                try
                {
                    // These checks use the untrimmed text, while the request sends account.Trim().
                    if (string.IsNullOrEmpty(account))
                    {
                        FrmDialogs frmDialog = new FrmDialogs("请输入账号", "");
                        frmDialog.ShowDialog();
                        return;
                    }

                    if (string.IsNullOrEmpty(password))
                    {
                        FrmDialogs frmDialog = new FrmDialogs("请输入密码", "");
                        frmDialog.ShowDialog();
                        return;
                    }

                    // Persists the area shown on the button before the cloud request is made.
                    _areaService.UpdataLocalityByName(dskbtn_Area.Text);

                    K12Logger.Instance().WriteInformationLog(this.GetType(), CloudApiAddress.BaseUrl);

                    // Both the plain and the encrypted password go into the DTO, along with the
                    // state of the remember checkbox.
                    var serectPassword = RASHelper.RASEncryption(password, SerectKey);
                    LoginCloudRebackDto cloudReback = await _loginAppService.RequestCloudLogin(new UserLoginDto()
                    {
                        Account = account.Trim(),
                        Password = password,
                        SerectPassword = serectPassword
                    }, dskcbx_Rember.Checked);

                    // Cases are tested in order: an all-default reply is a failure, Status 200
                    // with a UserType other than 1 is rejected, and Status 400 shows the server's
                    // messages. Anything else falls through to success, e.g. Status 200 with
                    // UserType 1.
                    if (cloudReback.Messages == null && cloudReback.Status == 0 && cloudReback.UserType == 0)
                    {
                        FrmDialogs frmDialog = new FrmDialogs("登录失败", "请确保网络通畅，稍后尝试");
                        frmDialog.ShowDialog();
                        return;
                    }
                    else if (cloudReback.Status == 200 && cloudReback.UserType != 1)
                    {
                        FrmDialogs frmDialog = new FrmDialogs("当前非教师账户");
                        frmDialog.ShowDialog();
                        return;
                    }
                    else if (cloudReback.Status == 400)
                    {
                        FrmDialog message = new FrmDialog(cloudReback.Messages);
                        message.ShowDialog();
                        return;
                    }

                    // FrmSchool is shown before activation info and the whitelist are requested;
                    // if either await throws, the catch shows the failure dialog while FrmSchool
                    // stays shown.
                    OpenSchoolForm();

                    await ActivateManager.Instance.UpdateActiveInfo();
                    await ActivateManager.Instance.RequestWhitelist();
                }
                catch (Exception)
                {
                    FrmDialogs frmDialog = new FrmDialogs("登录失败", "请确保网络通畅，稍后尝试");
                    frmDialog.ShowDialog();
                } 
                #endregion
            }
            else
            {
                #region 没有网络的情况
                // The offline notice is made topmost so it appears above other windows, then the
                // first saved user whose Account equals the typed text is taken.
                Form message = new FrmDialogs("当前无网络连接", "现启用离线登录！");
                message.TopMost = true;
                message.ShowDialog();
                var offlineUser = _userList.FirstOrDefault(p => p.Account == account);
                if (offlineUser == null)
                {
                    FrmDialogs frmDialog = new FrmDialogs("登录失败", "请确保网络通畅，稍后尝试");
                    frmDialog.ShowDialog();
                    return;
                }
                int userId = offlineUser.Id;
                // That user's Id goes to UserOfflineLogin, and the local whitelist is loaded
                // before the school form opens.
                _loginAppService.UserOfflineLogin(userId);

                //启动 白名单类
                ActivateManager.Instance.RequestLocalWhitelist();
                //教师登录
                OpenSchoolForm(); 
                #endregion
            }
        }

        /// <summary>
        /// 到课堂窗体.主线程处理
        /// </summary>
        private void OpenSchoolForm()
        {
            // Invoke runs the switch on the thread that owns this form. Hiding instead of closing
            // keeps FormClosing and FormClosed, which exit the application, from running.
            Invoke(new Action(() =>
            {
                Hide();
                // A FrmSchool instance is resolved from Program.container on each successful
                // login.
                _frmSchool = Program.container.GetInstance<FrmSchool>();
                _frmSchool.Show();
            }));
        }

        #region 文本框错误

        /// <summary>
        /// Account errors redden the underline only when defult is true, while password errors
        /// always do; RecoverErrorLabelStatus hides the labels but leaves colors to the focus
        /// handlers.
        /// </summary>
        private void ErrorAccount(string message, bool defult = false)
        {
            dsklbl_ErrorAccount.Text = message;
            dsklbl_ErrorAccount.Visible = true;
            if (defult)
            {
                dskpal_Account.Borders.BottomColor = Color.Red;
            }
        }

        private void ErrorPassword(string message)
        {
            dsklbl_ErrorPassword.Visible = true;
            dsklbl_ErrorPassword.Text = message;
            dskpnl_Password.Borders.BottomColor = Color.Red;
        }

        /// <summary>
        /// Hides both labels and leaves the underline colors unchanged.
        /// </summary>
        private void RecoverErrorLabelStatus()
        {
            dsklbl_ErrorAccount.Visible = false;
            dsklbl_ErrorPassword.Visible = false;
        }

        #endregion


        #region 切换账户
        /// <summary>
        /// 窗体活动
        /// </summary>
        private void FrmLogin_Activated(object sender, EventArgs e)
        {
            // Returning to this form hides the account drop-down; if that form still exists, users
            // are re-read so deletions made in it show up.
            _frmUserList?.Hide();
            if (_frmUserList != null && !_frmUserList.IsDisposed)
            {
                _userList = _loginAppService.GetAllUser();
                _frmUserList.UpdataUsers(_userList);
            }
        }

        #endregion

        #region 教育范围

        private void dskbtn_Area_Click(object sender, EventArgs e)
        {
            LocalityListShowDown(sender, e);
        }

        private void LocalityListShowDown(object sender, EventArgs e)
        {
            // The area list opens at this form's top-left corner.
            int tempY = this.Location.Y;
            int tempX = this.Location.X;

            if (_frmLocalityList != null)
            {
                // On reopen, the selection is the entry whose Name equals the button text; First
                // requires that such an entry exist.
                AreaDetailDto temp = _localityList.First(p => p.Name == this.dskbtn_Area.Text);
                if (_frmLocalityList.IsDisposed)
                {
                    _frmLocalityList = new FrmLocalityList(this, _localityList, temp);
                    _frmLocalityList.SelectLocalityDelegateEventHandler += QFrmLocalityLsit_SelectLocalityDelegateEventHandler;
                }
                _frmLocalityList.Location = new Point(tempX, tempY);
            }
            else
            {
                // The first creation uses _areaDetailSelect as the initial selection.
                _frmLocalityList = new FrmLocalityList(this, _localityList, _areaDetailSelect);
                _frmLocalityList.SelectLocalityDelegateEventHandler += QFrmLocalityLsit_SelectLocalityDelegateEventHandler;
                _frmLocalityList.Location = new Point(tempX, tempY);
            }

            _frmLocalityList.Show();
            _frmLocalityList.TopMost = true;
        }

        /// <summary>
        /// BeginInvoke queues the button update without waiting. The selection changes only when
        /// the service finds the name, and it is persisted later by TryLogin.
        /// </summary>
        private void QFrmLocalityLsit_SelectLocalityDelegateEventHandler(string name)
        {
            this.BeginInvoke(new Action(() =>
            {
                this.dskbtn_Area.Text = name;
            }));
            var tmpAreaDto = _areaService.GetLocalityByName(name);
            if (tmpAreaDto != null)
            {
                _areaDetailSelect = tmpAreaDto;
            }
        }
        #endregion

        #region 账户下拉菜单

        private void duibtn_Accout_MouseClick(object sender, DuiMouseEventArgs e)
        {
            UserListShowDown();
        }

        private void UserListShowDown()
        {
            // Screen position under the account row, built from form, outer panel and account
            // panel offsets. For a form at (100, 50): X = 0+100+79+1 = 180, Y = 3+50+33-2+160+10 =
            // 254.
            int tempX = dskpal_Account.Location.X + this.Left + dSkinPanel1.Location.X + 1;
            int tempY = dskpal_Account.Location.Y + this.Top + dsktbx_Account.Height - 2 + dSkinPanel1.Location.Y + 10;

            // Only negative Y is clamped; there is no bound at the bottom or right.
            if (tempY < 0)
            {
                tempY = 0;
            }

            if (_frmUserList != null)
            {
                if (_frmUserList.IsDisposed)
                {
                    _frmUserList = new FrmUserList(this, _userList);
                    _frmUserList.SelectUserLoginEventHander += QFrmUserList_SelectUserLoginEventHander;
                    _frmUserList.DeleteUserInfoEventHander += QFrmUserList_DeleteUserInfoEventHander;
                }
                _frmUserList.Location = new Point(tempX, tempY);
            }
            else
            {
                _frmUserList = new FrmUserList(this, _userList);
                _frmUserList.SelectUserLoginEventHander += QFrmUserList_SelectUserLoginEventHander;
                _frmUserList.DeleteUserInfoEventHander += QFrmUserList_DeleteUserInfoEventHander;
                _frmUserList.Location = new Point(tempX, tempY);
            }

            // One pixel narrower than the account panel, i.e. 320 becomes 319.
            _frmUserList.Width = dskpal_Account.Width - 1;

            _frmUserList.Show();
            _frmUserList.Activate();
            _frmUserList.TopMost = true;
        }
        /// <summary>
        /// Deletes only through the service; _userList is re-read later in Activated.
        /// </summary>
        private void QFrmUserList_DeleteUserInfoEventHander(string account)
        {
            _loginAppService.DeleteUserInfo(account);
        }
        /// <summary>
        /// Invoke waits for the UI update. First throws if the account is missing, and the error is
        /// logged. An empty saved password clears the box and unchecks remember.
        /// </summary>
        private void QFrmUserList_SelectUserLoginEventHander(string account)
        {
            try
            {
                this.Invoke(new Action(() =>
                {
                    var temp = _userList.First(p => p.Account == account);
                    this.dsktbx_Account.Text = temp.Account;
                    if (temp.Password.IsNullOrEmpty())
                    {
                        this.dsktbx_Password.Text = "";
                        dskcbx_Rember.Checked = false;
                    }
                    else
                    {
                        this.dsktbx_Password.Text = temp.Password;
                        dskcbx_Rember.Checked = true;
                    }
                }));

            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(this.GetType(), ex);
            }
        }

        #endregion

        #region 关闭按钮操作

        private void FrmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Announces the closing of this form through MessageHub before it closes.
            MessageHub.Instance.Publish(new FrmManagerEventDatas()
            {
                FrmChangeType = FrmChangeTypes.FrmClose,
                FrmType = FrmTypes.FrmLogin
            });
        }

        private void FrmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        #endregion


        #region 检查更新
        /// <summary>
        /// 检查更新
        /// </summary>
        private void CheckUpdate()
        {
            try
            {
                // Compares Application.ProductVersion through the container's update service; a
                // true result publishes a request to open the update form, and any exception is
                // ignored.
                IUpdateService updateService = Program.container.GetInstance<IUpdateService>();

                var result = updateService.CheckUpdate(Application.ProductVersion);
                if (result)
                {
                    MessageHub.Instance.Publish(new FrmManagerEventDatas()
                    {
                        FrmChangeType = FrmChangeTypes.FrmOpen,
                        FrmType = FrmTypes.FrmUpdate
                    });
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
    }
}
