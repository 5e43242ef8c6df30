/*
 * Shows one class record as a row. SetCtrlContent fills in the title, time, question count and a
 * colored result badge from a RecordDto, and keeps the record id and type so the owner can read
 * them back. Clicks on the row or on any wired child are all raised as CtrlClassRecordClick, while
 * the delete button raises CtrlClassRecordDelete. IsDel swaps the result badge for the delete
 * button, so the owner enters a delete mode by setting it on each row. ClassKid and ExeciseId are
 * plain values that only outside code reads or writes.
 */
using System;
using System.Windows.Forms;
using DSkin.Controls;
using K12SmartLessonIClicker.Forms.Properties;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    using System.ComponentModel;
    using System.Drawing;
    using K12SmartLessonIClicker.AppService.ClassRecord;
    using K12SmartLessonIClicker.AppService.ClassRecord.Dto;
    using K12SmartLessonIClicker.Enums;
    using K12SmartLessonIClicker.Forms.Properties;

    public class CtrlClassRecord : DSkin.Controls.DSkinUserControl
    {
        private IContainer components = null;
        private DSkin.Controls.DSkinButton btnDelRecord;
        private DSkin.Controls.DSkinLabel dsklblQuestionCount;
        private DSkin.Controls.DSkinLabel dsklblTime;
        private DSkin.Controls.DSkinLabel dsklblCorrectRate;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private DSkin.Controls.DSkinLabel dsklblTitle;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;
        private DSkin.Controls.DSkinPanel dskpnlCorrectRate;
        private bool _isDel;
        private long _classRecordId;
        private int _type;

        public CtrlClassRecord()
        {
            this.InitializeComponent();
        }

        public event CtrlClassRecordClickHandle CtrlClassRecordClick;
        public event CtrlClassRecordDeleteHandle CtrlClassRecordDelete;

        public long ClassRecordId
        {
            get
            {
                return this._classRecordId;
            }
            set
            {
                this._classRecordId = value;
            }
        }
        public int Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        public bool IsDel
        {
            get
            {
                return this._isDel;
            }
            set
            {
                this._isDel = value;
                this.UpdateDelStatus();
            }
        }

        /// <summary>
        /// The delete button and the badge share the right edge of the row, so exactly one of them
        /// is visible at a time.
        /// </summary>
        private void UpdateDelStatus()
        {
            if (this._isDel)
            {
                this.btnDelRecord.Visible = true;
                this.dskpnlCorrectRate.Visible = false;
            }
            else
            {
                this.btnDelRecord.Visible = false;
                this.dskpnlCorrectRate.Visible = true;
            }
        }

        public int ClassKid { get; set; }
        public long ExeciseId { get; set; }

        public void SetCtrlContent(RecordDto item)
        {
            this.dsklblTitle.Text = item.TitleName;
            // Records from the current calendar year show only month, day and time; records from
            // other years also show the year.
            if (item.ClassTime.Year == DateTime.Now.Year)
            {
                this.dsklblTime.Text = item.ClassTime.ToString("MM月dd日 HH:mm");
            }
            else
            {
                this.dsklblTime.Text = item.ClassTime.ToString("yyyy年MM月dd日 HH:mm");
            }

            // Family and starting size come from the label's current font, which an earlier call
            // may already have shrunk, so filling the same row again starts from the smaller size.
            FontFamily fontFamily = new FontFamily(this.dsklblCorrectRate.Font.Name);
            float fontSize = this.dsklblCorrectRate.Font.Size;
            FontStyle fontStyle = FontStyle.Regular;

            // Position and width are reset before each fill, so every new text is laid out in the
            // same 72-pixel slot.
            dsklblCorrectRate.Location = new Point(-2, 7);
            dsklblCorrectRate.Width = 72;
            this.dsklblCorrectRate.TextAlign = ContentAlignment.BottomCenter;
            this.dsklblQuestionCount.Text = $"共{item.QuestionCount}题";

            if (item.ScoreMode == 1)
            {
                this.dSkinLabel1.Text = "平均分";
                this.dsklblCorrectRate.AutoSize = true;
                // Rounds to one decimal with midpoints away from zero, so an average of 85.25
                // shows as "85.3分". AutoSize lets the label widen to fit this text, which the loop
                // below checks against 72.
                this.dsklblCorrectRate.Text = $"{Math.Round((double)item.AvgScore, 1, MidpointRounding.AwayFromZero)}分";
            }
            else
            {
                this.dsklblCorrectRate.Text = $"{item.TotalCorrectRate}%";
                this.dSkinLabel1.Text = "正确率";
            }

            // Steps the font down by a quarter unit until the auto-sized width fits in 72 pixels.
            // When AutoSize is off, as it is after any earlier call, the width stays at 72 and the
            // loop does not run.
            while (this.dsklblCorrectRate.Width > 72)
            {
                fontSize -= 0.25f;
                this.dsklblCorrectRate.Font = new System.Drawing.Font(fontFamily, fontSize, fontStyle, GraphicsUnit.World);
            }
            // Turning AutoSize off and pinning the width back to 72 lets the bottom-center
            // alignment center the text in the badge.
            this.dsklblCorrectRate.AutoSize = false;
            this.dsklblCorrectRate.Width = 72;
            // Stored straight into the fields, so ClassRecordId and Type reflect this record
            // without going through their setters.
            this._classRecordId = (int)item.RecordId;
            this._type = item.Type;
            // The badge color always follows TotalCorrectRate, even when the badge shows an
            // average score.
            this.dskpnlCorrectRate.BackColor = this.ChartColor(item.TotalCorrectRate);

        }
        /// <summary>
        /// Picks the badge color by band: below 60, 60 to under 80, 80 to under 90, and 90 to 100.
        /// Values above 100, or NaN, fall through to white. For example, 85 gets the third color.
        /// </summary>
        private Color ChartColor(double chartValue)
        {
            if (chartValue < 60)
            {
                return ColorTranslator.FromHtml("#F97871");
            }
            else if (chartValue >= 60 && chartValue < 80)
            {
                return ColorTranslator.FromHtml("#FEC460");
            }
            else if (chartValue >= 80 && chartValue < 90)
            {
                return ColorTranslator.FromHtml("#62B4FB");
            }
            else if (chartValue >= 90 && chartValue <= 100)
            {
                return ColorTranslator.FromHtml("#4CD964");
            }
            else
            {
                return Color.White;
            }
        }

        /// <summary>
        /// Each child has its own handler because Windows Forms does not pass a child's click up to
        /// its parent; every one of them raises the same CtrlClassRecordClick with this row as
        /// sender.
        /// </summary>
        private void CtrlClassRecord_Click(object sender, EventArgs e)
        {
            CtrlClassRecordClick?.Invoke(this, e);
        }

        private void dSkinPictureBox1_Click(object sender, EventArgs e)
        {
            CtrlClassRecordClick?.Invoke(this, e);
        }

        private void dsklblTitle_Click(object sender, EventArgs e)
        {
            CtrlClassRecordClick?.Invoke(this, e);
        }

        private void dsklblCorrectRate_Click(object sender, EventArgs e)
        {
            CtrlClassRecordClick?.Invoke(this, e);
        }

        private void dskpnlCorrectRate_Click(object sender, EventArgs e)
        {
            CtrlClassRecordClick?.Invoke(this, e);
        }

        private void dsklblTime_Click(object sender, EventArgs e)
        {
            CtrlClassRecordClick?.Invoke(this, e);
        }

        private void dsklblQuestionCount_Click(object sender, EventArgs e)
        {
            CtrlClassRecordClick?.Invoke(this, e);
        }

        /// <summary>
        /// Raised with the row as sender, so the owner can read ClassRecordId and Type to know
        /// which record to delete.
        /// </summary>
        private void btnDelRecord_Click(object sender, EventArgs e)
        {
            CtrlClassRecordDelete?.Invoke(this, e);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlClassRecord));
            this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
            this.dskpnlCorrectRate = new DSkin.Controls.DSkinPanel();
            this.dsklblCorrectRate = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.dsklblTitle = new DSkin.Controls.DSkinLabel();
            this.dsklblTime = new DSkin.Controls.DSkinLabel();
            this.dsklblQuestionCount = new DSkin.Controls.DSkinLabel();
            this.btnDelRecord = new DSkin.Controls.DSkinButton();
            this.dskpnlCorrectRate.SuspendLayout();
            base.SuspendLayout();
            this.dSkinPictureBox1.BackgroundImage = Properties.Resources.file_fxbg;
            this.dSkinPictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dSkinPictureBox1.Image = null;
            this.dSkinPictureBox1.Images = null;
            this.dSkinPictureBox1.Location = new System.Drawing.Point(14, 11);
            this.dSkinPictureBox1.Name = "dSkinPictureBox1";
            this.dSkinPictureBox1.Size = new System.Drawing.Size(48, 58);
            this.dSkinPictureBox1.TabIndex = 0;
            this.dSkinPictureBox1.Text = "dSkinPictureBox1";
            this.dSkinPictureBox1.Click += new System.EventHandler(this.dSkinPictureBox1_Click);
            // 
            // dskpnlCorrectRate
            // 
            this.dskpnlCorrectRate.BackColor = System.Drawing.Color.Transparent;
            this.dskpnlCorrectRate.Borders.AllWidth = 0;
            this.dskpnlCorrectRate.Borders.BottomWidth = 0;
            this.dskpnlCorrectRate.Borders.LeftWidth = 0;
            this.dskpnlCorrectRate.Borders.RightWidth = 0;
            this.dskpnlCorrectRate.Borders.TopWidth = 0;
            this.dskpnlCorrectRate.Controls.Add(this.dsklblCorrectRate);
            this.dskpnlCorrectRate.Controls.Add(this.dSkinLabel1);
            this.dskpnlCorrectRate.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.dskpnlCorrectRate.DuiBackgroundRender.Radius = 3;
            this.dskpnlCorrectRate.DuiBackgroundRender.RenderBorders = true;
            this.dskpnlCorrectRate.Location = new System.Drawing.Point(823, 14);
            this.dskpnlCorrectRate.Name = "dskpnlCorrectRate";
            this.dskpnlCorrectRate.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnlCorrectRate.RightBottom")));
            this.dskpnlCorrectRate.Size = new System.Drawing.Size(79, 52);
            this.dskpnlCorrectRate.TabIndex = 1;
            this.dskpnlCorrectRate.Text = "dSkinPanel1";
            this.dskpnlCorrectRate.Click += new System.EventHandler(this.dskpnlCorrectRate_Click);
            // 
            // dsklblCorrectRate
            // 
            this.dsklblCorrectRate.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.dsklblCorrectRate.ForeColor = System.Drawing.Color.White;
            this.dsklblCorrectRate.Location = new System.Drawing.Point(15, 7);
            this.dsklblCorrectRate.Name = "dsklblCorrectRate";
            this.dsklblCorrectRate.Size = new System.Drawing.Size(44, 25);
            this.dsklblCorrectRate.TabIndex = 1;
            this.dsklblCorrectRate.Text = "80%";
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel1.ForeColor = System.Drawing.Color.White;
            this.dSkinLabel1.Location = new System.Drawing.Point(13, 30);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(45, 19);
            this.dSkinLabel1.TabIndex = 0;
            this.dSkinLabel1.Text = "正确率";
            // 
            // dsklblTitle
            // 
            this.dsklblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklblTitle.ForeColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.dsklblTitle.Location = new System.Drawing.Point(80, 12);
            this.dsklblTitle.Name = "dsklblTitle";
            this.dsklblTitle.Size = new System.Drawing.Size(204, 24);
            this.dsklblTitle.TabIndex = 2;
            this.dsklblTitle.Text = "第二学期学术期末质量检测";
            this.dsklblTitle.Click += new System.EventHandler(this.dsklblTitle_Click);
            // 
            // dsklblTime
            // 
            this.dsklblTime.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsklblTime.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            this.dsklblTime.Location = new System.Drawing.Point(80, 51);
            this.dsklblTime.Name = "dsklblTime";
            this.dsklblTime.Size = new System.Drawing.Size(66, 19);
            this.dsklblTime.TabIndex = 3;
            this.dsklblTime.Text = "今天10:30";
            this.dsklblTime.Click += new System.EventHandler(this.dsklblTime_Click);
            // 
            // dsklblQuestionCount
            // 
            this.dsklblQuestionCount.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsklblQuestionCount.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            this.dsklblQuestionCount.Location = new System.Drawing.Point(240, 51);
            this.dsklblQuestionCount.Name = "dsklblQuestionCount";
            this.dsklblQuestionCount.Size = new System.Drawing.Size(39, 19);
            this.dsklblQuestionCount.TabIndex = 4;
            this.dsklblQuestionCount.Text = "共0题";
            this.dsklblQuestionCount.Click += new System.EventHandler(this.dsklblQuestionCount_Click);
            // 
            // btnDelRecord
            // 
            this.btnDelRecord.AdaptImage = true;
            this.btnDelRecord.BaseColor = System.Drawing.Color.Transparent;
            this.btnDelRecord.ButtonBorderColor = System.Drawing.Color.LightGray;
            this.btnDelRecord.ButtonBorderWidth = 1;
            this.btnDelRecord.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelRecord.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDelRecord.ForeColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.btnDelRecord.HoverColor = System.Drawing.Color.Empty;
            this.btnDelRecord.HoverImage = null;
            this.btnDelRecord.IsPureColor = true;
            this.btnDelRecord.Location = new System.Drawing.Point(812, 0);
            this.btnDelRecord.Name = "btnDelRecord";
            this.btnDelRecord.NormalImage = null;
            this.btnDelRecord.PressColor = System.Drawing.Color.Empty;
            this.btnDelRecord.PressedImage = null;
            this.btnDelRecord.Radius = 3;
            this.btnDelRecord.ShowButtonBorder = true;
            this.btnDelRecord.Size = new System.Drawing.Size(80, 80);
            this.btnDelRecord.TabIndex = 5;
            this.btnDelRecord.Text = "删除";
            this.btnDelRecord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelRecord.TextPadding = 0;
            this.btnDelRecord.Visible = false;
            this.btnDelRecord.Click += new System.EventHandler(this.btnDelRecord_Click);
            // 
            // CtrlClassRecord
            // 
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            base.Borders.AllWidth = 0;
            base.Borders.BottomWidth = 0;
            base.Borders.LeftWidth = 0;
            base.Borders.RightWidth = 0;
            base.Borders.TopWidth = 0;
            base.Controls.Add(this.btnDelRecord);
            base.Controls.Add(this.dsklblQuestionCount);
            base.Controls.Add(this.dsklblTime);
            base.Controls.Add(this.dsklblTitle);
            base.Controls.Add(this.dskpnlCorrectRate);
            base.Controls.Add(this.dSkinPictureBox1);
            base.DuiBackgroundRender.BorderColor = System.Drawing.Color.LightGray;
            base.DuiBackgroundRender.Radius = 4;
            base.DuiBackgroundRender.RenderBorders = true;
            base.Name = "CtrlClassRecord";
            base.Size = new System.Drawing.Size(892, 80);
            this.Click += new System.EventHandler(this.CtrlClassRecord_Click);
            this.dskpnlCorrectRate.ResumeLayout(false);
            this.dskpnlCorrectRate.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();

        }

        public delegate void CtrlClassRecordClickHandle(object sender, EventArgs e);
        public delegate void CtrlClassRecordDeleteHandle(object sender, EventArgs e);
    }
}
