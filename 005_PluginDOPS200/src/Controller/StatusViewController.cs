/*
 * Connects a status view to a Module. The constructor registers the controller as the view's
 * listener and subscribes to data changes in the module's realData and configData pools, to the
 * module's property changes and to language switches. Each data change is sorted by its runtime
 * type into the matching view property, and ShowServiceReportText tells the view whether the
 * status came from the device or from the config pool. FormLoads replays the values both pools
 * already hold, so a newly opened form starts filled. ShowDifferences recomputes the header
 * whenever the configuration, online state, visibility or language changes.
 */
using System;
using JalsaLia;
using System.Windows.Forms;
using Plugin_DOPS_200.Core;
using Plugin_DOPS_200.DataTypes;
using Plugin_DOPS_200.Forms.Components;
using System.Drawing;
using MultiLang;
using MLRuntime;



namespace Plugin_DOPS_200.Controller
{
    public class StatusViewController : IStatusController
    {

        /// <summary>
        /// Source of the realData and configData pools shown in the view, and owner of the commands
        /// collection the controller fills.
        /// </summary>
        Module _module;
        IStatusView _view;

        public StatusViewController(Module model, IStatusView view)
        {

            this._module = model;
            this._view = view;
            // The view is given this controller before any event is subscribed, so the view
            // already knows its controller when the first data callback reaches it.
            this._view.AddListener(this);
            model.realData.DataChangedEvent += new DataChangedDelegate(realDataChangedEvent);
            model.configData.DataChangedEvent += new DataChangedDelegate(configData_DataChangedEvent);
            model.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(model_PropertyChanged);

           // Commands are added here and again in FormLoads and VisibilityChanged, so they are
           // present however the view is first shown.
           _module.commands.AddStatusCommands();
           _module.commands.AddConfigCommands(false);
           MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(MLRuntime_LanguageChanged);
        }

        /// <summary>
        /// The header text comes from ml.ml_string, so a language switch rebuilds the header to
        /// show it in the new language.
        /// </summary>
        void MLRuntime_LanguageChanged()
        {
            ShowDifferences();
        
        }

