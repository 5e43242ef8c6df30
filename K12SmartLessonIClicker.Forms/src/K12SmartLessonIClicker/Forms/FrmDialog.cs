/*
 * A one-button message box: the public constructor chains to the private one, so
 * InitializeComponent runs before the caller's text replaces the designer's label text.
 */
using DSkin.Forms;
using System;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms
{
    public partial class FrmDialog:DSkinForm
    {
        private FrmDialog()
        {
            InitializeComponent();
        }
        public FrmDialog(string message = "")
            :this()
        {
            dsklbl_Title.Text = message;
        }

        #region 事件处理方法
        private void dskbtn_Deal_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
