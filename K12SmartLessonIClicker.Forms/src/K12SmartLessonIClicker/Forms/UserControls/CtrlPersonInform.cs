using System;
using System.ComponentModel;
using System.Drawing;
using DSkin.Controls;
using K12SmartLessonIClicker.Strings;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    /// <summary>
    /// 个人中心基本信息: the teacher's head image, name and Kid, as the school page shows them.
    /// </summary>
    public class CtrlPersonInform : DSkinUserControl
    {
        private IContainer components = null;
        private DSkinPictureBox dskpic_TeacherImage;
        private DSkinLabel dsklbl_TeacherName;
        private DSkinLabel dsklbl_Kid;

        public CtrlPersonInform()
        {
            InitializeComponent();
        }

        private void CtrlPersonInform_Load(object sender, EventArgs e)
        {
            try
            {
                //头像
                if (!string.IsNullOrEmpty(ClassLoginDataCache.TeacherImagePath))
                {
                    // Copied so the file is not kept locked while shown.
                    Image img = Image.FromFile(ClassLoginDataCache.TeacherImagePath);
                    Image bmp = new Bitmap(img);
                    img.Dispose();
                    this.dskpic_TeacherImage.BackgroundImage = bmp;
                }
            }
            catch (Exception)
            {
            }
            dsklbl_TeacherName.Text = UserDataCache.TeacherName;
            if (!string.IsNullOrWhiteSpace(UserDataCache.Kid) && UserDataCache.Kid != "0")
            {
                dsklbl_Kid.Text = string.Format("Kid:{0}", UserDataCache.Kid);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dskpic_TeacherImage = new DSkinPictureBox();
            this.dsklbl_TeacherName = new DSkinLabel();
            this.dsklbl_Kid = new DSkinLabel();
            this.SuspendLayout();
            // 
            // dskpic_TeacherImage
            // 
            this.dskpic_TeacherImage.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.default_head_image;
            this.dskpic_TeacherImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskpic_TeacherImage.Location = new Point(214, 60);
            this.dskpic_TeacherImage.Name = "dskpic_TeacherImage";
            this.dskpic_TeacherImage.Size = new Size(72, 72);
            this.dskpic_TeacherImage.TabIndex = 0;
            // 
            // dsklbl_TeacherName
            // 
            this.dsklbl_TeacherName.AutoSize = false;
            this.dsklbl_TeacherName.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_TeacherName.ForeColor = Color.FromArgb(74, 74, 74);
            this.dsklbl_TeacherName.Location = new Point(100, 150);
            this.dsklbl_TeacherName.Name = "dsklbl_TeacherName";
            this.dsklbl_TeacherName.Size = new Size(300, 29);
            this.dsklbl_TeacherName.TabIndex = 1;
            this.dsklbl_TeacherName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dsklbl_Kid
            // 
            this.dsklbl_Kid.AutoSize = false;
            this.dsklbl_Kid.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_Kid.ForeColor = Color.FromArgb(74, 74, 74);
            this.dsklbl_Kid.Location = new Point(100, 185);
            this.dsklbl_Kid.Name = "dsklbl_Kid";
            this.dsklbl_Kid.Size = new Size(300, 21);
            this.dsklbl_Kid.TabIndex = 2;
            this.dsklbl_Kid.Text = "Kid:";
            this.dsklbl_Kid.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CtrlPersonInform
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(249, 249, 249);
            this.Controls.Add(this.dskpic_TeacherImage);
            this.Controls.Add(this.dsklbl_TeacherName);
            this.Controls.Add(this.dsklbl_Kid);
            this.Name = "CtrlPersonInform";
            this.Size = new Size(500, 400);
            this.Load += new EventHandler(this.CtrlPersonInform_Load);
            this.ResumeLayout(false);
        }
    }
}
