using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.DataCache;
using K12SmartLessonIClicker.Strings;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    /// <summary>
    /// 学生提交情况表格：每个学生一个按钮，已提交为蓝色，未提交为白色，答题器未连接为灰色
    /// </summary>
    public class StudentListBox : TableLayoutPanel
    {
        private const int RowHeight = 80;

        private readonly Dictionary<int, DSkinButton> _studentButtons = new Dictionary<int, DSkinButton>();

        private readonly List<int> _commitKids = new List<int>();

        public StudentListBox(IContainer container)
        {
            container.Add(this);
        }

        public bool BitmapCache { get; set; }

        public Image RightBottom { get; set; }

        /// <summary>
        /// 每行学生数
        /// </summary>
        public int columnCount { get; set; }

        public int LabelFontSize { get; set; }

        /// <summary>
        /// 是否显示答题器断连状态
        /// </summary>
        public bool ShowDisconnected { get; set; }

        /// <summary>
        /// 每行columnCount个学生，学生多时在parent里滚动
        /// </summary>
        public void InitTableLayoutPanel(Panel parent)
        {
            parent.AutoScroll = true;
            Dock = DockStyle.Top;
            AutoSize = true;
            ColumnStyles.Clear();
            ColumnCount = columnCount;
            for (int i = 0; i < columnCount; i++)
            {
                ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / columnCount));
            }
        }

        /// <summary>
        /// 加载当前课堂的学生
        /// </summary>
        public void LoadStudentList()
        {
            Controls.Clear();
            RowStyles.Clear();
            _studentButtons.Clear();
            var students = ClassLoginDataCache.StudentListCache;
            RowCount = (students.Count + columnCount - 1) / columnCount;
            for (int i = 0; i < RowCount; i++)
            {
                RowStyles.Add(new RowStyle(SizeType.Absolute, RowHeight));
            }
            for (int i = 0; i < students.Count; i++)
            {
                DSkinButton button = new DSkinButton();
                button.Text = students[i].Name;
                button.Font = new Font("微软雅黑", LabelFontSize);
                button.Dock = DockStyle.Fill;
                button.Margin = new Padding(10);
                button.Radius = 10;
                button.IsPureColor = true;
                button.ButtonBorderColor = Color.FromArgb(0, 122, 255);
                _studentButtons[students[i].StudentId] = button;
                Controls.Add(button, i % columnCount, i / columnCount);
            }
            RefreshStudentStatus();
        }

        /// <summary>
        /// 标记学生的提交状态
        /// </summary>
        public void SetSingleStudentStatus(int studentId, bool isCommit)
        {
            _commitKids.Remove(studentId);
            if (isCommit)
            {
                _commitKids.Add(studentId);
            }
            RefreshStudentStatus();
        }

        /// <summary>
        /// 全部置为未提交
        /// </summary>
        public void ResetButtonStatus()
        {
            _commitKids.Clear();
            RefreshStudentStatus();
        }

        /// <summary>
        /// 按提交情况和答题器连接情况刷新学生按钮
        /// </summary>
        public void RefreshStudentStatus()
        {
            var connectKids = K12AnwerAdapterSessionFactory.GetAllConnectStudentKid;
            foreach (var item in _studentButtons)
            {
                var button = item.Value;
                button.ShowButtonBorder = false;
                if (_commitKids.Contains(item.Key))
                {
                    button.BaseColor = Color.FromArgb(0, 122, 255);
                    button.ForeColor = Color.White;
                }
                else if (ShowDisconnected && !(DeviceInfo.IsConnect && connectKids.Contains(item.Key)))
                {
                    button.BaseColor = Color.FromArgb(229, 229, 229);
                    button.ForeColor = Color.Gray;
                }
                else
                {
                    button.BaseColor = Color.White;
                    button.ForeColor = Color.FromArgb(0, 122, 255);
                    button.ShowButtonBorder = true;
                }
            }
        }
    }
}
