/*
 * A borderless pop-up form, kept out of the taskbar, that lists saved accounts as rows and reports
 * picks and deletions through two events. ReadUserInfo rebuilds the rows from _userList on Load
 * and again on every Activated. The form's height follows the list at 45 pixels per account plus
 * 15. Each row holds an account label and a delete button, and the row's Name is the account text,
 * which deletion uses to find it. Clicking a label raises SelectUserLoginEventHander and hides the
 * form. Clicking delete asks for confirmation, raises DeleteUserInfoEventHander, and then removes
 * the account from both the data list and the list box.
 */
using DSkin.DirectUI;
using DSkin.Forms;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.FrmPages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static K12SmartLessonIClicker.Forms.ExtendMethod.DuiBaseControlClass;

namespace K12SmartLessonIClicker.Forms.FrmComponent
{
    public class FrmUserList : DSkinForm
    {
        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinListBox dsklbx_UserList;
        /// <summary>
        /// Set only by the constructor that takes a login form; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private FrmLogin _frm = null;

        /// <summary>
        /// Setting this property also sets Visible, so assigning false hides the form just as Hide
        /// does.
        /// </summary>
        public bool IsFrmVisual
        {
            set
            {
                _isFrmVisual = value;
                this.SetFrmVisual();
            }
            get
            {
                return this._isFrmVisual;
            }
        }
        private int ItemsIndex = -1;
        private bool _isFrmVisual = false;
        /// <summary>
        /// Both events pass the account string. Each is raised only when a handler is attached, and
        /// always before the form changes its own state.
        /// </summary>
        public event SelectUserLoginDelegate SelectUserLoginEventHander = null;
        public event DeleteUserInfoDelegate DeleteUserInfoEventHander = null;
        /// <summary>
        /// The constructors and UpdataUsers store the caller's list object itself, not a copy, so
        /// removals made on delete also show up in the caller's list.
        /// </summary>
        private List<UserRequestDto> _userList = new List<UserRequestDto>();
        /// <summary>
        /// 覆盖登录窗体
        /// </summary>
        /// <param name="f"></param>
        public FrmUserList(FrmLogin f, List<UserRequestDto> userList)
        {
            InitializeComponent();
            this._frm = f;
            this._userList = userList;
        }
        /// <summary>
        /// 更新用户列表数据
        /// </summary>
        public void UpdataUsers(List<UserRequestDto> userList)
        {
            // The list is replaced and the form resized at once, but rows are rebuilt only by the
            // next ReadUserInfo, Load or activation. Example: 3 accounts give 45*3+15 = 150
            // pixels.
            this._userList = userList;
            this.Height = 45 * this._userList.Count() + 15;

        }
        /// <summary>
        /// 背景窗体
        /// </summary>
        public FrmUserList()
        {
            InitializeComponent();
        }

        private void SetFrmVisual()
        {
            this.Visible = _isFrmVisual;
        }

        private void FrmUserList_Deactivate(object sender, EventArgs e)
        {
        }

        private void FrmUserList_Load(object sender, EventArgs e)
        {
            // Rows are built from the same list the height is computed from. An empty list leaves
            // a form 15 pixels high.
            ReadUserInfo();
            this.Height = 45 * this._userList.Count() + 15;

        }

