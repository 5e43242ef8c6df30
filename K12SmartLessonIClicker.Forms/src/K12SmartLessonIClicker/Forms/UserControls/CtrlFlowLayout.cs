/*
 * A flow panel that can be scrolled by dragging with the left mouse button as well as by scroll
 * bar or wheel. Mouse-down and mouse-move handlers are attached to the panel, to each control
 * added to it, and to that control's descendants, so a drag that starts on a child still scrolls
 * the panel. The scroll position is tracked in scrollXValue and scrollYValue, which the Scroll and
 * MouseWheel handlers keep current, so a drag continues from where other scrolling left off.
 * FlowDirection decides whether a drag scrolls horizontally or vertically, and a vertical drag
 * past the maximum raises OnCtrlScrollMaxEvent.
 */
using System;
using System.Windows.Forms;
using DSkin.Controls;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    public class CtrlFlowLayout : DSkinFlowLayoutPanel
    {
        //创建变量来存储当前鼠标位置
        private int LastX, LastY;
        /// <summary>
        /// Tracked scroll position that the drag methods adjust and clamp before writing it to the
        /// scroll bars.
        /// </summary>
        private int scrollXValue;
        private int scrollYValue;

        public CtrlFlowLayout()
        {
            this.AutoScroll = true;
            this.BindMouseEvent(this);
            this.ControlAdded += CtrlFlowLayout_ControlAdded;
            this.Margin = new Padding(0);


            this.Padding = new Padding(0);

            // 设置滚动条的样式
            this.SetHScrollBarStyle();
            this.SetVScrollBarStyle();

            // 注册滚动事件，记录控件滚动的位置
            this.Scroll += CtrlFlowLayout_Scroll;
            this.MouseWheel += CtrlFlowLayout_MouseWheel;
            // Selecting the panel on mouse enter gives it focus, so wheel input reaches it without
            // a click first.
            this.MouseEnter += CtrlFlowLayout_MouseEnter;
        }

        private void CtrlFlowLayout_MouseEnter(object sender, EventArgs e)
        {
            // 当鼠标进入的时候，把焦点发过去
            this.Select();
        }

        private void CtrlFlowLayout_MouseWheel(object sender, MouseEventArgs e)
        {
            scrollXValue = this.HorizontalScroll.Value;
            scrollYValue = this.VerticalScroll.Value;
        }

        /// <summary>
        /// 记录滚动的位置
        /// </summary>
        private void CtrlFlowLayout_Scroll(object sender, ScrollEventArgs e)
        {

            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                // 横向滚动
                scrollXValue = e.NewValue;
            }
            else
            {
                // 纵向滚动
                scrollYValue = e.NewValue;
            }
        }
        
        // 创建越界事件
        public event Action OnCtrlScrollMaxEvent;

        /// <summary>
        /// Binds the drag handlers to the new control and all its current descendants. Controls
        /// added to that child later are not bound.
        /// </summary>
        private void CtrlFlowLayout_ControlAdded(object sender, ControlEventArgs e)
        {
            this.BindMouseEvent(e.Control);
            RecursiveControls(e.Control);
        }
        #region 鼠标滚轮控制下滑事件

        /// <summary>
        /// 鼠标点击时
        /// </summary>
        private void CtrlFlowLayout_MouseDown(object sender, MouseEventArgs e)
        {
            //鼠标左键按下
            if (e.Button == MouseButtons.Left)
            {
                //将鼠标点击位置存入变量
                LastX = Cursor.Position.X;
                LastY = Cursor.Position.Y;
            }
        }

        /// <summary>
        /// 当鼠标移动时将位置变量与上一次位置变量做比较，滚动到新的位置
        /// </summary>
        private void CtrlFlowLayout_MouseMove(object sender, MouseEventArgs e)
        {
            //左键按下后移动
            if (e.Button == MouseButtons.Left)
            {
                // Horizontal flows drag along X; TopDown and BottomUp flows drag along Y.
                if (this.FlowDirection == FlowDirection.LeftToRight || this.FlowDirection == FlowDirection.RightToLeft)
                {
                    //移动控件位置
                    this.ScrollMoveX(Cursor.Position.X - LastX);
                }
                else
                {
                    // 纵向移动
                    this.ScrollMoveY(Cursor.Position.Y - LastY);
                    System.Console.WriteLine(Cursor.Position.Y - LastY);
                }

                //将鼠标位置重新变量
                LastX = Cursor.Position.X;
                LastY = Cursor.Position.Y;
            }
        }

        private void CtrlFlowLayout_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void RecursiveControls(Control ctrl)
        {
            foreach (Control child in ctrl.Controls)
            {
                this.BindMouseEvent(child);
                if (ctrl.Controls.Count > 0)
                {
                    this.RecursiveControls(child);
                }
            }
        }

        private void BindMouseEvent(Control ctrl)
        {
            ctrl.MouseDown += CtrlFlowLayout_MouseDown;
            ctrl.MouseMove += CtrlFlowLayout_MouseMove;
        }

        /// <summary>
        /// The tracked value is clamped to the range 0 to HScrollBar.Maximum. Within that range the
        /// panel's value is 1.5 times the tracked value, capped at HorizontalScroll.Maximum: a
        /// tracked 100 sets 150, but with a maximum of 120 it sets 120.
        /// </summary>
        private void ScrollMoveX(int moveX)
        {
            // 用滚动的值
            scrollXValue -= moveX;
            if (scrollXValue > this.HScrollBar.Maximum)
            {
                this.HorizontalScroll.Value = this.HScrollBar.Maximum;
                scrollXValue = this.HScrollBar.Maximum;
            }
            else if (scrollXValue < 0)
            {
                this.HorizontalScroll.Value = 0;
                scrollXValue = 0;
            }
            else
            {
                if (scrollXValue * 1.5 >= this.HorizontalScroll.Maximum)
                {
                    //子元素的滚动条
                    this.HorizontalScroll.Value = this.HorizontalScroll.Maximum;
                }
                else
                {
                    // 自己的滚动条
                    this.HorizontalScroll.Value = (int)(scrollXValue * 1.5);
                }
            }
        }
        
        /// <summary>
        /// Unlike the horizontal case, the tracked value is applied without scaling. From 200,
        /// moving the cursor down 30 gives 170.
        /// </summary>
        private void ScrollMoveY(int moveY)
        {
            // 用滚动的值
            scrollYValue -= moveY;
            Console.WriteLine(scrollYValue);
            if (scrollYValue > this.VScrollBar.Maximum)
            {
                this.VerticalScroll.Value = this.VScrollBar.Maximum;
                scrollYValue = this.VScrollBar.Maximum;
                // The event fires on every move step that pushes past the maximum, not just once
                // per drag.
                OnCtrlScrollMaxEvent?.Invoke();
            }
            else if (scrollYValue < 0)
            {
                this.VerticalScroll.Value = 0;
                scrollYValue = 0;
            }
            else
            {
                // Within the clamped range this caps the value at the panel's own
                // VerticalScroll.Maximum, which can differ from VScrollBar.Maximum.
                if (scrollYValue >=  this.VerticalScroll.Maximum)
                {
                    //子元素的滚动条
                    this.VerticalScroll.Value = this.VerticalScroll.Maximum;
                }
                else
                {
                    // 自己的滚动条
                    this.VerticalScroll.Value = scrollYValue;
                }
            }
        }
        #endregion



        private void SetHScrollBarStyle()
        {
        }

        private void SetVScrollBarStyle()
        {
        }

        /// <summary>
        /// 设置垂直流方向的滚轮高度
        /// </summary>
        public void SetVScrollMax()
        {
            // Jumps to the bottom without updating scrollYValue, so a following drag starts from
            // the previously tracked position unless a Scroll or MouseWheel event updates it
            // first.
            this.VerticalScroll.Value = VScrollBar.Maximum;
        }
    }
}
