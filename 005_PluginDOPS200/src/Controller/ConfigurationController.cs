/*
 * Connects the configuration view to the module's two data sets: configData holds the locally
 * edited configuration, and realData holds what arrives from the instrument. The constructor
 * subscribes to their change events and to language and "Online" changes. Each received object is
 * pushed into the matching view property, then the header LED shows whether the two configurations
 * differ and the error line shows whether the local one passes CheckValidity. User actions from
 * the view become commands queued on _module.commands, most of them gated by user rights. The
 * handlers are unregistered when the view is disposed.
 */
namespace Plugin_DOPS_300.Controller
{
	using System;
	using System.Windows.Forms;

	using Plugin_DOPS_300.Core;
	using Plugin_DOPS_300.DataTypes;

	using log4net;

	using JalsaLia;
	using System.ComponentModel;
	using MLRuntime;
	using MultiLang;
	using JalsaLia.UserAdmin;
	using Plugin_DOPS_300.Forms;
    using System.Drawing;
	
	/// <summary>
	/// Controller für die Einstellungsansicht
	/// </summary>
	public class ConfigurationController : IConfigController
	{
		private static readonly ILog Log = LogManager
		.GetLogger(typeof(ConfigurationController));

		/// <summary>
		/// Shared module that holds both data sets, the command queue, the password prompt and the
		/// user rights used below.
		/// </summary>
		private Module _module;

		/// <summary>
		/// View updated by the handlers and read back in ConfigurationChanged.
		/// </summary>
		private IConfigView _view;

		/// <summary>
		/// Gibt die komplette Konfiguration zurück
		/// </summary>
		public Module module
		{
			get
			{
				return _module;
			}
		}

		
		/// <summary>
		/// Konfigurationskontroller
		/// </summary>
		/// <param name="module">Modul</param>
		/// <param name="view">UI</param>
		public ConfigurationController(Module module, IConfigView view)
		{
			this._module = module;
			this._view = view;

			// The view reports user actions, such as edits, send, load and save, back to this
			// controller.
			_view.AddListener(this);

			// The handlers stay registered until the view is disposed.
			_module.realData.DataChangedEvent += new DataChangedDelegate(Real_DataChangedEvent);
			_module.configData.DataChangedEvent += new DataChangedDelegate(Config_DataChangedEvent);
			_module.PropertyChanged += new PropertyChangedEventHandler(_module_PropertyChanged);
			// LanguageChanged is static, so this subscription keeps the controller and view
			// reachable until view_Disposed removes it.
			global::MLRuntime.MLRuntime.LanguageChanged += new global::MLRuntime.MLRuntime.LanguageChangedDelegate(MLRuntime_LanguageChanged);
			((IComponent)view).Disposed += new EventHandler(view_Disposed);
		}

		/// <summary>
		/// Delegates compare equal by target and method, so these new delegate instances remove the
		/// ones added in the constructor.
		/// </summary>
		private void view_Disposed(object sender, EventArgs e)
		{
			_module.realData.DataChangedEvent -= new DataChangedDelegate(Real_DataChangedEvent);
			_module.configData.DataChangedEvent -= new DataChangedDelegate(Config_DataChangedEvent);
			_module.PropertyChanged -= new PropertyChangedEventHandler(_module_PropertyChanged);
			global::MLRuntime.MLRuntime.LanguageChanged -= new global::MLRuntime.MLRuntime.LanguageChangedDelegate(MLRuntime_LanguageChanged);
		}

		/// <summary>
		/// Aktualisiert die Ansicht, wenn Sprache gewechselt wird
		/// </summary>
		private void MLRuntime_LanguageChanged()
		{
			ShowDifferences();
		}

		/// <summary>
		/// Aktualisiert die Ansicht, wenn Onlineparameter geändert werden
		/// </summary>
		private void _module_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only the "Online" property triggers a refresh; other property names are ignored.
			if (e.PropertyName == "Online") 
			{
				ShowDifferences();
			}
		}