        private void FrmUserList_Activated(object sender, EventArgs e)
        {
            // Rebuilding on every activation picks up a list that UpdataUsers replaced while the
            // form was hidden.
            ReadUserInfo();
        }
        /// <summary>
        /// 加载用户列表
        /// </summary>
        public void ReadUserInfo()
        {
            // Existing rows are cleared first so repeated calls do not duplicate accounts.
            this.dsklbx_UserList.Items.Clear();

            #region surpr

            this.dsklbx_UserList.InnerDuiControl.BackgroundRender.BorderColor = Color.DeepSkyBlue;
            #endregion

            #region 垂直滚动条样式
            // The scroll bar starts out translucent. The two handlers below make its track and
            // arrows visible while the mouse is over it.
            this.dsklbx_UserList.InnerScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.dsklbx_UserList.InnerScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            this.dsklbx_UserList.InnerScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.dsklbx_UserList.InnerScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            this.dsklbx_UserList.InnerScrollBar.ArrowHoverColor = System.Drawing.Color.FromArgb(100, 0, 0, 0); ;
            this.dsklbx_UserList.InnerScrollBar.ArrowPressColor = System.Drawing.Color.FromArgb(80, 0, 0, 0);
            this.dsklbx_UserList.InnerScrollBar.Fillet = true;
            this.dsklbx_UserList.InnerScrollBar.MouseMove += InnerScrollBarMouseEnter;
            this.dsklbx_UserList.InnerScrollBar.MouseLeave += InnerScrollBarMouseLeave;
            #endregion

            // One row per account, in list order. Each row takes the form and list box widths
            // current at the moment it is built.
            foreach (var item in _userList)
            {
                this.dsklbx_UserList.Items.Add(AddChatItems(item.Account));
            }

        }
        /// <summary>
        /// 添加用户Item
        /// </summary>
        /// <param name="account">账户</param>
        /// <returns></returns>
        public DuiBaseControl AddChatItems(string account)
        {
            // The label starts 30 pixels in and is 42 pixels narrower than the form. The delete
            // button sits 44 pixels in from the list box's right edge. Each lambda captures its
            // account, so every row reports its own account without an index lookup.
            DuiLabel chatlbl = AddDuiLabel(string.Format("{0}", account), ExtendMethod.DuiBaseControlClass.Msgfont,
                new Size(this.Width - 42, 40), new Point(30, 8));
            chatlbl.MouseClick += (s, e) =>
            {
                Item_MouseClick(s, e, account);
            };
            DuiBaseControl CloseContainerPanel = DuiBaseControlClass.AddDuiBaseControl(K12SmartLessonIClicker.Forms.Properties.Resources.login_close_default, ImageLayout.Center, Cursors.Default,
                new Size(25, 25), new Point(this.dsklbx_UserList.Width - 44, 4));
            CloseContainerPanel.Cursor = Cursors.Hand;
            CloseContainerPanel.MouseClick += (s, e) =>
            {
                ItemsCloseMouseClic(s, e, account);
            };
            CloseContainerPanel.Visible = true;
            // The row is 45 pixels high, matching the height formula. Its Name is set to the
            // account so the delete handler can match rows by name.
            DuiBaseControl asset = new DuiBaseControl()
            {
                BackColor = Color.Transparent,
                Width = dsklbx_UserList.Width,
                Height = 45
            };
            // Moving over a row paints it white, and leaving restores the transparent background.
            asset.MouseLeave += ItemsMouseLeave;
            asset.MouseMove += Item_MouseMove;
            asset.Controls.Add(chatlbl);
            asset.Controls.Add(CloseContainerPanel);
            asset.Name = account;
            asset.Visible = true;
            return asset;
        }
        private void Item_MouseMove(object sender, DuiMouseEventArgs e)
        {
            (sender as DuiBaseControl).BackColor = Color.White;
        }
        private void Item_MouseDown(object sender, DuiMouseEventArgs e)
        {

        }

        private void Item_MouseClick(object sender, DuiMouseEventArgs e, string account)
        {
            // Selection is raised first, then the form hides. Hide keeps the instance, so the same
            // form can be shown again later.
            if (SelectUserLoginEventHander != null)
            {
                SelectUserLoginEventHander.Invoke(account);
            }
            this.dsklbx_UserList.LayoutContent();
            this.Hide();
        }

        private void ItemsMouseUp(object sender, MouseEventArgs e)
        {
            if (SelectUserLoginEventHander != null)
            {
                SelectUserLoginEventHander.Invoke(dsklbx_UserList.Items[ItemsIndex].Controls[0].Text);
            }
            this.dsklbx_UserList.LayoutContent();
            this.Hide();
        }

