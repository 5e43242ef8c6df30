using K12SmartLessonIClicker.Forms.Manager;
using System;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmActivateNotification : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FrmActivateNotification"/> class.
        /// </summary>
        public FrmActivateNotification()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// 立即激活按钮事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            var activateModel = ActivateManager.Instance.GetActivateInfo();
            // ShowDialog blocks until the activation window closes. This reminder then closes
            // whether or not activation succeeded.
            K12SmartLessonForPad.Forms.FrmPage.FrmActivate.FrmActivate frm = new K12SmartLessonForPad.Forms.FrmPage.FrmActivate.FrmActivate();
            frm.SetActivateModel(activateModel);
            frm.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// 忽略按钮点击事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnIgnore_Click(object sender, EventArgs e)
        {
            // Saves the opt-out before closing. The close button leaves this setting alone, so the
            // reminder can appear again later.
            CustomerSettingManager.SetActivateNotify(false);
            this.Close();
        }

        /// <summary>
        /// 关闭按钮点击
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void dskbtn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
