/*
 * Connects the status view to a module: it pushes the module's real and configured data blocks
 * into the view and keeps the view header showing whether the two differ. The constructor
 * registers with the view, subscribes to the data-changed events of realData and configData, to
 * the module's PropertyChanged and to language changes, and asks the module to add its status and
 * config commands. FormLoads replays data already held, and ShowDifferences is the shared step run
 * after online, language, config and visibility changes.
 */
using System;
using JalsaLia;
using Plugin_DOPS_300.DataTypes;
using System.ComponentModel;
using Plugin_DOPS_300.Commands;
using Plugin_DOPS_300.Core;
using System.Xml.Serialization;
using JalsaLia.Com;
using Plugin_DOPS_300.Forms.Components;
using System.Timers;
using MLRuntime;
using MultiLang;

namespace Plugin_DOPS_300.Controller
{
    public class StatusViewController : IStatusController
    {
        private Module _module;
        private IStatusView _view;

        // Constructor
        public StatusViewController(Plugin_DOPS_300.Core.Module model, IStatusView view)
        {
            _module = model;
            _view = view;
            _view.AddListener(this);
            // Each handler is attached as a new delegate instance; view_Disposed can still remove
            // it because delegates to the same method on the same target compare equal.
            model.realData.DataChangedEvent += new DataChangedDelegate(realDataChangedEvent);
            model.configData.DataChangedEvent += new DataChangedDelegate(configData_DataChangedEvent);
            model.PropertyChanged += new PropertyChangedEventHandler(model_PropertyChanged);

            //Command anlegen
            _module.Commands.AddStatusCommands();
            _module.Commands.AddConfigCommands(false);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(MLRuntime_LanguageChanged);
            // The handlers go with the view, so the module and the language runtime no longer
            // hold this controller once the view is disposed.
            ((IComponent)view).Disposed += new EventHandler(view_Disposed);
        }

        /// <summary>
        /// Undoes the four subscriptions made in the constructor; the listener registration on the
        /// view and the commands added to the module are left as they are.
        /// </summary>
        private void view_Disposed(object sender, EventArgs e)
        {
            _module.realData.DataChangedEvent -= new DataChangedDelegate(realDataChangedEvent);
            _module.configData.DataChangedEvent -= new DataChangedDelegate(configData_DataChangedEvent);
            _module.PropertyChanged -= new PropertyChangedEventHandler(model_PropertyChanged);
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(MLRuntime_LanguageChanged);
        }

        /// <summary>
        /// A language switch only redraws the header, whose text is fetched through ml.ml_string
        /// each time ShowDifferences runs.
        /// </summary>
        private void MLRuntime_LanguageChanged()
        {
            ShowDifferences();
        }

