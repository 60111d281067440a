/*
 * RackView is a user control that shows a rack of up to six module slots, fed through a
 * BindingSource given as DataSource. Setting DataSource subscribes to that source's
 * DataSourceChanged and ListChanged events. When the underlying data becomes a Project, the rack
 * picture is shown or hidden and the header's project binding is refreshed. When the list changes,
 * each ModuleKey item is handed to the slot control that matches its RackFitting, and real modules
 * are counted. A half-second timer uses that count to switch between the info text boxes and the
 * two no-monitor labels.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using MLRuntime;
using JalsaLia.Modules;
using JalsaLia.HelpFinder;
using JalsaLia.Inventory;
using JalsaLia.Application;
using JalsaLia.Plugin;

using GalvaRel.Configuration;


#endregion


namespace GalvaRel.Forms
{
    [ComplexBindingProperties("DataSource", "DataMember")]
    public class RackView : UserControl, IHelp
    {
        #region member variables

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private object _dataSource;
        /// <summary>
        /// Number of items in the last ListChanged pass that carried a non-null, non-dummy module;
        /// the timer reads it to decide which labels are visible.
        /// </summary>
        private int counterRealModules = 0;
        private System.Windows.Forms.Timer infoTimer;

        /// <summary>
        /// Maps slot numbers 1 to 6 to their controls; its Count is the upper bound for accepted
        /// RackFitting values.
        /// </summary>
        private Dictionary<int, RackModule> moduleTable = new Dictionary<int, RackModule>();
        /// <summary>
        /// Reset whenever a BindingSource is attached or a Project arrives; the no-monitor labels
        /// stay unchanged until 8 seconds after it.
        /// </summary>
        private System.DateTime startTime = DateTime.Now;
        #endregion

        #region designer variables

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private RackModule rackModule6;
        private RackModule rackModule5;
        private RackModule rackModule3;
        private RackModule rackModule4;
        private RackModule rackModule2;
        private RackModule rackModule1;
        private System.Windows.Forms.PictureBox pictureBoxRack;
        private System.Windows.Forms.Panel panelHeader;
        private UserControlEditRack userControlEditRack1;
        private System.Windows.Forms.BindingSource bindingSourceProject;
        private System.Windows.Forms.TextBox labelComPortText;
        private System.Windows.Forms.TextBox labelOnlineText;
        private System.Windows.Forms.TextBox labelSerialNumber;
        private System.Windows.Forms.TextBox labelModuleType;
        private System.Windows.Forms.TextBox labelPosition;
        private Plugin_DOPS_300.Forms.Components.UserControlConfigHeader userControlHeader;
        private System.Windows.Forms.Label labelNoMonitor1;
        private System.Windows.Forms.Label labelNoMonitor2;
        #endregion

        #region constructor
        public RackView()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because the rackModule fields are null before
            // it. The post-increment gives rackModule1 key 1 through rackModule6 key 6.
            int i = 1;
            moduleTable.Add(i++, rackModule1);
            moduleTable.Add(i++, rackModule2);
            moduleTable.Add(i++, rackModule3);
            moduleTable.Add(i++, rackModule4);
            moduleTable.Add(i++, rackModule5);
            moduleTable.Add(i++, rackModule6);

            infoTimer = new System.Windows.Forms.Timer();
            infoTimer.Interval = 500;
            infoTimer.Tick += new EventHandler(infoTimer_Tick);
            infoTimer.Start();

            // The static LanguageChanged event holds a delegate to this instance, so it is
            // detached here along with stopping the timer.
            this.Disposed += new EventHandler(RackView_Disposed);

            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
        }
        #endregion

        #region bindings
        public object DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                // The previous BindingSource is unhooked first, so replacing the source neither
                // leaves handlers on the old one nor subscribes the same one twice.
                if (_dataSource != null && _dataSource is BindingSource)
                {
                    // unregistrieren
                    BindingSource bs = (BindingSource)_dataSource;
                    bs.DataSourceChanged -= new EventHandler(bs_DataSourceChanged);
                    bs.ListChanged -= new ListChangedEventHandler(bs_ListChanged);

                }

                _dataSource = value;
                // A value that is not a BindingSource is stored but hooks no events, so nothing
                // gets displayed for it.
                if (_dataSource is BindingSource)
                {
                    // registrieren
                    BindingSource bs = (BindingSource)_dataSource;
                    bs.DataSourceChanged += new EventHandler(bs_DataSourceChanged);
                    bs.ListChanged += new ListChangedEventHandler(bs_ListChanged);
                    startTime = DateTime.Now;
                }
            }
        }




        /// <summary>
        /// Stored only; nothing in this control reads it.
        /// </summary>
        public string DataMember
        {
            get; set;
        }


        /// <summary>
        /// The cast relies on _dataSource being a BindingSource, which holds because this handler
        /// is only subscribed in that case. Any exception is reported in a message box.
        /// </summary>
        public void bs_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                BindingSource bs = (BindingSource)_dataSource;
                if (bs.DataSource is Project)
                {
                    startTime = DateTime.Now;
                    Project project = (Project)bs.DataSource; // das sollte ein gutes Projekt sein
                    displayRack(project); 

                    // bind the static project name text
                    bindingSourceProject.DataSource = bs.DataSource;
                    // false means only values changed, not the schema, so the header's ProjectName
                    // binding is re-read.
                    bindingSourceProject.ResetBindings(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void bs_ListChanged(object sender, ListChangedEventArgs e)
        {
            try
            {
                if (sender is BindingSource)
                {
                    BindingSource bs = (BindingSource)sender;
                    // The walk moves the BindingSource's Position to its last item, so the
                    // caller's current position is not kept.
                    GuiInvoker.InvokeIfNeeded(this, () =>
                    {
                        int i = 0;
                        counterRealModules = 0;
                        bs.MoveFirst();

                        // MoveNext on the last item leaves Current non-null, so the counter i is
                        // what ends the loop. With Count 3, items at i = 0, 1 and 2 are processed,
                        // and the loop stops at i = 3.
                        while ((bs.Current != null) && (bs.Count > i))
                        {
                            if (setModuleDataSource(bs.Current)) counterRealModules++;

                            i++;
                            bs.MoveNext();
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }



        private void displayRack(Project project)
        {
            // Only these two rack types change the picture; any other type leaves its visibility
            // as it was.
            switch (project.Rack.Type)
            {
                case M6Racks.NoRack:
                    pictureBoxRack.Visible = false;
                    break;
                case M6Racks.OneUpTo6Modules:
                    pictureBoxRack.Visible = true;
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// Returns true only for a ModuleKey whose RackFitting is between 1 and 6 and whose Module
        /// is set and not a DummyModule. A slot is still bound when the module is null or a dummy;
        /// a RackFitting of 7 touches no slot and returns false.
        /// </summary>
        private bool setModuleDataSource(object ds)
        {
            if (ds == null) return false;
            if (!(ds is ModuleKey)) return false;

            ModuleKey moduleKey = (ModuleKey)ds;

            // das ist wichtig: Gehäuse ist immer von 1 bis 6 zu durchlaufen
            // auch wenn das mal anders festgelegt wird, sollte
            // hier bei einer Änderung schon bedacht werden, dass ein MaßregelvollzugsHasus 
            // auch 2 Reihen haben kann. Dann müsste man eine 1 x 12 oder 2 x 6 schalten

            if (moduleKey.RackFitting < 1
                || moduleKey.RackFitting > moduleTable.Count) return false;

            moduleTable[moduleKey.RackFitting].BindingDataSource = ds;

            if (moduleKey.Module == null) return false;
            if (moduleKey.Module is DummyModule) return false;

            return true;
        }

        private void RackView_Disposed(object sender, EventArgs e)
        {
            infoTimer.Stop();
            MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
        }

        /// <summary>
        /// Reapplies the localized resources only to the info text boxes and the no-monitor labels;
        /// other controls keep their texts.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RackView));
            resources.ApplyResources(this.labelComPortText, "labelComPortText");
            resources.ApplyResources(this.labelModuleType, "labelModuleType");
            resources.ApplyResources(this.labelNoMonitor1, "labelNoMonitor1");
            resources.ApplyResources(this.labelNoMonitor2, "labelNoMonitor2");
            resources.ApplyResources(this.labelOnlineText, "labelOnlineText");
            resources.ApplyResources(this.labelPosition, "labelPosition");
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
        }

        #endregion

        #region info

        private void infoTimer_Tick(object sender, EventArgs e)
        {
            setInfoVisible(counterRealModules > 0);
        }


        /// <summary>
        /// The info boxes follow bVisible at once, while the no-monitor labels are only changed
        /// once more than 8 seconds have passed since startTime. Example: with a count of 0 and
        /// startTime at t=0, the info boxes are hidden at t=3 and the labels are untouched; at t=9
        /// the labels are shown.
        /// </summary>
        private void setInfoVisible(bool bVisible)
        {
            DateTime now = DateTime.Now;
            if ((now-startTime).TotalSeconds> 8) // wait for at least 8 seconds
            {
                labelNoMonitor1.Visible = !bVisible;
                labelNoMonitor2.Visible = !bVisible;
            }

            labelComPortText.Visible = bVisible;
            labelModuleType.Visible = bVisible;
            labelOnlineText.Visible = bVisible;
            labelSerialNumber.Visible = bVisible;
            labelPosition.Visible = bVisible;                
        }
        #endregion

        #region IHelp Members

        public string GetUrl()
        {
            // The help file path comes from the multilanguage string table, with the given path as
            // fallback.
            return global::MultiLang.ml.ml_string(217, ".\\help\\GA_CSI_6300_3_SIS_DE.chm");
        }

        public HelpNavigator GetCommand()
        {
            return HelpNavigator.TopicId;
        }

        public object GetParameter()
        {
            // Used as the topic id together with the TopicId command from GetCommand.
            return "131073";
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposing components also disposes bindingSourceProject, which was created in that
        /// container; infoTimer is not in it and is stopped in RackView_Disposed instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each rack slot starts with the ModuleKey type as a design-time binding source until
        /// setModuleDataSource assigns a real item. The header's _HeaderText is bound to
        /// ProjectName through bindingSourceProject.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RackView));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelNoMonitor2 = new System.Windows.Forms.Label();
            this.labelNoMonitor1 = new System.Windows.Forms.Label();
            this.rackModule1 = new RackModule();
            this.labelPosition = new System.Windows.Forms.TextBox();
            this.labelComPortText = new System.Windows.Forms.TextBox();
            this.labelOnlineText = new System.Windows.Forms.TextBox();
            this.labelSerialNumber = new System.Windows.Forms.TextBox();
            this.labelModuleType = new System.Windows.Forms.TextBox();
            this.rackModule5 = new RackModule();
            this.rackModule4 = new RackModule();
            this.rackModule6 = new RackModule();
            this.rackModule3 = new RackModule();
            this.rackModule2 = new RackModule();
            this.pictureBoxRack = new System.Windows.Forms.PictureBox();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.userControlHeader = new Plugin_DOPS_300.Forms.Components.UserControlConfigHeader();
            this.bindingSourceProject = new System.Windows.Forms.BindingSource(this.components);
            this.userControlEditRack1 = new UserControlEditRack();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRack)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProject)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelNoMonitor2);
            this.panel1.Controls.Add(this.labelNoMonitor1);
            this.panel1.Controls.Add(this.rackModule1);
            this.panel1.Controls.Add(this.labelPosition);
            this.panel1.Controls.Add(this.labelComPortText);
            this.panel1.Controls.Add(this.labelOnlineText);
            this.panel1.Controls.Add(this.labelSerialNumber);
            this.panel1.Controls.Add(this.labelModuleType);
            this.panel1.Controls.Add(this.rackModule5);
            this.panel1.Controls.Add(this.rackModule4);
            this.panel1.Controls.Add(this.rackModule6);
            this.panel1.Controls.Add(this.rackModule3);
            this.panel1.Controls.Add(this.rackModule2);
            this.panel1.Controls.Add(this.pictureBoxRack);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // labelNoMonitor2
            // 
            resources.ApplyResources(this.labelNoMonitor2, "labelNoMonitor2");
            this.labelNoMonitor2.Name = "labelNoMonitor2";
            // 
            // labelNoMonitor1
            // 
            resources.ApplyResources(this.labelNoMonitor1, "labelNoMonitor1");
            this.labelNoMonitor1.Name = "labelNoMonitor1";
            // 
            // rackModule1
            // 
            this.rackModule1._Position = 0;
            this.rackModule1.BackColor = System.Drawing.SystemColors.Control;
            this.rackModule1.BindingDataSource = typeof(JalsaLia.Modules.ModuleKey);
            resources.ApplyResources(this.rackModule1, "rackModule1");
            this.rackModule1.ModuleKey = null;
            this.rackModule1.Name = "rackModule1";
            // 
            // labelPosition
            // 
            this.labelPosition.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.labelPosition, "labelPosition");
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.ReadOnly = true;
            // 
            // labelComPortText
            // 
            this.labelComPortText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.labelComPortText, "labelComPortText");
            this.labelComPortText.Name = "labelComPortText";
            this.labelComPortText.ReadOnly = true;
            // 
            // labelOnlineText
            // 
            this.labelOnlineText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.labelOnlineText, "labelOnlineText");
            this.labelOnlineText.Name = "labelOnlineText";
            this.labelOnlineText.ReadOnly = true;
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.ReadOnly = true;
            // 
            // labelModuleType
            // 
            this.labelModuleType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.labelModuleType, "labelModuleType");
            this.labelModuleType.Name = "labelModuleType";
            this.labelModuleType.ReadOnly = true;
            // 
            // rackModule5
            // 
            this.rackModule5._Position = 0;
            this.rackModule5.BackColor = System.Drawing.SystemColors.Control;
            this.rackModule5.BindingDataSource = typeof(JalsaLia.Modules.ModuleKey);
            resources.ApplyResources(this.rackModule5, "rackModule5");
            this.rackModule5.ModuleKey = null;
            this.rackModule5.Name = "rackModule5";
            // 
            // rackModule4
            // 
            this.rackModule4._Position = 0;
            this.rackModule4.BackColor = System.Drawing.SystemColors.Control;
            this.rackModule4.BindingDataSource = typeof(JalsaLia.Modules.ModuleKey);
            resources.ApplyResources(this.rackModule4, "rackModule4");
            this.rackModule4.ModuleKey = null;
            this.rackModule4.Name = "rackModule4";
            // 
            // rackModule6
            // 
            this.rackModule6._Position = 0;
            this.rackModule6.BackColor = System.Drawing.SystemColors.Control;
            this.rackModule6.BindingDataSource = typeof(JalsaLia.Modules.ModuleKey);
            resources.ApplyResources(this.rackModule6, "rackModule6");
            this.rackModule6.ModuleKey = null;
            this.rackModule6.Name = "rackModule6";
            // 
            // rackModule3
            // 
            this.rackModule3._Position = 0;
            this.rackModule3.BackColor = System.Drawing.SystemColors.Control;
            this.rackModule3.BindingDataSource = typeof(JalsaLia.Modules.ModuleKey);
            resources.ApplyResources(this.rackModule3, "rackModule3");
            this.rackModule3.ModuleKey = null;
            this.rackModule3.Name = "rackModule3";
            // 
            // rackModule2
            // 
            this.rackModule2._Position = 0;
            this.rackModule2.BackColor = System.Drawing.SystemColors.Control;
            this.rackModule2.BindingDataSource = typeof(JalsaLia.Modules.ModuleKey);
            resources.ApplyResources(this.rackModule2, "rackModule2");
            this.rackModule2.ModuleKey = null;
            this.rackModule2.Name = "rackModule2";
            // 
            // pictureBoxRack
            // 
            this.pictureBoxRack.Image = global::GalvaRel.Properties.Resources.rack1;
            resources.ApplyResources(this.pictureBoxRack, "pictureBoxRack");
            this.pictureBoxRack.Name = "pictureBoxRack";
            this.pictureBoxRack.TabStop = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.userControlHeader);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // userControlHeader
            // 
            this.userControlHeader._HeaderText = "";
            this.userControlHeader._KKSText = "";
            this.userControlHeader.DataBindings.Add(new System.Windows.Forms.Binding("_HeaderText", this.bindingSourceProject, "ProjectName", true));
            resources.ApplyResources(this.userControlHeader, "userControlHeader");
            this.userControlHeader.Name = "userControlHeader";
            // 
            // bindingSourceProject
            // 
            this.bindingSourceProject.DataSource = typeof(GalvaRel.Configuration.Project);
            // 
            // userControlEditRack1
            // 
            resources.ApplyResources(this.userControlEditRack1, "userControlEditRack1");
            this.userControlEditRack1.Name = "userControlEditRack1";
            // 
            // RackView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlEditRack1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader);
            this.Name = "RackView";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRack)).EndInit();
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProject)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
	}
}