        /// <summary>
        /// Only the Online property leads to a refresh, because ShowDifferences passes OnlineForGui
        /// to the view; events with a null sender are ignored.
        /// </summary>
        void model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case "Online":
                    {
                        ShowDifferences();
                    };
                    break;

            }
        }
        /// <summary>
        /// Runs when the garbage collector finalizes the controller, so the timing of this
        /// RemoveCommand call is not tied to the form closing.
        /// </summary>
        ~StatusViewController()
        {
            _module.commands.RemoveCommand(default(M6Comands));
        }



        #region IDataViewController Members


        /// <summary>
        /// Feeds every value already present in both pools through the normal change handlers with
        /// null EventArgs, skipping null entries, so the view does not wait for the next change
        /// event.
        /// </summary>
        public void FormLoads()
        {
                    _module.commands.AddStatusCommands();
                    _module.commands.AddConfigCommands(false);

                    if (_module.realData.Status != null)
                    {
                        realDataChangedEvent(this, null, _module.realData.Status);
                    }
                    if (_module.realData.ExtVersion != null)
                    {
                        realDataChangedEvent(this, null, _module.realData.ExtVersion);
                    }
                    if (_module.realData.ConfigGen != null)
                    {
                        realDataChangedEvent(this, null, _module.realData.ConfigGen);
                    }
                    if (_module.realData.DeviceId != null)
                    {
                        realDataChangedEvent(this, null, _module.realData.DeviceId);
                    }
                    if (_module.realData.Info != null)
                    {
                        realDataChangedEvent(this, null, _module.realData.Info);
                    }


                    // Config values are replayed after the real ones, so when both pools hold
                    // Status the view ends on the config status, with ShowServiceReportText set to
                    // true.
                    if (_module.configData.Status != null)
                    {
                        configData_DataChangedEvent(this, null, _module.configData.Status);
                    }
                    if (_module.configData.ExtVersion != null)
                    {
                        configData_DataChangedEvent(this, null, _module.configData.ExtVersion);
                    }
                    if (_module.configData.ConfigGen != null)
                    {
                        configData_DataChangedEvent(this, null, _module.configData.ConfigGen);
                    }
                    if (_module.configData.DeviceId != null)
                    {
                        configData_DataChangedEvent(this, null, _module.configData.DeviceId);
                    }
                    if (_module.configData.Info != null)
                    {
                        configData_DataChangedEvent(this, null, _module.configData.Info);
                    }

                    // Runs even when nothing was replayed; with no ConfigGen in either pool,
                    // isConfigDiffenent reports a difference and the header turns yellow.
                    ShowDifferences();         
        }




        /// <summary>
        /// Handles changes in the edited configuration pool. A status from this pool switches the
        /// view to service-report text. A configuration change only refreshes the header, because
        /// view.ConfigData is assigned only from realDataChangedEvent.
        /// </summary>
        void configData_DataChangedEvent(object sender, EventArgs e, Data_3_0 data)
        {
            if (data is MMS6370StatusData)
            {
                if (_view != null)
                {
                    _view.ShowServiceReportText = true;
                    ShowDifferences();
                }
                MMS6370StatusData requestResponse = (MMS6370StatusData)data;
                if (_view != null)
                {
                    _view.StatusData = requestResponse;
                }
            }
            else if (data is MMS6370ConfigData)
            {
                if (_view != null)
                {
                    ShowDifferences();
                }
            }
            else if (data is DeviceIdData)
            {
                DeviceIdData requestResponse = (DeviceIdData)data;
                if (_view != null)
                {
                    _view.DeviceIdData = requestResponse;
                }
            }
            else if (data is ExtVersionData)
            {
                ExtVersionData requestResponse = (ExtVersionData)data;
                if (_view != null)
                {
                    _view.ExtVersionData = requestResponse;
                }
            }
            else if (data is MMS6370InfoData)
            {
                MMS6370InfoData requestResponse = (MMS6370InfoData)data;

                 if (_view != null)
                {
                    _view.InfoData = requestResponse;
                }
            }
        }

        /// <summary>
        /// Handles values read from the device: a status clears the service-report flag, and a new
        /// device configuration is shown and then compared with the edited copy.
        /// </summary>
        void realDataChangedEvent(object sender, EventArgs e, Data_3_0 data) 
        {
            if (data is MMS6370StatusData)
            {
                if (_view != null)
                {
                    _view.ShowServiceReportText = false;
                }
                MMS6370StatusData requestResponse = (MMS6370StatusData)data;
                if (_view != null)
                {
                    _view.StatusData = requestResponse;
                }
            }
            else if (data is MMS6370ConfigData)
            {
                MMS6370ConfigData requestResponse = (MMS6370ConfigData)data;
                if (_view != null)
                {
                    _view.ConfigData = requestResponse;
                    ShowDifferences();
                }
            }
            else if (data is DeviceIdData)
            {
                DeviceIdData requestResponse = (DeviceIdData)data;
                if (_view != null)
                {
                    _view.DeviceIdData = requestResponse;
                }
            }
            else if (data is ExtVersionData)
            {
                ExtVersionData requestResponse = (ExtVersionData)data;
                if (_view != null)
                {
                    _view.ExtVersionData = requestResponse;
                }
            }
            else if (data is MMS6370InfoData)
            {
                MMS6370InfoData requestResponse = (MMS6370InfoData)data;
                if (_view != null)
                {
                    _view.InfoData = requestResponse;
                }
            }


        }

        /// <summary>
        /// Only becoming visible re-adds the status commands and refreshes the header; hiding the
        /// view changes nothing.
        /// </summary>
        public void VisibilityChanged(bool bVisible)
        {
            if (bVisible)
            {
                _module.commands.AddStatusCommands();
                ShowDifferences();
            }
        }

        /// <summary>
        /// For example, if the real and edited ConfigGen differ, the header shows the string with
        /// id 334 in yellow text with a yellow LED; otherwise it shows id 335 in black with a green
        /// LED. OnlineForGui is passed through in both cases.
        /// </summary>
        public void ShowDifferences()
        {
            bool diff = false;
            // Besides returning the result, isConfigDiffenent sets Key.Changed when the data
            // differ, so each refresh can mark the module key as changed.
            diff = _module.isConfigDiffenent();
            if (diff)
            {
                _view.setHeaderInfo(ml.ml_string(334,"Unterschiede"), Color.Yellow, Led.YELLOW, this._module.OnlineForGui);
            }
            else
            {
                _view.setHeaderInfo(ml.ml_string(335,"Identisch"), Color.Black, Led.GREEN, this._module.OnlineForGui);
            }
        }

        #endregion

        #region IStatusController Members

        public Plugin_DOPS_200.Core.Module Module
        {
            get { return this._module; }
        }

        #endregion


    }
}
