/*
 * Draws one rack slot for a ModuleKey: a header with the slot position, an indicator with type,
 * serial number, port and online state, and a picture or status panel chosen by module type. Data
 * comes in through BindingDataSource or ModuleKey. The binding source feeds the child controls and
 * this control's own _Position, which moves the tile sideways as RackFitting changes. The assigned
 * key's PropertyChanged is followed so the tile re-reads the key on its UI thread, and setModule
 * decides which picture or status control is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;

using JalsaLia;
using JalsaLia.Inventory;
using JalsaLia.Modules;
using GalvaRel.Forms;
using JalsaLia.Application;

using log4net;

namespace GalvaRel.Forms
{
    public partial class RackModule : UserControl
    {
        #region fields

        
        /// <summary>
        /// Current key; the ModuleKey setter keeps exactly one PropertyChanged subscription on it.
        /// </summary>
        private ModuleKey moduleKey;
        /// <summary>
        /// Scratch copy of Location used by _Position, since Point is a struct and Location must be
        /// written back whole.
        /// </summary>
        private System.Drawing.Point location;

        public ModuleKey ModuleKey
        {
            get
            {
                return moduleKey;
            }
            set
            {
                // The handler leaves the old key before attaching to the new one, so replacing or
                // clearing a key never leaves a stale subscription; setModule then redraws for the
                // new value.
                if (this.moduleKey != null) this.moduleKey.PropertyChanged -= moduleKey_PropertyChanged;
                this.moduleKey = value;
                if (this.moduleKey != null) this.moduleKey.PropertyChanged += moduleKey_PropertyChanged;
                this.setModule();
            }
        }

        public int _Position 
        {
            get 
            {
                return this.rackModuleHeader._Position;
            }
            set
            {
                this.location = this.Location;
                // The first non-zero position is taken without moving, since the control's current
                // Location already belongs to it.
                if (this.rackModuleHeader._Position == 0)
                {
                    this.rackModuleHeader._Position = value;
                }
                // Later changes shift X by 111 per position step: going from 3 to 5 gives posDiff
                // 2 and X + 222, and going from 5 to 2 gives X - 333. Once a position is set, a
                // value of 0 or below is ignored.
                if (this.rackModuleHeader._Position != value && value > 0)
                {
                    int posDiff = value - this.rackModuleHeader._Position; ;
                    this.rackModuleHeader._Position = value;
                    this.location.X += posDiff * 111;
                    this.Location = location;
                }
            } 
        }

        public object BindingDataSource
        {
            set{
                    // Null clears the list and the key, which also detaches the handler and runs
                    // setModule for the empty state.
                    if (value == null) 
                { 
                    this.moduleKeyBindingSource.Clear();
                    this.ModuleKey = null;
                    return;
                }
                this.moduleKeyBindingSource.DataSource = value;
                // Any other object is only bound; ModuleKey and its PropertyChanged handler are
                // updated just for ModuleKey instances.
                if (value is ModuleKey)
                {
                    ModuleKey moduleKey = value as ModuleKey;
                    this.ModuleKey = moduleKey;
                }

            }
            get
            {
                return this.moduleKeyBindingSource.DataSource;
            }
        }

        #endregion

        #region constructor - destructor

        public RackModule()
        {
           
            InitializeComponent();
            

            // Formatting is enabled on every binding; the indicator receives the product name,
            // type, serial number, port, online state and selection.
            this.modLabel.DataBindings.Add(new System.Windows.Forms.Binding("_ModuleTypeText", this.moduleKeyBindingSource, "Product.ProductName", true));
            this.modLabel.DataBindings.Add(new System.Windows.Forms.Binding("_ModuleType", this.moduleKeyBindingSource, "ModuleType", true));
            this.modLabel.DataBindings.Add(new System.Windows.Forms.Binding("_SerialNumber", this.moduleKeyBindingSource, "SerialNo", true));
            this.modLabel.DataBindings.Add(new System.Windows.Forms.Binding("_PortName", this.moduleKeyBindingSource, "ComPortName", true));
            this.modLabel.DataBindings.Add(new System.Windows.Forms.Binding("_Online", this.moduleKeyBindingSource, "Online", true));
            this.modLabel.DataBindings.Add(new System.Windows.Forms.Binding("_HighLight", this.moduleKeyBindingSource, "Selected", true));

            this.rackModuleHeader.DataBindings.Add(new System.Windows.Forms.Binding("_Position", this.moduleKeyBindingSource, "RackFitting", true));
            this.rackModuleHeader.DataBindings.Add(new System.Windows.Forms.Binding("_ModuleType", this.moduleKeyBindingSource, "ModuleType", true));


            // The tile's own _Position is bound to RackFitting too, so the binding source alone
            // moves the tile.
            this.DataBindings.Add(new System.Windows.Forms.Binding("_Position", this.moduleKeyBindingSource, "RackFitting", true));

            //Framework : PROFILE
            this.Disposed += RackModule_Disposed;
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
        }


        #endregion

        private void setModule()
        {
            // No key, or a key without a Module, shows the empty slot: status controls are removed
            // and the monitor and rack pictures are hidden.
            if ((this.moduleKey == null) || (this.moduleKey.Module == null))
            {
                removeStatusControlItems();

                this.pictureBoxMonitor.Visible = false;

                this.pictureBoxRackTop.Visible = false;
                this.pictureBoxRackButtom.Visible = false;
                
                this.Refresh();
                return;
            }

            this.rackModuleHeader.Visible = true;
            // The key is re-read before the switch so the indicator matches the key being drawn.
            readModuleKey();
            switch (this.ModuleKey.ModuleType)
            {
                case M6Modules.Module_DP:
                    this.pictureBoxMonitor.Image = this.moduleKey.Product.Image;
                    this.pictureBoxMonitor.Visible = true;
                    this.toolTip1.SetToolTip(this.pictureBoxMonitor, this.ModuleKey.ToString());

                    break;
                case M6Modules.Module_IODP2:
                    // IODP2 keeps its picture hidden and shows the module's status control in
                    // panelMonitor instead; earlier status controls are removed first.
                    this.pictureBoxMonitor.Image = global::GalvaRel.Properties.Resources._6370_D_DP;
                    this.pictureBoxMonitor.Visible = false;

                    removeStatusControlItems();
                    this.showStatusControlItem(this.moduleKey);
                    break;
                default:
                    removeStatusControlItems();

                    // Product may be null here; then the previous picture is kept, and it is
                    // hidden either way.
                    if (this.moduleKey.Product != null)
                    {
                        this.pictureBoxMonitor.Image = this.moduleKey.Product.Image;
                    }
                    this.pictureBoxMonitor.Visible = false;
                    this.toolTip1.SetToolTip(this.pictureBoxMonitor, this.ModuleKey.ToString());

                    break;
            }

            // Refresh repaints right away rather than waiting for the next paint cycle.
            this.Refresh();
        }

        /// <summary>
        /// Under Mono the bindings follow neither the key's PropertyChanged nor "Product.ProductName"
        /// of a source first given as a type: a change of the key (raised on any thread) has the
        /// tile read it again on its own thread.
        /// </summary>
        private void moduleKey_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // BeginInvoke needs a live handle, so changes raised before the handle exists or after
            // disposal are dropped.
            if (this.IsHandleCreated && !this.IsDisposed) this.BeginInvoke((MethodInvoker)readModuleKey);
        }

        private void readModuleKey()
        {
            if (this.moduleKey == null) return;
            // ResetBindings(false) re-reads all bound values without rebuilding metadata; the
            // product name is then written directly and left unchanged when there is no Product.
            this.moduleKeyBindingSource.ResetBindings(false);
            if (this.moduleKey.Product != null) this.modLabel._ModuleTypeText = this.moduleKey.Product.ProductName;
        }

        private void showStatusControlItem(ModuleKey key)
        {
            // A status control is created only when no child's Name equals key.ToString() and the
            // key has a Module. Afterwards every child whose Name contains that text is shown,
            // with the current key's Name as tooltip.
            if (!panelMonitor.Controls.ContainsKey(key.ToString()))
            {
                if (key.Module == null) { return; }
                UserControl moduleStatus = key.Module.GetStatusControl();
                panelMonitor.Controls.Add(moduleStatus);
                this.toolTip1.SetToolTip(moduleStatus, moduleKey.Name);
            }

            foreach (Control ctrl in panelMonitor.Controls)
            {
                if (ctrl.Name.Contains(key.ToString()))
                {
                    ctrl.Visible = true;
                    this.toolTip1.SetToolTip(ctrl, moduleKey.Name);
                }
            }
        }

        private void removeStatusControlItems()
        { 
            // Matches are collected first and removed afterwards, since removing from Controls
            // inside its own foreach would change the collection during enumeration; only children
            // whose Name contains "UserControlModule" are removed.
            List<Control> ctrlList = new List<Control> ();
            foreach (Control ctrl in panelMonitor.Controls)
            {
                if (ctrl.Name.Contains("UserControlModule"))
                {
                    ctrlList.Add(ctrl);
                }
            }
            
            foreach (Control ctrl in ctrlList)
            {
                if (panelMonitor.Controls.Contains(ctrl))
                { 
                    panelMonitor.Controls.Remove(ctrl);
                }
            }
        }

        //Framework : PROFILE
        public void RackModule_Disposed(object sender, EventArgs e)
        {
            // Detaching from the static LanguageChanged event and the key's PropertyChanged stops
            // both from reaching a disposed control.
            MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
            if (this.moduleKey != null) this.moduleKey.PropertyChanged -= moduleKey_PropertyChanged;
        }

        /// <summary>
        /// On Language Changed  Controls Updated
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalvaRel.Forms.RackModule));

            #region FRAMEWORK

            // ----APPLY_LANGUAGE_CHANGES Don't remove this line
            
            #endregion
        }
    }
}