        private void ItemsMouseEnter(object sender, EventArgs e)
        {
            this.ItemsIndex = int.Parse((sender as DuiBaseControl).Name);

            var index0 = ItemsIndex - 2;
            var index1 = ItemsIndex - 1;
            var index2 = ItemsIndex;
            var index3 = ItemsIndex + 1;
            var index4 = ItemsIndex + 2;
            #region 动画测试
            if (index0 > -1)
                this.dsklbx_UserList.Items[index0].Height = 40;
            this.dsklbx_UserList.LayoutContent();
            if (index1 > -1)
                this.dsklbx_UserList.Items[index1].Height = 45;
            this.dsklbx_UserList.LayoutContent();
            this.dsklbx_UserList.Items[index2].Height = 45;
            this.dsklbx_UserList.LayoutContent();
            if (index3 < this.dsklbx_UserList.Items.Count)
                this.dsklbx_UserList.Items[index3].Height = 45;
            this.dsklbx_UserList.LayoutContent();
            if (index4 < this.dsklbx_UserList.Items.Count)
                this.dsklbx_UserList.Items[index4].Height = 32;
            #endregion
            this.dsklbx_UserList.LayoutContent();

            //当前选中项
            (sender as DuiBaseControl).Controls[0].ForeColor = Color.White;//标签颜色
            (sender as DuiBaseControl).Controls[1].Visible = true;          //删除按钮可见

            (sender as DuiBaseControl).BackColor = Color.DodgerBlue;        //当前选中项高亮


            for (int i = 0; i < this.dsklbx_UserList.Items.Count; i++)
            {
                if (i != index0 && i != index1 && i != index2 && i != index3 && i != index4)
                {
                    //不突出
                    this.dsklbx_UserList.Items[i].Height = 40;
                    this.dsklbx_UserList.Items[i].Controls[1].Size = new Size(25, 25);

                    //更新视图
                    this.dsklbx_UserList.LayoutContent();
                }
            }

            //更新视图
            this.dsklbx_UserList.LayoutContent();
        }

        /// <summary>
        /// 用户项鼠标移出
        /// </summary>
        private void ItemsMouseLeave(object sender, EventArgs e)
        {
            (sender as DuiBaseControl).BackColor = Color.Transparent;   //取消高亮颜色
        }

        /// <summary>
        /// 用户项删除按钮点击
        /// </summary>
        private void ItemsCloseMouseClic(object sender, EventArgs e, string account)
        {
            // Modal confirmation. Only Cancel stops the delete; any other dialog result goes on
            // with it.
            FrmDialogs fd = new FrmDialogs("提示", "确定删除当前用户吗?", MsgType.AlertMsg);
            fd.ShowDialog();
            if (fd.DialogResult == System.Windows.Forms.DialogResult.Cancel) return;

            // Listeners are told before the local data changes.
            DeleteUserInfoEventHander?.Invoke(account);
            // First throws if no entry has this account, so the row's account must still be
            // present in the list.
            this._userList.Remove(_userList.First(p => p.Account == account));

            // Each pass resets a row to 40 pixels, shows its delete button, removes it if its Name
            // equals the account, and lays out the list again.
            for (int i = 0; i < dsklbx_UserList.Items.Count; i++)
            {
                dsklbx_UserList.Items[i].Height = 40;
                dsklbx_UserList.Items[i].Controls[1].Visible = true;
                if (dsklbx_UserList.Items[i].Name == account)
                    this.dsklbx_UserList.Items.Remove(dsklbx_UserList.Items[i]);
                this.dsklbx_UserList.LayoutContent();
            }

            // The form shrinks by 45 pixels per removed account, e.g. from 150 to 105 when going
            // from 3 accounts to 2.
            this.Height = 45 * this._userList.Count() + 15;
        }

