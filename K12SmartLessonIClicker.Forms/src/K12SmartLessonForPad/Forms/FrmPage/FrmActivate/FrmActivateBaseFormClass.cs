/*
 * Provides a borderless, shadowed, always-on-top 426×244 dialog shell that the activation forms
 * derive from. On Load it builds a 50-pixel blue header and a white body below it.
 * CreateHeaderControl and CreateBodyControl are the hooks subclasses override to fill those
 * panels. The header holds a close icon and a centred title label kept in step with Title, and
 * dragging the header with the left button moves the whole form. ActivateModel is only stored here
 * for derived forms to read.
 */
using DSkin.Controls;
using DSkin.Forms;
using K12SmartLessonIClicker.Forms.Models;
using K12SmartLessonIClicker.Forms.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonForPad.Forms.FrmPage.FrmActivate
{
    public class FrmActivateBaseFormClass : DSkinForm
    {
        /// <summary>
        /// 标题头Label
        /// </summary>
        protected DSkinLabel headerLabel = new DSkinLabel();
        /// <summary>
        /// Backing value for Title, kept apart from the label so it survives the header label being
        /// recreated in CreateHeaderControl.
        /// </summary>
        private string title;
        /// <summary>
        /// Screen position of the cursor at the last drag step; reset to (0,0) when the left button
        /// is released.
        /// </summary>
        private Point currentPosition;
        /// <summary>
        /// True between a left-button press and release on the header; Header_MouseMove does
        /// nothing while it is false.
        /// </summary>
        private bool isMouseDown;
        /// <summary>
        /// Header height in pixels; the body starts at this Y and takes the rest, 244 - 50 = 194
        /// with the default size.
        /// </summary>
        private int HeaderPanelHeight = 50;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmActivateBaseFormClass()
        {
            this.Width = 426;
            this.Height = 244;
            this.DrawIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.ShadowColor = Color.FromArgb(150, 0, 0, 0);
            this.ShadowWidth = 10;
            ShowShadow = true;
            this.Radius = 5;
            this.TopMost = true;

            // The panels are built in Load rather than here, so a derived constructor has
            // finished, and stored any values its CreateBodyControl reads, before the hooks run.
            // This handler is subscribed before any derived constructor adds its own, so the
            // panels exist before a derived Load handler runs.
            Load += FrmActivateInput_Load;
        }

        private void FrmActivateInput_Load(object sender, EventArgs e)
        {
            // Both panels are sized from the form's Width and Height as they are when Load fires.
            CreateHeaderPanel();
            CreateBodyPanel();
        }

        /// <summary>
        /// 设置或获取标题头名
        /// </summary>
        public string Title
        {
            set {
                title = value;
                // Before Load this writes to the field-initialised placeholder label.
                // CreateHeaderControl later replaces that label and re-applies the stored title,
                // so a title set early is not lost.
                this.headerLabel.Text = title;
                this.SetTitleLocation();
            }
            get {
                return title;
            }
        }

        public ActivateModel ActivateModel
        {
            get;
            protected set;
        }

        /// <summary>
        /// 设置授权模块
        /// </summary>
        /// <param name="activateModel"></param>
        public virtual void SetActivateModel(ActivateModel activateModel)
        {
            this.ActivateModel = activateModel;
        }

        /// <summary>
        /// 关闭窗体前触发
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        #region 使用方法重写实现控件绘制
        
        /// <summary>
        /// 创建头部Panel
        /// </summary>
        protected void CreateHeaderPanel()
        {
            DSkinPanel header = new DSkinPanel();
            header.BackColor = Color.FromArgb(82, 167, 251);
            header.Width = this.Width;
            header.Height = HeaderPanelHeight;
            header.Location = new Point(0, 0);
            // The drag handlers are attached to the header panel only, so presses on the body do
            // not move the form.
            header.MouseDown += new MouseEventHandler(Header_MouseDown);
            header.MouseMove += new MouseEventHandler(Header_MouseMove);
            header.MouseUp += new MouseEventHandler(Header_MouseUp);
            this.Controls.Add(header);
            CreateHeaderControl(header);
        }

        /// <summary>
        /// 创建内容区域
        /// </summary>
        protected void CreateBodyPanel()
        {
            DSkinPanel body = new DSkinPanel();
            body.BackColor = Color.White;
            body.Height = this.Height - HeaderPanelHeight;
            body.Width = this.Width;
            body.Location = new Point(0, HeaderPanelHeight);

            this.Controls.Add(body);
            CreateBodyControl(body);
        }

        /// <summary>
        /// 创建标题头控件
        /// </summary>
        /// <param name="header"></param>
        protected virtual void CreateHeaderControl(DSkinPanel header)
        {
            PictureBox lbClose = new PictureBox();
            lbClose.Cursor = Cursors.Hand;
            // The close icon sits at x = 388 and, being 19 wide, ends at 407, which is fixed for
            // the default 426 width rather than computed from Width.
            lbClose.Location = new Point(388, 16);
            lbClose.Image = Resources.close;
            lbClose.Width = lbClose.Height = 19;
            lbClose.Click += LbClose_Click;
            header.Controls.Add(lbClose);
            // This replaces the placeholder label, so the label shown in the header is the one
            // that Title and SetTitleLocation update from now on.
            this.headerLabel = new DSkinLabel();
            this.headerLabel.Font = new Font("微软雅黑", 13.5f);
            this.headerLabel.Text = title;
            this.headerLabel.ForeColor = Color.White;
            this.headerLabel.AutoSize = true;
            this.headerLabel.TextAlign = ContentAlignment.MiddleCenter;
            header.Controls.Add(this.headerLabel);
            // This is called after the auto-sized text is set, so centring uses the label's
            // measured size.
            this.SetTitleLocation();
        }

        private void LbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 创建内容区域
        /// </summary>
        /// <param name="body"></param>
        protected virtual void CreateBodyControl(DSkinPanel body)
        {

        }

        /// <summary>
        /// 设置Title位置
        /// </summary>
        private void SetTitleLocation()
        {
            // Centres the label horizontally in the form and vertically in a 50-pixel band. For
            // example, with Width 426 and a label 100 wide and 24 high, the label goes to (163,
            // 13).
            this.headerLabel.Location = new Point((this.Width - this.headerLabel.Width) / 2, (50 - this.headerLabel.Height) / 2);
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Header_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Control.MousePosition is in screen coordinates, so the stored point stays
                // meaningful while the form itself moves.
                currentPosition = Control.MousePosition;
                isMouseDown = true;
            }
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Header_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)//true:左键已经按下
            {
                // Delta since the last move event: going from (100, 100) to (110, 95) gives (10,
                // -5), which shifts the form right 10 and up 5. Storing the new position right
                // away makes each delta incremental rather than cumulative.
                Point p = new Point(Control.MousePosition.X - currentPosition.X, Control.MousePosition.Y - currentPosition.Y);
                currentPosition = Control.MousePosition;
                this.Location = new Point(this.Location.X + p.X, this.Location.Y + p.Y);

            }
        }

        /// <summary>
        /// 鼠标松开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Header_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)//已经松开了左键
            {
                isMouseDown = false;
                currentPosition = new Point();
            }
        }
        #endregion
    }
}
