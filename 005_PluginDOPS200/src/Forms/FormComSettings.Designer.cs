using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalsaLia.HelpFinder;
using MultiLang;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.Forms.Components;
using DialogResult=System.Windows.Forms.DialogResult;

namespace Plugin_DOPS_300.Forms
{
    public class FormComSettings : Form
    {
        private Form m_ParentPanel;
        private System.ComponentModel.IContainer components;
        private UserControlComSettings userControlComSettings;

        public FormComSettings(Module mod)
        {
            IWin32Window iWin32Window = mod.getParentWindow();
            if (iWin32Window is Form)
            {
                m_ParentPanel = (Form)iWin32Window;
            }
            InitializeComponent();
            userControlComSettings.Module = mod;
            Disposed += FormNewPassword_Disposed;
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
        }

        public void FormNewPassword_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
        }

        protected virtual void ml_UpdateControls()
        {
            Text = ml.ml_string(516, "Kommunikationparameter");
        }
        private void FormComSettings_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            var hlp = new StdHelp {Command = HelpNavigator.TopicId, Url = ml.ml_string(679, ".\\help\\GA_CSI_6300_SIS_DE.chm"), Id = "131097"};
            this.ShopHelp(hlp);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormComSettings));
            this.userControlComSettings = new UserControlComSettings();
            this.SuspendLayout();
            // 
            // userControlComSettings
            // 
            resources.ApplyResources(this.userControlComSettings, "userControlComSettings");
            this.userControlComSettings.Module = null;
            this.userControlComSettings.Name = "userControlComSettings";
            // 
            // FormComSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlComSettings);
            this.Name = "FormComSettings";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormComSettings_HelpRequested);
            this.ResumeLayout(false);

        }
    }
}
