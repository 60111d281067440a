/*
 * Implements IModule as a module that keeps only its key, communication port, connection state and
 * workflow state in fields and does no work of its own. Configuration loading and saving, Check
 * and Disconnect return at once, and GetConfigReportData yields an empty sequence, so code that
 * gathers report rows from modules gets none from this one. The connection state starts as
 * Initializing and changes only through the State setter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CS_BaseInterface.Reporting;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using JalsaLia.PluginInterfaces;

namespace GalvaRel.Configuration
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and visible only inside its
    /// own assembly.
    /// </summary>
    class DummyModule : IModule
    {
        /// <summary>
        /// Set by the constructor and replaceable through Key; no member checks it for null.
        /// </summary>
        private IModuleKey key;
        private WorkFlowState workflowState;
        private IComModule port;
        /// <summary>
        /// Starts at Initializing, so a freshly built instance reports that state until a caller
        /// assigns State.
        /// </summary>
        private ModuleState conState = ModuleState.Initializing;

        /// <summary>
        /// Stores the key as given; port and workflowState keep their type defaults until a caller
        /// assigns Port or WorkFlow.
        /// </summary>
        public DummyModule(IModuleKey key)
        {
            this.key = key;
        }

        /// <summary>
        /// XmlIgnore makes XmlSerializer skip this property, and every property in the class
        /// carries the same attribute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IComModule Port
        {
            get { return port; }
            set { port = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public IModuleKey Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public IPlugin Plugin
        {
            get { throw new NotImplementedException(); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string ProjectName
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool IsThreadRunning
        {
            get { throw new NotImplementedException(); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool StopThreadRunning
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public ModuleState State
        {
            set
            {
                conState = value;
            }
            get
            {
                return conState;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public ModuleTestCommand RunTest
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public WorkFlowState WorkFlow
        {
            get
            {
                return workflowState;
            }
            set
            {
                workflowState = value;
            }
        }

        public System.Windows.Forms.UserControl GetConfigControl()
        {
            throw new NotImplementedException();
        }

        public System.Windows.Forms.UserControl GetStatusControl()
        {
            throw new NotImplementedException();
        }

        public void Check()
        {

        }

        public ToolStripMenuItem[] GetConfigMenuItem()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Ignores configFile, including the empty default, so none of the stored fields change.
        /// </summary>
        public void LoadConfiguration(string configFile = "")
        {
        }

        public void SaveConfiguration()
        {
        }

        public void ShowConfigView()
        {
            throw new NotImplementedException("ShowConfigView()");
        }

        public void ShowStatusView()
        {
            throw new NotImplementedException("ShowStatusView()");
        }
        [System.Xml.Serialization.XmlIgnore]
        public string ConfigFileName
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public void ReceiveConfiguration()
        {
            throw new NotImplementedException();
        }

        public void SendConfiguration()
        {
            throw new NotImplementedException();
        }

        public void Connect()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Leaves port and conState untouched, so State reports the same value after the call as
        /// before it.
        /// </summary>
        public void Disconnect()
        {
        }

        public IEnumerable<ConfigReportItem> GetConfigReportData()
        {
            // A new empty list on each call, never null, so callers can enumerate it without a
            // null check and add no rows for this module.
            return new List<ConfigReportItem>();
        }
    }
}
