/*
 * Shows a full-screen list of the teacher's classes for the cached course and grade, and on
 * confirm switches the app to the chosen class. The Load handler builds one item control per
 * matching class, sizes the list for up to five rows and pre-selects the current classroom. Each
 * selection goes through Ctrl_CtrlBtnSelectedClick, which clears every item with
 * CancelSelectedClass and stores the chosen class in _isSelectClass. Confirm publishes a message
 * to open the send screen, then starts SelectClass to refresh the student caches and log the
 * teacher in. It closes the form with isClosedByReturn cleared, so FormClosing publishes no close
 * message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using Easy.MessageHub;
using K12AdapterLibrary;
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.DataCache;
using K12AdapterLibrary.Models;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.ClassHome.Dto;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Strings;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    /// <summary>
    /// Builds on FrmBase, which supplies the title, go-back caption, logo flag and the
    /// dskpnl_Control host panel used in InitializeComponent.
    /// </summary>
    public class FrmChooseClass : FrmBase
    {
        private IContainer components;

        private DSkinPanel dskpnl_Classes;

        private DSkinLabel dSkinLabel1;

        private DSkinButton dskbtnConfirm;

        private CtrlFlowLayout FlowClassItems;

        /// <summary>
        /// Supplies the class list, select-time updates and student reloads. It is set once in the
        /// constructor.
        /// </summary>
        private readonly IClassHomeService _classHomeService;

        /// <summary>
        /// If nothing is selected, Confirm passes this empty instance to SelectClass.
        /// </summary>
        private TeacherClassDto _isSelectClass = new TeacherClassDto();

        /// <summary>
        /// Only Confirm clears this, so every other close is reported as a return.
        /// </summary>
        private bool isClosedByReturn = true;

        /// <summary>
        /// The controls are built before the service is stored. The service is first used in the
        /// Load handler, which runs later.
        /// </summary>
        public FrmChooseClass(IClassHomeService classHomeService)
        {
            this.InitializeComponent();
            this._classHomeService = classHomeService;
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so FrmChooseClass_Load has already built the list before
            // the title, caption and logo flag below are set.
            base.OnLoad(e);
            this.BaseTitle = "下发答题";
            this.BaseGobackInfo = "返回";
            this.IsShowTitleLogo = true;
        }

        private void FrmChooseClass_Load(object sender, EventArgs e)
        {
            // The form fills the primary screen's working area. The panel is centred horizontally
            // at a fixed top of 94 px, and that top is kept only when there are 3 or fewer
            // classes.
            base.Width = Screen.PrimaryScreen.WorkingArea.Width;
            base.Height = Screen.PrimaryScreen.WorkingArea.Height;
            dskpnl_Classes.Location = new Point((base.Width - dskpnl_Classes.Width) / 2, 94);
            FlowLayoutPanelHelper.SetPanelScrollBarStyle(FlowClassItems);
            // The query is deferred, so Count() and the foreach below each call GetClassListByFkId
            // again.
            var source =
                from o in _classHomeService.GetClassListByFkId()
                where o.CourseId == ClassLoginDataCache.CourseId
                      && o.GradeId == ClassLoginDataCache.GradeId
                select o;
            int rowCount = source.Count();
            // At most 5 rows are sized for; with more classes the list scrolls.
            if (rowCount > 5)
            {
                rowCount = 5;
            }
            if (rowCount > 3 && rowCount <= 5)
            {
                // Grows the list to fit 4 or 5 rows of 73 px plus 50 px, and shifts the panel and
                // button by the same delta. For 5 classes the list becomes 415 px, so the delta is
                // 75 and the panel goes from 485 to 560.
                int heightDelta = 73 *rowCount - FlowClassItems.Height + 50;
                FlowClassItems.Height = 73 * rowCount + 50;
                dskpnl_Classes.Height += heightDelta;
                dskbtnConfirm.Location = new Point(dskbtnConfirm.Location.X, dskbtnConfirm.Location.Y + heightDelta);
                // Re-centres the grown panel vertically, leaving 160 px out of the free height.
                dskpnl_Classes.Location = new Point((base.Width - dskpnl_Classes.Width) / 2, (base.Height - dskpnl_Classes.Height - 160) / 2);
            }
            // Adds one item per class in query order, and each item's select button is routed to
            // Ctrl_CtrlBtnSelectedClick.
            foreach (TeacherClassDto teacher in source)
            {
                CtrlChooesClassItem ctrlChooesClassItem = new CtrlChooesClassItem(teacher);
                ctrlChooesClassItem.CtrlBtnSelectedClick += Ctrl_CtrlBtnSelectedClick;
                FlowClassItems.Controls.Add(ctrlChooesClassItem);
            }
            FlowClassItems.Invalidate();
            // If no item's Id matches CurrentClassRoomId, nothing is pre-selected and
            // _isSelectClass stays the empty instance.
            foreach (object control in FlowClassItems.Controls)
            {
                if (control is CtrlChooesClassItem
                    && ((CtrlChooesClassItem)control).Teacher.Id == ForeignKeyIdCache.CurrentClassRoomId)
                {
                    // Pre-selects the current classroom. Its Id equals CurrentClassRoomId, so
                    // UpdateSelectTime is skipped for it.
                    Ctrl_CtrlBtnSelectedClick(control, null);
                    FlowClassItems.ScrollControlIntoView((Control)control);
                    break;
                }
            }
        }

        /// <summary>
        /// Keeps a single selection: every item is cleared before the sender is marked. e is never
        /// read, which lets the Load handler pass null.
        /// </summary>
        private void Ctrl_CtrlBtnSelectedClick(object sender, EventArgs e)
        {
            CancelSelectedClass();
            CtrlChooesClassItem ctrlChooesClassItem = sender as CtrlChooesClassItem;
            ctrlChooesClassItem.IsSelected = true;
            _isSelectClass = ctrlChooesClassItem.Teacher;
            // Records the select time only when the class differs from the current classroom.
            if (ctrlChooesClassItem.Teacher.Id != ForeignKeyIdCache.CurrentClassRoomId)
            {
                _classHomeService.UpdateSelectTime(_isSelectClass);
            }
        }

        private void dskbtnConfirm_Click(object sender, EventArgs e)
        {
            FrmManagerEventDatas publishData = new FrmManagerEventDatas
            {
                FrmChangeType = FrmChangeTypes.FrmOpen,
                FrmType = FrmTypes.FrmSendResources
            };
            // The send screen is opened before SelectClass runs. SelectClass is async void, so its
            // loading and login may finish after this form has closed.
            MessageHub.Instance.Publish(publishData);
            SelectClass(_isSelectClass);
            // Cleared before Close, so FrmChooseClass_FormClosing skips its close message.
            isClosedByReturn = false;
            Close();
        }

        /// <summary>
        /// Confirm calls UpdateSelectTime again here, in addition to any call made when the class
        /// was selected, and its result decides whether students are reloaded.
        /// </summary>
        private async void SelectClass(TeacherClassDto teacherClassInfo)
        {
            try
            {
                _isSelectClass = teacherClassInfo;
                // This step runs synchronously before the first await, so the highlights are
                // cleared while the form is still open.
                CancelSelectedClass();
                // Students are reloaded only when UpdateSelectTime returns non-zero. Otherwise the
                // existing StudentListCache is used.
                if (_classHomeService.UpdateSelectTime(teacherClassInfo) != 0)
                {
                    if (ClassLoginDataCache.IsOfflineLogin)
                    {
                        // Offline login reloads students synchronously. The online path awaits the
                        // cloud request, so the cache refill and login below can run after Close.
                        _classHomeService.GetStudentDataByOffline();
                    }
                    else
                    {
                        await _classHomeService.RequestCloudStudentInfomation();
                    }
                }
                // Cleared and refilled, so the device cache holds only this class's students.
                // Every entry takes the cached ClassId and ClassName.
                CacheDataFactory.StudentList.Clear();
                CacheDataFactory.StudentList.AddRange(
                    from p in ClassLoginDataCache.StudentListCache
                    select new StudentInfo
                    {
                        ClassId = ClassLoginDataCache.ClassId,
                        ClassName = ClassLoginDataCache.ClassName,
                        Kid = p.StudentId,
                        macAddress = p.macAddress,
                        Name = p.Name,
                        SN = p.DeviceSn,
                        SNumber = p.Number
                    });
                // Runs after the student cache is filled.
                K12AnwerAdapterSessionFactory.TeacherLogin();
            }
            catch (Exception ex)
            {
                // Failures are only logged; the caller is not told.
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
            }
        }


        /// <summary>
        /// Matches only the exact CtrlChooesClassItem type, whereas the Load handler uses an is
        /// check.
        /// </summary>
        private void CancelSelectedClass()
        {
            foreach (object control in FlowClassItems.Controls)
            {
                if (control.GetType() == typeof(CtrlChooesClassItem))
                {
                    CtrlChooesClassItem ctrlChooesClassItem = (CtrlChooesClassItem)control;
                    ctrlChooesClassItem.IsSelected = false;
                }
            }
        }

        private void FrmChooseClass_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tells the manager this form closed only when it was left without confirming.
            if (isClosedByReturn)
            {
                // Names this form as the one closing, whereas Confirm names FrmSendResources as
                // the one opening.
                FrmManagerEventDatas publishData = new FrmManagerEventDatas
                {
                    FrmChangeType = FrmChangeTypes.FrmClose,
                    FrmType = FrmTypes.FrmChooseClass
                };
                MessageHub.Instance.Publish(publishData);
            }
        }

        /// <summary>
        /// Disposes the designer container first, then lets FrmBase dispose the form and its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the starting layout. A 640x485 panel holds a 540x340 top-down, non-wrapping
        /// scrolling list at (51,60) and the Confirm button at (230,421). The Load handler's height
        /// delta is measured from these values, so changing them changes how far the panel and
        /// button move. It also wires the Load, FormClosing and Confirm click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(K12SmartLessonIClicker.Forms.FrmPages.FrmChooseClass));
            this.dskpnl_Classes = new DSkin.Controls.DSkinPanel();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.dskbtnConfirm = new DSkin.Controls.DSkinButton();
            this.FlowClassItems = new K12SmartLessonIClicker.Forms.UserControls.CtrlFlowLayout();
            this.dskpnl_Control.SuspendLayout();
            this.dskpnl_Classes.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.Controls.Add(this.dskpnl_Classes);
            this.dskpnl_Control.Location = new System.Drawing.Point(0, 150);
            this.dskpnl_Control.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dskpnl_Control.Size = new System.Drawing.Size(1208, 661);
            // 
            // dskpnl_Classes
            // 
            this.dskpnl_Classes.BackColor = System.Drawing.Color.White;
            this.dskpnl_Classes.Borders.AllColor = System.Drawing.Color.Gainsboro;
            this.dskpnl_Classes.Borders.BottomColor = System.Drawing.Color.Gainsboro;
            this.dskpnl_Classes.Borders.LeftColor = System.Drawing.Color.Gainsboro;
            this.dskpnl_Classes.Borders.RightColor = System.Drawing.Color.Gainsboro;
            this.dskpnl_Classes.Borders.TopColor = System.Drawing.Color.Gainsboro;
            this.dskpnl_Classes.Controls.Add(this.dSkinLabel1);
            this.dskpnl_Classes.Controls.Add(this.dskbtnConfirm);
            this.dskpnl_Classes.Controls.Add(this.FlowClassItems);
            this.dskpnl_Classes.DuiBackgroundRender.Radius = 10;
            this.dskpnl_Classes.Location = new System.Drawing.Point(399, 136);
            this.dskpnl_Classes.Margin = new System.Windows.Forms.Padding(4);
            this.dskpnl_Classes.Name = "dskpnl_Classes";
            this.dskpnl_Classes.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnl_Classes.RightBottom")));
            this.dskpnl_Classes.Size = new System.Drawing.Size(640, 485);
            this.dskpnl_Classes.TabIndex = 0;
            this.dskpnl_Classes.Text = "dSkinPanel2";
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.AutoSize = false;
            this.dSkinLabel1.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dSkinLabel1.Borders.BottomColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinLabel1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dSkinLabel1.Location = new System.Drawing.Point(1, 1);
            this.dSkinLabel1.Margin = new System.Windows.Forms.Padding(4);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(637, 42);
            this.dSkinLabel1.TabIndex = 8;
            this.dSkinLabel1.Text = "选择班级";
            this.dSkinLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dskbtnConfirm
            // 
            this.dskbtnConfirm.AdaptImage = true;
            this.dskbtnConfirm.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dskbtnConfirm.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtnConfirm.ButtonBorderWidth = 0;
            this.dskbtnConfirm.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnConfirm.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskbtnConfirm.ForeColor = System.Drawing.Color.White;
            this.dskbtnConfirm.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnConfirm.HoverImage = null;
            this.dskbtnConfirm.IsPureColor = true;
            this.dskbtnConfirm.Location = new System.Drawing.Point(230, 421);
            this.dskbtnConfirm.Margin = new System.Windows.Forms.Padding(4);
            this.dskbtnConfirm.Name = "dskbtnConfirm";
            this.dskbtnConfirm.NormalImage = null;
            this.dskbtnConfirm.PressColor = System.Drawing.Color.Empty;
            this.dskbtnConfirm.PressedImage = null;
            this.dskbtnConfirm.Radius = 10;
            this.dskbtnConfirm.ShowButtonBorder = true;
            this.dskbtnConfirm.Size = new System.Drawing.Size(187, 50);
            this.dskbtnConfirm.TabIndex = 7;
            this.dskbtnConfirm.Text = "确认选择";
            this.dskbtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnConfirm.TextPadding = 0;
            this.dskbtnConfirm.Click += new System.EventHandler(this.dskbtnConfirm_Click);
            // 
            // FlowClassItems
            // 
            this.FlowClassItems.AutoScroll = true;
            this.FlowClassItems.BackColor = System.Drawing.Color.Transparent;
            this.FlowClassItems.BitmapCache = false;
            this.FlowClassItems.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FlowClassItems.Location = new System.Drawing.Point(51, 60);
            this.FlowClassItems.Margin = new System.Windows.Forms.Padding(0);
            this.FlowClassItems.Name = "FlowClassItems";
            this.FlowClassItems.RightBottom = ((System.Drawing.Image)(resources.GetObject("FlowClassItems.RightBottom")));
            this.FlowClassItems.Size = new System.Drawing.Size(540, 340);
            this.FlowClassItems.TabIndex = 6;
            this.FlowClassItems.WrapContents = false;
            // 
            // FrmChooseClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(1213, 815);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmChooseClass";
            this.ShowIcon = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmChooseClass_FormClosing);
            this.Load += new System.EventHandler(this.FrmChooseClass_Load);
            this.dskpnl_Control.ResumeLayout(false);
            this.dskpnl_Classes.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
