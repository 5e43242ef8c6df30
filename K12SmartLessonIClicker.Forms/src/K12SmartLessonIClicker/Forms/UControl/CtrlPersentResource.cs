/*
 * Shows one exercise resource as a row with its title, a "new" badge, its creation time and one
 * action button. The title passed to the constructor decides the button's role: "新建练习" gives a
 * delete button; anything else gives "公布答案", which publishes a MessageHub request to open
 * FrmAnswerList. A single click on the row, the name label or the icon raises OnCtrlDoubleClick. A
 * permitted, confirmed delete raises OnCtrlDeleteClick.
 */
using DSkin.Controls;
using K12SmartLessonIClicker.AppService.LessonResources;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.Common.Base;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using Easy.MessageHub;
using K12SmartLessonIClicker.Forms.FrmPages;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.UControl
{
    public partial class CtrlPersentResource : DSkinUserControl
    {
        /// <summary>
        /// Holds an empty DTO until the public constructor replaces it with the caller's instance.
        /// </summary>
        public ExerciserResourceDto _exerciserResourceiInfo = new ExerciserResourceDto();//增加所需要的控件控件信息
        string filePath = string.Empty;//资源文件路径
        string _ctrlTitle = string.Empty;

        private CtrlPersentResource()
        {
            InitializeComponent();
        }

        public CtrlPersentResource(ExerciserResourceDto exerciserResourceiInfo, string title) : this()
        {
            this._exerciserResourceiInfo = exerciserResourceiInfo;
            this._ctrlTitle = title;
        }

        private void CtrlPersentResource_Load(object sender, EventArgs e)
        {
            InitialControlPersent();
        }

        #region getter and setter

        /// <summary>
        /// 首次加载界面
        /// </summary>
        private void InitialControlPersent()
        {
            //布局文件名称
            dsklbl_ResourceName.Text = _exerciserResourceiInfo.Title == null ? "" : _exerciserResourceiInfo.Title;
            dskpic_New.Visible = _exerciserResourceiInfo.IsNewResource;
            // Places the badge at the label's right edge. For X 64 and width 268, it lands at
            // (332, 14).
            dskpic_New.Location = new Point(dsklbl_ResourceName.Location.X + dsklbl_ResourceName.Width, 14);
            // Times from the current year omit the year, for example "12月02日 13:30"; older ones
            // start with "yyyy年".
            if (_exerciserResourceiInfo.CreatedTime.Year == DateTime.Now.Year)
            {
                dsklbl_Information.Text = DateTimeHelper.ToString(_exerciserResourceiInfo.CreatedTime, "MM月dd日 HH:mm");
            }
            else
            {
                dsklbl_Information.Text = DateTimeHelper.ToString(_exerciserResourceiInfo.CreatedTime, "yyyy年MM月dd日 HH:mm");
            }
            // The click handler reads this text back to choose its branch, so changing either
            // string changes the behaviour.
            dskbtn_DeleteResource.Text = _ctrlTitle== "新建练习" ? "删除": "公布答案";
        }

        private void dskbtn_DeleteResource_Click(object sender, EventArgs e)
        {
            if (dskbtn_DeleteResource.Text == "删除")
            {
                // Only Power 1 may delete; any other value shows an error dialog and raises
                // nothing.
                if (_exerciserResourceiInfo.Power == 1)
                {

                   Form frm = new FrmDialogs("确定要删除题目组吗?", "共享习题删除后将不可恢复", MsgType.question);
                    frm.ShowDialog();
                    // Only Cancel aborts; any other dialog result goes on to raise the event,
                    // which does nothing when no handler is attached.
                    if (frm.DialogResult == DialogResult.Cancel)
                        return;

                    OnCtrlDeleteClick?.Invoke(_exerciserResourceiInfo);
                }
                else
                {
                    FrmDialogs frm = new FrmDialogs("无权限", "没有权限删除习题组", MsgType.error);
                    frm.ShowDialog();
                }
            }
            else
            {
                MessageHub.Instance.Publish<FrmManagerEventDatas>(
                        new FrmManagerEventDatas
                        {
                            FrmChangeType = FrmChangeTypes.FrmOpen,
                            FrmType = FrmTypes.FrmAnswerList,
                            Data = _exerciserResourceiInfo
                        });
            }
        }

        #endregion

        public delegate void CtrlClickDelegate(ExerciserResourceDto exerciserResourceiInfo);
        /// <summary>
        /// Despite its name, this event fires on single Click events; the MouseDoubleClick handler
        /// is empty.
        /// </summary>
        public event CtrlClickDelegate OnCtrlDoubleClick;
        public event CtrlClickDelegate OnCtrlDeleteClick;

        private void CtrlPersentResource_Click(object sender, EventArgs e)
        {
            OnCtrlDoubleClick?.Invoke(_exerciserResourceiInfo);
        }

        private void dsklbl_ResourceName_Click(object sender, EventArgs e)
        {
            OnCtrlDoubleClick?.Invoke(_exerciserResourceiInfo);
        }

        private void dskpic_Resourec_Click(object sender, EventArgs e)
        {
            OnCtrlDoubleClick?.Invoke(_exerciserResourceiInfo);
        }

        private void CtrlPersentResource_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
    }
}
