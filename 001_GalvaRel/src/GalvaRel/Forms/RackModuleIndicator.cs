/*
 * Shows a module's type text, serial number, COM port and online state in four read-only text
 * boxes, through property setters that RackModule drives with data bindings. Setting the module
 * type to the CPU type hides all four boxes, and any other type shows them. The online state and
 * highlight change text and colours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

using JalsaLia;
using JalsaLia.Inventory;
using JalsaLia.Modules;
using JalsaLia.Application;
using GalvaRel.Forms;
using MultiLang;
using log4net;

namespace GalvaRel.Forms
{
    public partial class RackModuleIndicator : UserControl
    {

        #region fields


        private bool _online;
        private bool _highLight = false;
        /// <summary>
        /// Starts as CPU, matching the type RackModule's designer assigns before any binding value
        /// arrives.
        /// </summary>
        private M6Modules _moduleType = M6Modules.Module_CPU;

        public M6Modules _ModuleType
        {
            get
            {
                return _moduleType;
            }
            set
            {
                // The visibility update runs through GuiInvoker.InvokeIfNeeded, unlike the plain
                // text setters, which write the boxes directly.
                GuiInvoker.InvokeIfNeeded(this, delegate()
                    {
                        _moduleType = value;
                        // For example, Module_CPU hides all four boxes, while Module_DP shows them
                        // all.
                        labelComPortText.Visible = _moduleType != M6Modules.Module_CPU;
                        labelOnlineText.Visible = _moduleType != M6Modules.Module_CPU;
                        labelModuleType.Visible = _moduleType != M6Modules.Module_CPU;
                        labelSerialNumber.Visible = (_moduleType != M6Modules.Module_CPU); 
                    });
            }
        }


        public string _ModuleTypeText
        {
            get
            {
                return this.labelModuleType.Text;
            }
            set
            {
                this.labelModuleType.Text = value;
            }
        }

        public string _SerialNumber
        {
            get
            {
                return this.labelSerialNumber.Text;
            }
            set
            {
                this.labelSerialNumber.Text = value;
            }
        }

        public bool _Online
        {
            get { return _online; }
            set
            {
                _online = value;
                // Online shows translated text 84 on a light green background, and offline shows
                // text 85 on the system control colour, so each assignment also re-reads the
                // translation.
                if (_online)
                {
                    this.labelOnlineText.Text = ml.ml_string(84, "online");
                    this.labelOnlineText.BackColor = Color.LightGreen;
                }
                else
                {
                    this.labelOnlineText.Text = ml.ml_string(85, "offline");
                    this.labelOnlineText.BackColor = System.Drawing.SystemColors.Control;
                }
            }
        }

        public string _PortName
        {
            get
            {
                return this.labelComPortText.Text;
            }
            set
            {
                this.labelComPortText.Text = value;
            }
        }

        public bool _HighLight
        {
            get { return _highLight; }
            set
            {
                _highLight = value;
                // Highlight colours the whole indicator yellow, otherwise it is transparent;
                // RackModule binds it to the key's Selected property.
                this.BackColor = (_highLight) ? Color.Yellow : Color.Transparent;
            }
        }

        #endregion

        #region constructor - destructor

        public RackModuleIndicator()
        {
            InitializeComponent();

            //Framework : PROFILE
            this.Disposed += RackModuleIndicator_Disposed;
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;

        }



        #endregion


        public void RackModuleIndicator_Disposed(object sender, EventArgs e)
        {
            // Detaches from the static LanguageChanged event so it no longer calls into the
            // disposed indicator.
            MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
        }



        /// <summary>
        /// On Language Changed  Controls Updated
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalvaRel.Forms.RackModuleIndicator));

            #region FRAMEWORK

            // ----APPLY_LANGUAGE_CHANGES Don't remove this line

            #endregion
        }



    }
}
