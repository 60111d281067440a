/*
 * A small header control that shows a rack module's position number in a read-only text box and
 * hides the box when the module type is None. It subscribes to the static language-change event on
 * construction and removes that handler when disposed, so the event does not keep the control
 * alive.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MultiLang;
using JalsaLia;
using JalsaLia.Com;
using GalvaRel.Properties;
using GalvaRel.Reporting;

namespace GalvaRel.Forms
{
    public partial class RackModuleHeader : UserControl
    {
        int _position;
        M6Modules _moduleType;

        public M6Modules _ModuleType
        {
            get { return _moduleType; }
            set
            {
                // The assignment and the visibility update run through GuiInvoker.InvokeIfNeeded,
                // so this setter may be called from a non-UI thread. _Position has no such
                // wrapping.
                JalsaLia.Application.GuiInvoker.InvokeIfNeeded(this, () =>
                    {
                        _moduleType = value;
                        labelPosition.Visible = (_moduleType != M6Modules.None);
                    });
            }
        }

        public int _Position
        {
            get { return _position; }
            set { _position = value;
            labelPosition.Text = _position.ToString();
            }
        }

        public RackModuleHeader()
        {
            InitializeComponent();
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            this.Disposed += new EventHandler(RackModuleHeader_Disposed);
        }

        protected virtual void ml_UpdateControls()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RackModuleHeader));
        }

        public void RackModuleHeader_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }
    }

}
