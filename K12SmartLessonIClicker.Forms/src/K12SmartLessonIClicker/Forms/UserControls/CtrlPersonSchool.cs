/*
 * Shows the given schools as buttons in a flow panel and raises OnChangeSchoolClick when the user
 * picks a school other than UserDataCache.SchoolName. The constructor only stores the list; the
 * buttons are built in the Load handler, so the list must be in place before the control loads.
 * Each button carries one check-mark DUI control. On a click, RecoverBtnStyle greys every button
 * and hides its check, then highlights the clicked one, and only after that does the handler
 * decide whether to raise the event.
 */
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Properties;
using K12SmartLessonIClicker.Strings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    public partial class CtrlPersonSchool : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Holds the caller's list by reference; it is read once, when the control loads.
        /// </summary>
        private List<CloudSchoolDto> _currentSchools;
        /// <summary>
        /// The argument is the button text, which still carries the two leading spaces added in
        /// InitCtrlDatas rather than the bare school name.
        /// </summary>
        public event Action<string> OnChangeSchoolClick;

        public CtrlPersonSchool(List<CloudSchoolDto> currentSchools)
        {
            InitializeComponent();
            _currentSchools = currentSchools;
        }
        
        private void CtrlPersonSchool_Load(object sender, EventArgs e)
        {
            InitCtrlDatas();
        }

        private void InitCtrlDatas()
        {
            foreach (var item in _currentSchools)
            {
                var btn = new DSkin.Controls.DSkinButton();
                btn.Width = 384;
                btn.Height = 60;
                btn.BaseColor = ColorTranslator.FromHtml("#FFFFFF");
                btn.IsPureColor = true;
                btn.Font = new Font("微软雅黑", 14F, FontStyle.Regular);
                // The two leading spaces push the name off the left edge; BtnSchool_Click trims
                // them before comparing, but raises the event with the untrimmed text.
                btn.Text = "  "+item.SchoolName;
                btn.TextAlign = ContentAlignment.MiddleLeft;
                btn.Margin = new Padding(30, 20, 0, 0);
                btn.Padding = new Padding(15, 0, 0, 0);

                // The check mark is placed 55 pixels in from the right edge: with Width 384 its X
                // is 329, and its Y is 12 inside the 60-pixel height.
                var duiControl = Resources.change_select.AddDuiBaseControl(ImageLayout.Center, Cursors.Default, new Size(30, 30), new Point(btn.Width - 55, 12));
                duiControl.Cursor = Cursors.Hand;

                // An exact name match with the cached school starts highlighted in blue with its
                // check visible; every other school starts grey with its check hidden. Each button
                // gets exactly one check control either way, so RecoverBtnStyle can toggle it
                // later.
                if (item.SchoolName == UserDataCache.SchoolName)
                {
                    btn.ButtonBorderColor = ColorTranslator.FromHtml("#007AFF");
                    btn.ForeColor = ColorTranslator.FromHtml("#007AFF");
                    duiControl.Visible = true;
                    btn.DUIControls.Add(duiControl);
                }
                else
                {
                    btn.ButtonBorderColor = ColorTranslator.FromHtml("#E5E5E5");
                    btn.ForeColor = ColorTranslator.FromHtml("#4A4A4A");
                    duiControl.Visible = false;
                    btn.DUIControls.Add(duiControl);
                }

                btn.Click += BtnSchool_Click;
                dSkinFlowLayoutPanel.Controls.Add(btn);
            }

            dSkinFlowLayoutPanel.Invalidate();
        }

        private void BtnSchool_Click(object sender, EventArgs e)
        {
            // The style is switched before the comparison, so clicking the current school again
            // only repaints it and raises nothing.
            RecoverBtnStyle(sender);
            var sbtn = sender as DSkin.Controls.DSkinButton;
            if (sbtn.Text.Trim() != UserDataCache.SchoolName)
            {
                OnChangeSchoolClick?.Invoke(sbtn.Text);
            }
        }

        private void RecoverBtnStyle(object sender)
        {
            // Resets every button in the panel to the unselected look; controls that are not
            // buttons are skipped.
            foreach (var item in this.dSkinFlowLayoutPanel.Controls)
            {
                if (item is DSkin.Controls.DSkinButton)
                {
                    var btn = (DSkin.Controls.DSkinButton)item;
                    btn.ButtonBorderColor = ColorTranslator.FromHtml("#E5E5E5");
                    btn.ForeColor = ColorTranslator.FromHtml("#4A4A4A");
                    foreach (var element in btn.DUIControls)
                    {
                        if (element is DSkin.DirectUI.DuiBaseControl)
                        {
                            (element as DSkin.DirectUI.DuiBaseControl).Visible = false;
                        }
                    }
                }
            }

            // Then marks the clicked button as selected, so afterwards only this button shows its
            // check mark and blue border.
            var sbtn = sender as DSkin.Controls.DSkinButton;
            sbtn.ButtonBorderColor = ColorTranslator.FromHtml("#007AFF");
            sbtn.ForeColor = ColorTranslator.FromHtml("#007AFF");
            foreach (var element in sbtn.DUIControls)
            {
                if (element is DSkin.DirectUI.DuiBaseControl)
                {
                    (element as DSkin.DirectUI.DuiBaseControl).Visible = true;
                }
            }
        }
    }
}