		/// <summary>
		/// Ansicht aktualisieren
		/// </summary>
		public void FormLoads()
		{
			// Replays data that already exists through the normal handlers, so a newly opened view
			// shows the current state; null members are skipped. Local data goes in before
			// instrument data.
			if (_module.configData.ConfigGen != null)
			{
				Config_DataChangedEvent(this, new EventArgs(), _module.configData.ConfigGen);
			}

			if (_module.realData.ConfigGen != null)
			{
				Real_DataChangedEvent(this, new EventArgs(), _module.realData.ConfigGen);
			}

			if(_module.configData.Info != null)
			{
				Config_DataChangedEvent(this, new EventArgs(), _module.configData.Info);
			}
			if(_module.realData.Info != null)
			{
				Real_DataChangedEvent(this, new EventArgs(), _module.realData.Info);
			}
		}

		private void Config_DataChangedEvent(object sender, EventArgs e, Plugin_DOPS_300.DataTypes.Data_3_0 data)
		{
			// The type checks are separate ifs, not else-if, so an object matching several types
			// would be handled by each branch; unmatched types are ignored.
			if (data is MMS6370ConfigData)
			{
				MMS6370ConfigData mms6370ConfigData = (MMS6370ConfigData)data;
				if (_view != null)
				{
					_view.ConfigData = mms6370ConfigData;
					ShowDifferences();
					ShowValidity();
				}
			}
			if (data is MMS6370InfoData)
			{
				MMS6370InfoData mms6370InfoData = (MMS6370InfoData)data;
				if (_view != null)
				{
					_view.InfoData = mms6370InfoData;
					ShowDifferences();
					ShowValidity();
				}
			}
		}

		/// <summary>
		/// Neue Konfiguration vom MV erhalten
		/// </summary>
		void Real_DataChangedEvent(object sender, EventArgs e, Data_3_0 data)
		{
			if (data is MMS6370ConfigData)
			{
				MMS6370ConfigData mms6370MonitorData = (MMS6370ConfigData)data;
				if (_view != null)
				{
					// The instrument's configuration goes into MonitorData, while the local one
					// goes into ConfigData, and ShowDifferences compares the two.
					_view.MonitorData = mms6370MonitorData;
					ShowDifferences();
					ShowValidity();
				}
			}

			if (data is MMS6370StatusData)
			{
				MMS6370StatusData mms6370StatusData = (MMS6370StatusData)data;
				if (_view != null)
				{
					// Status only updates the view; differences and validity are not recomputed.
					_view.StatusData = mms6370StatusData;
				}
			}
			
			if (data is ConfigSaveData)
			{
				// Opens a modal dialog, so the event handler blocks until the user closes it.
				ShowConfigConfirmDialog();
			}

			if (data is MMS6370TriggerlevelData)
			{
				MMS6370TriggerlevelData mms6370TriggerlevelData = (MMS6370TriggerlevelData)data;
				if (_view != null)
				{
					// Trigger-level data is not given to the view; the module handles it through
					// guiSetTriggerLevel.
					_module.guiSetTriggerLevel();
				}
			}
			if (data is MMS6370InfoData)
			{
				MMS6370InfoData mms6370InfoData = (MMS6370InfoData)data;
				if (_view != null)
				{
					_view.InfoData = mms6370InfoData;
					// Info data from the instrument refreshes differences but not validity.
					ShowDifferences();
				}
			}

		}

		/// <summary>
		/// Zeigt Dialog für die Abfrage nach dem Konfigurationsstatus
		/// </summary>
		private void ShowConfigConfirmDialog()
		{
			if (_view != null)
			{
				ConfigConfirmForm configConfirm = new ConfigConfirmForm();
				configConfirm.StartPosition = FormStartPosition.CenterParent;
				// The dialog reports back to this controller and reads the module directly.
				configConfirm.AddListener(this);
				configConfirm.Model = this._module;
				configConfirm.ShowDialog();
			}
		}

		public void OnNewConfigurationData(MMS6370ConfigData confData)
		{
		}

		/// <summary>
		/// Änderung in der View erkannt
		/// </summary>
		public void ConfigurationChanged()
		{
			// Copies the view's edits back into the local data set before both indicators are
			// recomputed.
			_module.configData.ConfigGen = _view.ConfigData;
			_module.configData.Info = _view.InfoData;
			ShowDifferences();
			ShowValidity();
		}

