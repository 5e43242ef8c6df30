/*
 * Shows one teacher's class as a selectable row. The constructor stores the given TeacherClassDto
 * and labels the row with its grade and class names. A click on the row is passed on through
 * CtrlBtnSelectedClick, and setting IsSelected redraws the check image, border and text color. The
 * row never changes its own selection on click; whoever handles the event must set IsSelected.
 */
namespace K12SmartLessonIClicker.Forms.UserControls
{
    using K12SmartLessonIClicker.AppService.ClassHome.Dto;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class CtrlChooesClassItem : DSkin.Controls.DSkinUserControl
    {
        private IContainer components = null;
        private DSkin.Controls.DSkinPictureBox dskPicChk;
        private DSkin.Controls.DSkinLabel dsklblClassName;
        /// <summary>
        /// Backing field for IsSelected; only the property setter keeps it in step with the drawn
        /// look.
        /// </summary>
        private bool _isSelected;
        private TeacherClassDto _teacher;

        public event CtrlBtnClickHandle CtrlBtnSelectedClick;

        public CtrlChooesClassItem(TeacherClassDto teacher)
        {
            this.InitializeComponent();
            this.Teacher = teacher;
            // Teacher must be non-null here, since its names are read at once; for example, grade
            // "初一" and class "6班" show as "初一 6班".
            this.dsklblClassName.Text = $"{this.Teacher.GradeName} {this.Teacher.ClassName}";
        }

        /// <summary>
        /// Wired only to the row's own Click, so in Windows Forms a click on the label or the
        /// picture box does not reach this handler.
        /// </summary>
        private void CtrlChooesClassItem_Click(object sender, EventArgs e)
        {
            CtrlBtnSelectedClick?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dskPicChk = new DSkin.Controls.DSkinPictureBox();
            this.dsklblClassName = new DSkin.Controls.DSkinLabel();
            base.SuspendLayout();

            this.dskPicChk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskPicChk.Image = null;
            this.dskPicChk.Images = null;
            this.dskPicChk.Location = new System.Drawing.Point(342, 16);
            this.dskPicChk.Name = "dskPicChk";
            this.dskPicChk.Size = new System.Drawing.Size(26, 26);
            this.dskPicChk.TabIndex = 3;
            this.dskPicChk.Text = "dSkinPictureBox1";

            this.dsklblClassName.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.dsklblClassName.Location = new System.Drawing.Point(18, 16);
            this.dsklblClassName.Name = "dsklblClassName";
            this.dsklblClassName.Size = new System.Drawing.Size(98, 24);
            this.dsklblClassName.TabIndex = 2;
            this.dsklblClassName.Text = "初一（6）班";

            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            base.Borders.AllWidth = 0;
            base.Borders.BottomWidth = 0;
            base.Borders.LeftWidth = 0;
            base.Borders.RightWidth = 0;
            base.Borders.TopWidth = 0;
            base.Controls.Add(this.dskPicChk);
            base.Controls.Add(this.dsklblClassName);
            base.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            base.DuiBackgroundRender.Radius = 4;
            base.DuiBackgroundRender.RenderBorders = true;
            base.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            base.Name = "CtrlChooesClassItem";
            base.Size = new System.Drawing.Size(383, 58);
            this.Click += new System.EventHandler(this.CtrlChooesClassItem_Click);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                this._isSelected = value;
                // The look is redrawn on every assignment, even when the value does not change.
                this.UpdateSelectStatus();
            }
        }

        public TeacherClassDto Teacher
        {
            get
            {
                return this._teacher;
            }
            set
            {
                this._teacher = value;
            }
        }

        private void UpdateSelectStatus()
        {
            // Control.Invoke runs the update on the thread that owns the control's handle, so
            // IsSelected can be set from another thread. The handle must already exist, so setting
            // IsSelected before the control is created throws.
            base.Invoke(new Action(() =>
            {
                if (this._isSelected)
                {
                    this.dskPicChk.BackgroundImage = Properties.Resources.change_select;
                    base.DuiBackgroundRender.Radius = 4;
                    base.DuiBackgroundRender.BorderColor = Color.FromArgb(0x00, 0x7a, 0xff);
                    base.DuiBackgroundRender.BorderWidth = 1;
                    this.dsklblClassName.ForeColor = Color.FromArgb(0x00, 0x7a, 0xff);
                }
                else
                {
                    this.dskPicChk.BackgroundImage = null;
                    base.DuiBackgroundRender.Radius = 4;
                    base.DuiBackgroundRender.BorderColor = Color.FromArgb(0xe5, 0xe5, 0xe5);
                    base.DuiBackgroundRender.BorderWidth = 1;
                    this.dsklblClassName.ForeColor = Color.Black;
                }
            }));
        }

        /// <summary>
        /// Signature of CtrlBtnSelectedClick; sender is the item that was clicked.
        /// </summary>
        public delegate void CtrlBtnClickHandle(object sender, EventArgs e);
    }
}