        /// <summary>
        /// Modelvariable hienrlegt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events without a sender are ignored, and any property name other than Online falls
            // through the switch with no effect.
            if (sender == null)
                return;
            switch (e.PropertyName)
            {
                case "Online":
                    //Gemeinsamer Start für realData und configData direkt im MainView
                    ShowDifferences();//Infofenster
                    break;
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~StatusViewController()
        {
            // Runs only when the garbage collector finalizes this object, at no fixed time, and
            // asks the module to remove the command given by the default value of M6Comands.
            _module.Commands.RemoveCommand(default(M6Comands));
        }

        /// <summary>
        /// Re-adds the status and config commands, then feeds every data block the module already
        /// holds through the same handlers that events use, so the view is filled without waiting
        /// for the next change.
        /// </summary>
        public void FormLoads()
        {
            //Command anlegen
            _module.Commands.AddStatusCommands();
            _module.Commands.AddConfigCommands(false);

            //Daten Anzeigen
            if (_module.realData.Status != null)
                realDataChangedEvent(this, null, _module.realData.Status);
            if (_module.realData.ExtVersion != null)
                realDataChangedEvent(this, null, _module.realData.ExtVersion);
            if (_module.realData.ConfigGen != null)
                realDataChangedEvent(this, null, _module.realData.ConfigGen);
            if (_module.realData.DeviceId != null)
                realDataChangedEvent(this, null, _module.realData.DeviceId);
            if (_module.realData.Info != null)
                realDataChangedEvent(this, null, _module.realData.Info);
            if (_module.realData.EventData != null)
                realDataChangedEvent(this, null, _module.realData.EventData);

            // Config blocks follow the real ones, so when both hold a status, the config status
            // runs last and sets ShowServiceReportText back to true after the real status set it
            // to false.
            if (_module.configData.Status != null)
                configData_DataChangedEvent(this, null, _module.configData.Status);
            if (_module.configData.ExtVersion != null)
                configData_DataChangedEvent(this, null, _module.configData.ExtVersion);
            if (_module.configData.ConfigGen != null)
                configData_DataChangedEvent(this, null, _module.configData.ConfigGen);
            if (_module.configData.DeviceId != null)
                configData_DataChangedEvent(this, null, _module.configData.DeviceId);
            if (_module.configData.Info != null)
                configData_DataChangedEvent(this, null, _module.configData.Info);
            // configData_DataChangedEvent has no branch for MMS6370EventLog, so an event log
            // passed here changes nothing.
            if (_module.configData.EventData != null)
                configData_DataChangedEvent(this, null, _module.configData.EventData);

            ShowDifferences();
        }

        /// <summary>
        /// Gets the configData and show in view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="data"></param>
        private void configData_DataChangedEvent(object sender, EventArgs e, Data_3_0 data)
        {
            // A configured status turns on the service report text and refreshes the header, then
            // goes into the same StatusData slot as the real status, so whichever handler ran last
            // decides what the view shows.
            if (data is MMS6370StatusData)
            {
                if (_view != null)
                {
                    _view.ShowServiceReportText = true;
                    ShowDifferences();
                }

                MMS6370StatusData o = (MMS6370StatusData)data;
                if (_view != null)
                {
                    _view.StatusData = o; //config
                }
            }
            else if (data is MMS6370ConfigData)
            {
                if (_view != null)
                    ShowDifferences();
            }
            else if (data is DeviceIdData)
            {
                DeviceIdData o = (DeviceIdData)data;
                if (_view != null)
                {
                    _view.DeviceIdData = o;
                }
            }
            else if (data is ExtVersionData)
            {
                ExtVersionData o = (ExtVersionData)data;
                if (_view != null)
                {
                    _view.ExtVersionData = o;
                }
            }
            else if (data is MMS6370InfoData)
            {
                MMS6370InfoData o = (MMS6370InfoData)data;
                if (_view != null)
                {
                    _view.InfoData = o;
                }
            }
        }

        /// <summary>
        /// Gets the realData and show in view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="data"></param>
        private void realDataChangedEvent(object sender, EventArgs e, Data_3_0 data)
        {
            // The real handler hides the service report text for status, and it is the only one of
            // the two handlers that passes event logs on.
            if (data is MMS6370StatusData)
            {
                if (_view != null)
                {
                    _view.ShowServiceReportText = false;
                }

                MMS6370StatusData o = (MMS6370StatusData)data;
                if (_view != null)
                {
                    _view.StatusData = o; //real
                }
            }
            else if (data is MMS6370ConfigData)
            {
                // The header is recomputed each time a real config block arrives, right after it
                // is stored in the view.
                MMS6370ConfigData o = (MMS6370ConfigData)data;
                if (_view != null)
                {
                    _view.ConfigData = o;
                    ShowDifferences();
                }
            }

            else if (data is DeviceIdData)
            {
                DeviceIdData o = (DeviceIdData)data;
                if (_view != null)
                {
                    _view.DeviceIdData = o;
                }
            }
            else if (data is ExtVersionData)
            {
                ExtVersionData o = (ExtVersionData)data;
                if (_view != null)
                {
                    _view.ExtVersionData = o;
                }
            }
            else if (data is MMS6370InfoData)
            {
                MMS6370InfoData o = (MMS6370InfoData)data;
                if (_view != null)
                {
                    _view.InfoData = o;
                }
            }
            else if (data is MMS6370EventLog)
            {
                MMS6370EventLog o = (MMS6370EventLog)data;
                if (_view != null)
                {
                    _view.EventData = o;
                }
            }
        }

        /// <summary>
        /// When shown, only the status commands are re-added, not the config commands, and the
        /// header is refreshed; hiding does nothing.
        /// </summary>
        public void VisibilityChanged(bool bVisible)
        {
            if (bVisible)
            {
                _module.Commands.AddStatusCommands();
                ShowDifferences();
            }
        }

        /// <summary>
        /// shows the infos and optisch effects if there is a difference of realData <-> configData
        /// </summary>
        public void ShowDifferences()
        {
            bool bDiffenent = false;
                // The module is asked on every call and nothing is cached, so the initial false is
                // always replaced.
                bDiffenent = _module.isConfigDiffenent();

            //Change in View is executed
            if (bDiffenent)
            {
                // A difference gives yellow text with a yellow LED and identity gives black text
                // with a green LED; both pass OnlineForGui as the last argument.
                _view.setHeaderInfo(ml.ml_string(334, "Unterschiede"), System.Drawing.Color.Yellow, Led.YELLOW, _module.OnlineForGui);
            }
            else
            {
                _view.setHeaderInfo(ml.ml_string(335, "Identisch"), System.Drawing.Color.Black, Led.GREEN, _module.OnlineForGui);
            };
        }
        /// <summary>
        /// Returns the module given to the constructor; there is no setter.
        /// </summary>
        public Module Module
        {
            get { return _module; }
        }
    }

 

  

}
