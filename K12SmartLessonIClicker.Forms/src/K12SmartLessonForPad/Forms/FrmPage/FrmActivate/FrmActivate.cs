/*
 * Activation window. It sets its title on Load and fills the body panel supplied by its base form
 * with a CtrlActivateContainer, giving it this form and the base form's ActivateModel.
 */
using DSkin.Controls;
using K12SmartLessonIClicker.Forms.Manager;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonForPad.Forms.FrmPage.FrmActivate
{
    public class FrmActivate : FrmActivateBaseFormClass
    {
        CtrlActivateContainer softwareContainer;

        private IContainer components;

        public FrmActivate()
        {
            InitializeComponent();

            this.Load += FrmActivate_Load;

            this.FormClosing += FrmActivate_FormClosing;
        }

        private void FrmActivate_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void FrmActivate_Load(object sender, EventArgs e)
        {
            Title = "激活授权";
        }

        protected override void CreateBodyControl(DSkinPanel body)
        {
            base.CreateBodyControl(body);

            // Passing this form lets the container close the window once the user leaves the
            // success view.
            softwareContainer = new CtrlActivateContainer(this, ActivateModel);

            softwareContainer.Dock = DockStyle.Fill;

            body.Controls.Add(softwareContainer);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// A client area of 426 by 244 matches the width of the activation views and the height of
        /// the taller fail panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(426, 244);
            this.Name = "FrmActivate";
            this.Text = "FrmActivate";

            this.ResumeLayout(false);
        }
    }
}
