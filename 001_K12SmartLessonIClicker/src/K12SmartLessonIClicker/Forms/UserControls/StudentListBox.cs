using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    /// <summary>学生提交情况表格 (placeholder: only what FrmStudentListAnswer compiles against; the answering job writes it).</summary>
    public class StudentListBox : TableLayoutPanel
    {
        public StudentListBox(IContainer container)
        {
            container.Add(this);
        }

        public bool BitmapCache { get; set; }

        public Image RightBottom { get; set; }

        public int columnCount { get; set; }

        public int LabelFontSize { get; set; }

        public bool ShowDisconnected { get; set; }

        public void InitTableLayoutPanel(Control parent)
        {
            throw new NotImplementedException();
        }

        public void LoadStudentList()
        {
            throw new NotImplementedException();
        }

        public void SetSingleStudentStatus(int studentId, bool isCommit)
        {
            throw new NotImplementedException();
        }

        public void ResetButtonStatus()
        {
            throw new NotImplementedException();
        }

        public void RefreshStudentStatus()
        {
            throw new NotImplementedException();
        }
    }
}
