/*
 * Shows the schools available to the signed-in teacher and moves on to the class home page once
 * one is chosen. On load it adds a back button to the top panel and fills the list, newest
 * SelectTime first. Offline logins read the locally stored schools directly. Online logins first
 * fetch cloud data and read the local list only when that fetch returns entries. Each school
 * becomes a clickable row that runs SelectSchool, and a lone school is selected automatically.
 * Selecting relies on _schoolRequestList being filled by the load step, because the offline path
 * looks the school's Id up in it.
 */
using DSkin.Forms;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.Properties;
using K12SmartLessonIClicker.Strings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmSchool : DSkinForm
    {
        #region 构造函数
        private readonly ISchoolService _schoolService;
        private readonly IClassHomeService _classHomeService;
        public FrmSchool(ISchoolService schoolService, IClassHomeService classHomeService)
        {
            // Builds the designer controls first, so they exist before the Load handler and the
            // list-building code touch them.
            InitializeComponent();
            _schoolService = schoolService;
            _classHomeService = classHomeService;
        }
        #endregion

        #region 变量
        /// <summary>
        /// 学校列表
        /// </summary>
        private List<CloudSchoolDto> _schoolRequestList = new List<CloudSchoolDto>();
        /// <summary>
        /// 老师姓名
        /// </summary>
        string _teacherName = string.Empty;

        /// <summary>
        /// Static, so one lock is shared by every FrmSchool instance; it guards clearing and
        /// refilling the school list.
        /// </summary>
        private static readonly object _object = new object();

        #endregion

        #region 初始化
        /// <summary>
        /// 进入界面加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSchool_Load(object sender, EventArgs e)
        {
            // Only exceptions thrown before LoadFrmData's first await reach this catch, because
            // LoadFrmData is async void.
            try
            {
                CreateCloseButton();
                LoadFrmData();
            }
            catch (Exception exp)
            {
                K12Logger.Instance().WriteErrorLog(typeof(FrmSchool), exp);
            }
        }

        /// <summary>
        /// 完成页面数据加载
        /// </summary>
        private async void LoadFrmData()
        {
            // Offline logins never call the cloud and use only the locally stored schools.
            if (ClassLoginDataCache.IsOfflineLogin)
            {
                _schoolRequestList = _schoolService.GetCurrentShools().OrderByDescending(p => p.SelectTime).ToList();
            }
            else
            {
                try
                {
                    // If the fetch returns no entries or throws, _schoolRequestList keeps its
                    // previous value (initially empty), so the list stays empty.
                    var data = await _schoolService.GetCloudSchoolData();
                    if (data.Count > 0)
                    {
                        _schoolRequestList = _schoolService.GetCurrentShools().OrderByDescending(p => p.SelectTime).ToList();
                    }
                }
                catch (Exception exp)
                {
                    K12Logger.Instance().WriteErrorLog(typeof(FrmSchool), exp);
                }
            }

            //如果只有一个学校则直接跳转课堂首页
            lock (_object)
            {
                // Clearing first keeps a repeated load from adding duplicate rows.
                dsklst_Shool.Items.Clear();
                if (_schoolRequestList.Count > 0)
                {
                    // Guarded by the count check because InitialSchoolListFrm calls First(), which
                    // throws on an empty list.
                    InitialSchoolListFrm(_schoolRequestList);
                }

                // With exactly one school the row click is simulated; Item_MouseClick ignores the
                // null sender and event arguments.
                if (_schoolRequestList.Count == 1)
                {
                    Item_MouseClick(null, null, _schoolRequestList[0].SchoolName);
                }
            }
        }

        /// <summary>
        /// 初始化学校列表
        /// </summary>
        /// <param name="schoolRequestList"></param>
        private void InitialSchoolListFrm(List<CloudSchoolDto> schoolRequestList)
        {
            // Any failure while building rows is swallowed without logging, leaving whatever rows
            // were already added.
            try
            {
                foreach (var item in schoolRequestList)
                {
                    // AddChatItems names each row from Items.Count before the add, so rows are
                    // named "0", "1", … in list order.
                    dsklst_Shool.Items.Add(AddChatItems(item.SchoolName));
                }
                // The teacher name and avatar come from the first entry, which is the most
                // recently selected school after the descending sort.
                _teacherName = schoolRequestList.First().TeacherName;
                InitialTeacherInfo(_teacherName, schoolRequestList.First().LocationAvatar);
                this.dsklst_Shool.InnerDuiControl.BackgroundRender.BorderColor = Color.DeepSkyBlue;
                this.dsklst_Shool.InnerScrollBar.BackColor = Color.Transparent;
                // Alpha 50 on black gives a translucent grey scrollbar track over the transparent
                // list.
                this.dsklst_Shool.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(50, 0, 0, 0);//背景色
                this.dsklst_Shool.InnerScrollBar.ArrowNormalColor = Color.FromArgb(0, 0, 0, 0);
                this.dsklst_Shool.InnerScrollBar.ArrowNormalColor = Color.FromArgb(50, 0, 0, 0);
                this.dsklst_Shool.InnerScrollBar.ArrowHoverColor = Color.FromArgb(100, 0, 0, 0);
                this.dsklst_Shool.InnerScrollBar.ArrowPressColor = Color.FromArgb(80, 0, 0, 0);

                this.dsklst_Shool.InnerScrollBar.Fillet = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 初始化老师信息界面
        /// </summary>
        /// <param name="teacherName">老师姓名</param>
        /// <param name="headerImagePath">老师头像路径</param>
        private void InitialTeacherInfo(string teacherName, string headerImagePath)
        {
            // Invoke runs the update on the thread that owns the form's controls.
            this.Invoke(new Action(() =>
            {
                try
                {
                    //头像
                    if (!string.IsNullOrEmpty(headerImagePath))
                    {
                        // Image.FromFile keeps the file locked until the image is disposed;
                        // copying it into a new Bitmap and disposing the original releases the
                        // file.
                        Image img = Image.FromFile(headerImagePath);
                        Image bmp = new Bitmap(img);
                        img.Dispose();
                        this.dskpic_teacherImage.BackgroundImage = bmp;
                    }
                }
                catch (Exception ex)
                {
                }

                dsklbl_TeacherName.Text = teacherName;
                // The Kid label is overwritten only for a non-blank Kid other than "0"; otherwise
                // it keeps its designer text "Kid:".
                if (!string.IsNullOrWhiteSpace(UserDataCache.Kid) && UserDataCache.Kid != "0")
                {
                    dsklbl_Kid.Text = string.Format("Kid:{0}", UserDataCache.Kid.ToString());
                }
            }));
        }
        #endregion

        #region 业务逻辑

        /// <summary>
        /// 增加一个学校InnerControl
        /// </summary>
        /// <param name="schoolName"></param>
        public DSkin.DirectUI.DuiBaseControl AddChatItems(string schoolName)
        {
            //创建Lable
            DSkin.DirectUI.DuiLabel schoolNameLabel = new DSkin.DirectUI.DuiLabel();
            // Names longer than 18 characters are cut to their first 11 plus "..", e.g. a
            // 20-character name shows 13 characters; names of 12–18 characters are shown whole.
            if (schoolName.Length > 18)
            {
                schoolNameLabel.Text = string.Format("{0}..", schoolName.Substring(0, 11));
            }
            else
            {
                schoolNameLabel.Text = string.Format("{0}", schoolName);
            }
            schoolNameLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            // The label width follows the form width minus 55 and starts 30 pixels in, leaving
            // room for the arrow at the right.
            schoolNameLabel.Size = new System.Drawing.Size(this.Width - 55, 40);
            schoolNameLabel.Location = new System.Drawing.Point(30, 12);
            schoolNameLabel.ForeColor = ColorTranslator.FromHtml("#4A4A4A");

            //箭头
            var pic_right = ExtendMethod.DuiBaseControlClass.AddDuiBaseControl(Resources.school_right, ImageLayout.Center, Cursors.Default, new Size(25, 25), new Point(this.dsklst_Shool.Width - 40, 8));
            pic_right.Cursor = Cursors.Hand;
            pic_right.Visible = true;

            //定义panel
            DSkin.DirectUI.DuiBaseControl item = new DSkin.DirectUI.DuiBaseControl();
            item.BackColor = ColorTranslator.FromHtml("#FFFFFF");
            item.Width = this.dsklst_Shool.Width;
            item.Height = 45;
            item.Margin = new Padding(0, 0, 0, 0);
            // The tooltip always holds the full name, even when the label is truncated.
            item.ToolTip = schoolName;
            item.Borders.AllColor = ColorTranslator.FromHtml("#E5E5E5");
            // The lambda captures this row's schoolName, so each row selects its own school.
            item.MouseClick += (s, e) => { Item_MouseClick(s, e, schoolName); };
            item.Controls.Add(schoolNameLabel);
            item.Controls.Add(pic_right);
            item.Name = dsklst_Shool.Items.Count.ToString();
            item.Visible = true;
            return item;
        }
        /// <summary>
        /// 学校单击事件触发
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        /// <param name="schoolName"></param>
        private void Item_MouseClick(object s, DSkin.DirectUI.DuiMouseEventArgs e, string schoolName)
        {
            try
            {
                // SelectSchool is async void, so exceptions thrown after its first await do not
                // reach this catch.
                SelectSchool(schoolName);
                // Lays out the list contents again after a selection.
                this.dsklst_Shool.LayoutContent();
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(typeof(FrmSchool), ex);
            }
        }

        /// <summary>
        /// 选择学校
        /// </summary>
        private async void SelectSchool(string schoolName)
        {
            if (ClassLoginDataCache.IsOfflineLogin)
            {
                // The Id is found by name: First throws if no entry matches, and duplicate names
                // resolve to the most recently selected one.
                _schoolService.SelectShoolByOffline(_schoolRequestList.First(p => p.SchoolName == schoolName).Id);
                this.OpenClassHomeFrm();
            }
            else
            {
                // The result is an int compared against LoginResult.LoginSuccess; the home page
                // opens only when it is not LoginSuccess and IdentityLogin then returns true. When
                // it is already LoginSuccess, this method does nothing further.
                var loginResult = _schoolService.SelectSchoolByName(schoolName);

                if (loginResult != (int)LoginResult.LoginSuccess)
                {
                    var result = await _schoolService.IdentityLogin();
                    {
                        if (result)
                        {
                            this.OpenClassHomeFrm();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 打开班级页面
        /// </summary>
        private void OpenClassHomeFrm()
        {
            // The form closes before the message is published; the home form is opened by whatever
            // handles FrmManagerEventDatas.
            this.Close();
            Easy.MessageHub.MessageHub.Instance.Publish(new FrmManagerEventDatas() { FrmChangeType = Manager.EventDatas.FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmHome });
        }

        #endregion

        #region 页面

        /// <summary>
        /// 创建一个关闭菜单按钮
        /// </summary>
        private void CreateCloseButton()
        {
            // The 32×32 button gets no Location, so it sits at the top-left corner of the top
            // panel.
            DSkin.Controls.DSkinPictureBox pictureBox = new DSkin.Controls.DSkinPictureBox();
            pictureBox.Width = 32;
            pictureBox.Height = 32;
            pictureBox.Click += BtnClose_Click;
            pictureBox.BackgroundImage = Resources.btn_arrow_default;
            pictureBox.BackgroundImageLayout = ImageLayout.Stretch;
            dskpnl_Top.Controls.Add(pictureBox);

        }

        /// <summary>
        /// 关闭菜单按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps this instance alive while the FrmLogin instance
            // from Program.container is shown.
            Form frm = this;
            frm.Hide();
            Program.container.GetInstance<FrmLogin>().Show();
        }

        #endregion
    }
}
