/*
 * Dialog that hosts a UserControlNewPassword and passes it the module and the password-status
 * flag. It also stores the module's parent window when that window is a Form. The title is
 * refreshed from the string table on language changes, and F1 opens a fixed help topic. The
 * language subscription is removed when the form is disposed.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Plugin_DOPS_300.Core;
using System.Drawing;
using JalsaLia.Interfaces;
using JalsaLia.HelpFinder;
#endregion

using MultiLang;

namespace Plugin_DOPS_300.Forms
{
    // --------------------------------------------------------------------
    #region FormNewPassword

    public class FormNewPassword : Form
    {
        /// <summary>
        /// Set only when the module's parent window is a Form; otherwise it stays null.
        /// </summary>
        private Form m_ParentPanel;
        private System.ComponentModel.IContainer components;
        private Plugin_DOPS_300.Forms.Components.UserControlNewPassword userControlNewPassword1;

        #region constructor
        // -------------------------------------------------------------------
        public FormNewPassword(Module mod, bool passwStatus)
        {
            // hier holen wir uns den Parent
            System.Windows.Forms.IWin32Window win = mod.getParentWindow();
            if (win is Form)
            {
                m_ParentPanel = win as Form;
            }

            // InitializeComponent sets the user control's Module to null and PasswordStatus to
            // false, so the real values must be assigned after this call.
            InitializeComponent();

            userControlNewPassword1.Module = mod;
            userControlNewPassword1.PasswordStatus = passwStatus;
            
            Disposed += new EventHandler(FormNewPassword_Disposed);
            // The matching removal is in FormNewPassword_Disposed; without it the static event
            // would keep this form reachable.
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }
        #endregion
       
        #region Sprach support

        // --------------------------------------------------------------------
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
        }
        #region FormNewPassword_Disposed

        public void FormNewPassword_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }
        #endregion


        #region ml_UpdateControls()
        protected virtual void ml_UpdateControls()
        {
            // Only runs on a language change; until then, the title is the one applied from
            // resources in InitializeComponent.
            Text = ml.ml_string(161, "Neues Gerätekennwort");
        }
        // --------------------------------------------------------------------
        #endregion

        #endregion

        #region FormNewPassword_HelpRequested
        private void FormNewPassword_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            JalsaLia.HelpFinder.StdHelp helpTopic = new JalsaLia.HelpFinder.StdHelp();
            helpTopic.Command = System.Windows.Forms.HelpNavigator.TopicId;
            // The help file path comes from the string table, so each language can point at its
            // own file. The topic id is fixed for this dialog.
            helpTopic.Url = ml.ml_string(679, ".\\help\\GA_ZENLELIX_6300_3_SIS_DE.chm");
            helpTopic.Id = "131095";
            this.ShopHelp(helpTopic);
        }
        #endregion

        #region Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewPassword));
            this.userControlNewPassword1 = new Plugin_DOPS_300.Forms.Components.UserControlNewPassword();
            this.SuspendLayout();
            // 
            // userControlNewPassword1
            // 
            resources.ApplyResources(this.userControlNewPassword1, "userControlNewPassword1");
            this.userControlNewPassword1.Module = null;
            this.userControlNewPassword1.Name = "userControlNewPassword1";
            this.userControlNewPassword1.Password = null;
            this.userControlNewPassword1.PasswordStatus = false;
            // 
            // FormNewPassword
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlNewPassword1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormNewPassword";
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormNewPassword_HelpRequested);
            this.ResumeLayout(false);
        }

        #endregion
    }
    #endregion
    // --------------------------------------------------------------------
}