		public void ShowValidity()
		{
			string errOut = "";

			if (_module.configData.ConfigGen != null)
			{
				try
				{
					// Invalid data is signalled by an exception; its message becomes the red error
					// text. If ConfigGen is null, the error display is left unchanged.
					_module.configData.ConfigGen.CheckValidity();
				}
				catch (Exception e)
				{
					errOut = e.Message;
					_view.setErrorInfo(errOut, System.Drawing.Color.Red, Forms.Components.Led.ERROR);
					return;
				}
				// Valid data clears the text and shows a green LED.
				_view.setErrorInfo(errOut, System.Drawing.Color.LightGray, Forms.Components.Led.GREEN);
			}
		}

		/// <summary>
		/// UI mit Informationen über Unterschiede der Konfigurationen aktualisieren
		/// </summary>
		public void ShowDifferences()
		{
			bool configDifferences = false;

			// Yellow header and LED when the configurations differ; otherwise black text and a
			// green LED.
			configDifferences = _module.isConfigDiffenent();

			if (configDifferences)
			{
				_view.setHeaderInfo(ml.ml_string(334, "Unterschiede"), Color.Yellow, Plugin_DOPS_300.Forms.Components.Led.YELLOW);
			}
			else
			{
				_view.setHeaderInfo(ml.ml_string(335, "Identisch"), Color.Black, Plugin_DOPS_300.Forms.Components.Led.GREEN);
			}
		}

		/// <summary>
		/// Konfiguration lokal speichern
		/// </summary>
		public void SaveConfiguration()
		{
			_module.SaveConfiguration();
		}

		/// <summary>
		/// Konfiguration lokal laden
		/// </summary>
		public void LoadConfiguration()
		{
			_module.LoadConfiguration("");
		}

		/// <summary>
		/// Konfiguration übertragen (Schritt 1 des Konfigstatus ändern)
		/// </summary>
		public void SendConfiguration1()
		{

			// Without the right, the method returns silently with no message.
			if (!_module.UserAuthend.UI_HasUserTheRightTo(USER_RIGHTS.parameterize_metrolog_instrument))
			{
				return;
			}

			if (_module.password.askForPasswordIfNecessary())
			{
				// A pending RealConfig command is dropped before ConfigStartFast is queued, and
				// only after the password check succeeds.
				_module.commands.RemoveCommand(M6Comands.RealConfig);
				_module.commands.AddCommand(M6Comands.ConfigStartFast);
			}
			
		}
		/// <summary>
		/// Konfiguration übertragen (Schritt 2 des Konfigstatus ändern)
		/// </summary>
		public void SendConfiguration2()
		{

			// Step 2 checks the same right but asks for no password; ConfigStop is queued before
			// ConfigVerifyFast.
			if (!_module.UserAuthend.UI_HasUserTheRightTo(USER_RIGHTS.parameterize_metrolog_instrument))
			{
				return;
			}

			_module.commands.RemoveCommand(M6Comands.RealConfig);
			_module.commands.AddCommand(M6Comands.ConfigStop);
			_module.commands.AddCommand(M6Comands.ConfigVerifyFast);

		}

		/// <summary>
		/// Konfiguration vom MV laden
		/// </summary>
		public void ReceiveConfiguration()
		{
			_module.commands.AddConfigCommands(false);
		}

		public void GetTriggerLevel()
		{
			_module.commands.AddCommand(M6Comands.TriggerLevel);
		}

		public void SetTestParameter(int index, bool bActive)
		{
			if (!_module.UserAuthend.UI_HasUserTheRightTo(USER_RIGHTS.parameterize_basic))
			{
				return;
			}
			int index1 = 0;
			// Converts index to a parameter value: index 1 gives 0 when inactive and 2 when
			// active, and index 2 active gives 3. With bActive false, index 0 gives -1, which the
			// ushort cast turns into 65535 in the default unchecked context.
			index1 = index - 1;
			if(bActive)
			{
				index1 = 2 + index1;
			}
			_module.commands.AddCommand(M6Comands.param3, 1, 105, (ushort)index1);
			// After the parameter command, RealConfig is queued through the delayed path with 500
			// as its delay argument.
			_module.commands.AddCommandDelayed(M6Comands.RealConfig, 1, 500);
		}
	}
}
