/*
 * A modal dialog that hosts a UserControlNewPassword for entering a new device password and hands
 * it the module and the device's current password status. It refreshes its title when the language
 * changes by subscribing to a static runtime event, and it removes that subscription when
 * disposed. Pressing F1 opens a help topic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Plugin_DOPS_200.Forms.Components;
using JalsaLia.Userauthorization;
using Plugin_DOPS_200.Core;
using Plugin_DOPS_200.DataTypes;
using MLRuntime;

//Hilfe
using JalsaLia.HelpFinder;

namespace Plugin_DOPS_200.Forms
{
    public class FormNewPassword : Form
	{
		private System.ComponentModel.IContainer components = null;
		private Form m_ParentPanel = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewPassword));
            this.userControlNewPassword1 = new Plugin_DOPS_200.Forms.Components.UserControlNewPassword();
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
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.userControlNewPassword1);
            this.Name = "FormNewPassword";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormNewPassword_HelpRequested);
            this.ResumeLayout(false);

        }

        private UserControlNewPassword userControlNewPassword1;
		#endregion

		public FormNewPassword(Module mod, bool passwStatus)
		{
			// The parent is stored only when it is a Form; otherwise m_ParentPanel stays null.
			System.Windows.Forms.IWin32Window currentParentWin = mod.getParentWindow() as System.Windows.Forms.IWin32Window;
			if (currentParentWin is System.Windows.Forms.Form)
			{
				m_ParentPanel = (System.Windows.Forms.Form)currentParentWin;
			}
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// These are assigned after InitializeComponent, which sets Module to null and
			// PasswordStatus to false, so earlier assignments would be overwritten.
			userControlNewPassword1.Module = mod;
			userControlNewPassword1.PasswordStatus = passwStatus;

			// MLHelp //
			this.Disposed += new EventHandler(this.FormNewPassword_Disposed);
			// The static event keeps a reference to this form until the Disposed handler removes
			// it.
			MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
			// MLHelp //
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
		}

		// MLHelp //
		public void FormNewPassword_Disposed(object sender, EventArgs e)
		{
			// A new delegate instance still removes the subscription, because delegate equality
			// compares the target and the method.
			MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
		}

		/// <summary>
		/// Runs only when the language changes; the initial title comes from the form resources.
		/// </summary>
		protected virtual void ml_UpdateControls()
		{
			//form
			this.Text = MultiLang.ml.ml_string(161, "Neues Geräte Kennwort");
		}
		// MLHelp //

		//# Eventhandler (F1-Taste) #################################################
		private void FormNewPassword_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			StdHelp stdhelp = new StdHelp();
			stdhelp.Command = HelpNavigator.TopicId;
			// The help file path goes through the language lookup, so the opened file can differ
			// by language.
			stdhelp.Url = MultiLang.ml.ml_string(679, ".\\help\\GA_CSI_6300_SIS_DE.chm");
			stdhelp.Id = "131095"; //Neue Topic ID Kennwort erstellen (131095)
			
			this.ShopHelp(stdhelp);
		}
		//# Eventhandler (F1-Taste) #################################################
	}
}
