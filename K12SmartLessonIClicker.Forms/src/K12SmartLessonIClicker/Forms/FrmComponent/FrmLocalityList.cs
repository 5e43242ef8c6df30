using K12AdapterLibrary;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Forms.FrmPages;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.FrmComponent
{
    /// <summary>
    /// 地区列表
    /// </summary>
    public partial class FrmLocalityList : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// 选择地区事件
        /// </summary>
        public event SelectLocalityDelegate SelectLocalityDelegateEventHandler;

        //登录页
        private  FrmLogin _frm = null;

        /// <summary>
        /// 地区列表
        /// </summary>
        List<AreaDetailDto> _areList = new List<AreaDetailDto>();

        /// <summary>
        /// 当前选择的地区
        /// </summary>
        private string _currentSelectArea = string.Empty;

        /// <summary>
        /// constructor of FrmLocalityList
        /// </summary>
        /// <param name="f">登录页</param>
        /// <param name="localityList">地区列表</param>
        /// <param name="currentArea">当前地区</param>
        public FrmLocalityList(FrmLogin f, List<AreaDetailDto> localityList, AreaDetailDto currentArea)
        {
            _frm = f;
            _areList = localityList;
            InitializeComponent();

            // With no current area, the first list entry becomes the selection, so the list then
            // needs at least one entry.
            _currentSelectArea = currentArea == null ? _areList[0].Name : currentArea.Name;
          
        }

        /// <summary>
        /// Designer-only constructor. _frm stays null here, so Deactivate would fail on this
        /// instance.
        /// </summary>
        public FrmLocalityList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Load event of the FrmLocalityList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void FrmLocalityList_Load(object sender, EventArgs e)
        {
            // Buttons must exist before InitBtn_Click searches them by text, so this order
            // matters.
            AddAreaDatas();
            // Highlights the button matching the preselected area and confirms it as the current
            // choice.
            InitBtn_Click();
        }

        /// <summary>
        /// Handles the Deactivate event of the FrmLocalityList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void FrmLocalityList_Deactivate(object sender, EventArgs e)
        {
            // Hiding instead of closing keeps the instance for reuse. Focus returns to the login
            // page, which a form-wide Deactivate must not leave unset.
            this.Hide();
            this._frm.Activate();
        }
        
        /// <summary>
        /// 添加地区到列表展示
        /// </summary>
        private void AddAreaDatas()
        {
            foreach (var item in _areList)
            {
                DSkin.Controls.DSkinButton btn = new DSkin.Controls.DSkinButton();
                btn.Width = 90;
                btn.Height = 46;
                btn.IsPureColor = true;
                btn.Click += Btn_name_Click;
                btn.ForeColor = Color.Gray;
                btn.ButtonBorderColor = Color.LightGray;
                btn.Font = new Font("微软雅黑", 12);
                btn.Text = item.Name;
                btn.BaseColor = Color.Transparent;
                btn.Margin = new Padding(10, 10, 10, 10);
                this.dskpnl_AreaName.Controls.Add(btn);
            }
            // A height of 0 leaves the height unbounded, so with the width fixed the flow panel
            // wraps buttons into rows and AutoSize grows it downward only. Each button takes 110
            // px with margins, so the 465 px panel fits 4 per row.
            this.dskpnl_AreaName.MaximumSize = new Size(dskpnl_AreaName.Width, 0);
            this.dskpnl_AreaName.AutoSize = true;
            // Each row is 66 px (46 plus 10 top and 10 bottom margin). With 6 areas there are 2
            // rows, a 132 px panel and a 302 px form.
            this.Height = this.dskpnl_AreaName.Height + 170;

            // This keeps Confirm 20 px below the panel. With the panel at Y 88 and 132 px tall,
            // Confirm sits at Y 240.
            this.dskbtn_Confirm.Location = new Point(195, this.dskpnl_AreaName.Location.Y + this.dskpnl_AreaName.Height + 20);
        }

        /// <summary>
        /// 选择地区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_name_Click(object sender, EventArgs e)
        {
            foreach (var item in this.dskpnl_AreaName.Controls)
            {
                if(item is DSkin.Controls.DSkinButton)
                {
                    ((DSkin.Controls.DSkinButton)item).ForeColor = Color.Gray;
                    ((DSkin.Controls.DSkinButton)item).ButtonBorderColor = Color.LightGray;
                }
            }
            ((DSkin.Controls.DSkinButton)sender).ButtonBorderColor = Color.DodgerBlue;
            ((DSkin.Controls.DSkinButton)sender).ForeColor = Color.DodgerBlue;
            // The selection is tracked by display name. With duplicate names, only the first
            // matching button gets highlighted on load.
            _currentSelectArea = ((DSkin.Controls.DSkinButton)sender).Text;
        }

        /// <summary>
        /// 初始化按钮选择参数
        /// </summary>
        private void InitBtn_Click()
        {
            foreach(var item in this.dskpnl_AreaName.Controls)
            {
                if (item is DSkin.Controls.DSkinButton && ((DSkin.Controls.DSkinButton)item).Text == this._currentSelectArea)
                {
                    // Btn_name_Click never reads its EventArgs, so null is accepted here.
                    this.Btn_name_Click((DSkin.Controls.DSkinButton)item,null);
                    return;
                }
            }
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dskbtn_Confirm_Click(object sender, EventArgs e)
        {
            // Nothing is raised until an area is selected.
            if (this._currentSelectArea.IsNullOrEmpty())
                return;
            // The subscriber receives the area name, not the AreaDetailDto.
            SelectLocalityDelegateEventHandler?.Invoke(_currentSelectArea);
            this.Hide();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dskbtn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