        #region 垂直滚动条颜色
        /// <summary>
        /// While the mouse moves over the scroll bar, the arrows and track become slightly visible
        /// (alpha 50 and 10). Leaving makes them fully transparent again.
        /// </summary>
        private void InnerScrollBarMouseEnter(object sender, DuiMouseEventArgs e)
        {
            this.dsklbx_UserList.InnerScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            this.dsklbx_UserList.InnerScrollBar.BackColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
        }
        private void InnerScrollBarMouseLeave(object sender, EventArgs e)
        {
            this.dsklbx_UserList.InnerScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.dsklbx_UserList.InnerScrollBar.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
        }
        #endregion


        #region 自动生成的代码
        protected override void OnLoad(EventArgs e)
        {
            // These settings are applied before base.OnLoad raises Load, so they are already in
            // place when FrmUserList_Load builds the list. The alpha-250 light grey replaces the
            // white background set in InitializeComponent.
            this.SystemButtonsGap = 0;
            this.SystemButtonsOffset = new System.Drawing.Point(0, 0);
            this.BackColor = System.Drawing.Color.FromArgb(250, 247, 247, 247);
            base.OnLoad(e);
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard disposal of the components container created by the designer code.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUserList));
            this.dsklbx_UserList = new DSkin.Controls.DSkinListBox();
            ((System.ComponentModel.ISupportInitialize)(this.dsklbx_UserList)).BeginInit();
            this.SuspendLayout();
            // 
            // dsklbx_UserList
            // 
            this.dsklbx_UserList.BackColor = System.Drawing.Color.Transparent;
            this.dsklbx_UserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dsklbx_UserList.Location = new System.Drawing.Point(4, 8);
            this.dsklbx_UserList.Name = "dsklbx_UserList";
            this.dsklbx_UserList.ScrollBarWidth = 12;
            this.dsklbx_UserList.Size = new System.Drawing.Size(239, 88);
            this.dsklbx_UserList.TabIndex = 0;
            this.dsklbx_UserList.Text = "dSkinListBox1";
            this.dsklbx_UserList.Value = 0D;
            // 
            // FrmUserList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.DimGray;
            this.CaptionHeight = 4;
            this.CaptionShowMode = (DSkin.TextShowModes)0;
            this.CaptionTextRender = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.ClientSize = new System.Drawing.Size(247, 100);
            this.CloseBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.CloseBox.HoverImage")));
            this.CloseBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.CloseBox.NormalImage")));
            this.CloseBox.PressImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.CloseBox.PressImage")));
            this.CloseBox.Size = new System.Drawing.Size(27, 22);
            this.ControlBox = false;
            this.Controls.Add(this.dsklbx_UserList);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.MaxBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.MaxBox.HoverImage")));
            this.MaxBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.MaxBox.NormalImage")));
            this.MaxBox.PressImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.MaxBox.PressImage")));
            this.MaxBox.Size = new System.Drawing.Size(27, 22);
            this.MinBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.MinBox.HoverImage")));
            this.MinBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.MinBox.NormalImage")));
            this.MinBox.PressImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.MinBox.PressImage")));
            this.MinBox.Size = new System.Drawing.Size(27, 22);
            this.MoveMode = (DSkin.Forms.MoveModes)0;
            this.Name = "FrmUserList";
            this.NormalBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.NormalBox.HoverImage")));
            this.NormalBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.NormalBox.NormalImage")));
            this.NormalBox.PressImage = ((System.Drawing.Image)(resources.GetObject("FrmUserList.NormalBox.PressImage")));
            this.NormalBox.Size = new System.Drawing.Size(27, 22);
            this.Radius = 4;
            this.ShadowColor = System.Drawing.Color.Gainsboro;
            this.ShadowWidth = 5;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.Activated += new System.EventHandler(this.FrmUserList_Activated);
            this.Deactivate += new System.EventHandler(this.FrmUserList_Deactivate);
            this.Load += new System.EventHandler(this.FrmUserList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dsklbx_UserList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion


    }




}
