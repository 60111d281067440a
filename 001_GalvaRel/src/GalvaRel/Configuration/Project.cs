using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;
using JalsaLia;
using JalsaLia.Modules;
using RemotingSingletons;
using JalsaLia.Inventory;
using System.ComponentModel;

namespace GalvaRel.Configuration
{
    /// <summary>
    /// Klasse mit Informationen über die Projektdatei und zugehörige Funktionen.
    /// </summary>
    [XmlRoot("Project")]
    public class Project : INotifyPropertyChanged
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static int MAX_FITTING = 6;
        public static int MIN_FITTING = 1;
        public static int RES_FITTING = 0;
        
        /// <summary>
        /// Default-Konstruktor
        /// ACHTUNG: Wird vom XML-Serializer noetig gehabt!
        /// </summary>
        public Project()
        {
            ProjectName = "Default";
            _projectPath = "";

            moduleDictonary.Clear();  //Dictionary initialisieren

            for (int i = 0; i < 6; i++)
            {
                if (checkForDummyRackFitting() > 0)
                    addModuleToProject(ModuleManager.CreateProjectModule(JalsaLia.M6Modules.Dummy_Modul, 0, 0));
            }

        }

        /// <summary>
        /// Konstruktor fuer Oeffnen des Projektes.
        /// </summary>
        /// <param name="projectPath"></param>
        public Project(string projectPath)
        {

            ProjectName = Path.GetFileNameWithoutExtension(projectPath);
            ProjectPath = Path.GetDirectoryName(projectPath);

            moduleDictonary.Clear();  //Dictionary initialisieren

            ProjectFile projFile = new ProjectFile();
            string content = projFile.GetProjectFile(projectPath);

            
            DeserializeProject(content);

            for (int i = 0; i < 6; i++)
            {
                if (checkForDummyRackFitting() > 0)
                    addModuleToProject(ModuleManager.CreateProjectModule(JalsaLia.M6Modules.Dummy_Modul, 0, 0));
            }

            loadConfiguration(projFile);

        }

        /// <summary>
        /// Konfiguration in den Key lesen, wichtig fuer das Laden von CAT-Files.
        /// </summary>
        /// <param name="pf">Info's</param>
        void loadConfiguration(ProjectFile pf)
        {
            string file;
            //Ini nur laden wenn Datei vorhanden ist
            foreach (ModuleKey key in moduleDictonary)
            {

                if (key.ModuleType != JalsaLia.M6Modules.Dummy_Modul)
                {
                    file = Path.Combine(pf.TempProjectDirectory, key.SerializeFileName);
                    if (File.Exists(file) && key.Module != null)
                    {
                        key.Module.LoadConfiguration(file);
                    }

                }
            }
        }

        /// <summary>
        /// Projekt ist geladen, also auch Module vorhanden. Module im Tree darstellen.
        /// </summary>
        public void LoadProject()
        {
            foreach (ModuleKey key in moduleDictonary)
            {
                if (key.ModuleType != JalsaLia.M6Modules.Dummy_Modul && key.Module is DummyModule)
                {
                    ModuleManager.CreateNewModule(key);
                }
            }

            CanAddAnotherMonitor = (checkForFreeRackFitting() > 0);
        }


        /// <summary>
        /// Projekt geschlossen, also Verbindung
        /// </summary>
        public void UnLoadProject()
        {
            foreach (ModuleKey key in moduleDictonary)
            {
                if (key.ModuleType != JalsaLia.M6Modules.Dummy_Modul)
                {
                    ModuleManager.DeleteModule(key);
                }
            }
        }

        /// <summary>
        /// Modul zum Projekt hinzufuegen.
        /// </summary>
        /// <param name="key">der Modul-Schlüssel</param>
        public void addModuleToProject(ModuleKey key)
        {
            //Modul noch nicht vorhanden
            if (!moduleDictonary.Contains(key))
            {
                //Einschub freigeben, freies Fitting suchen
                findFreeRackFitting(key);

                //Modul zum Projekt hinzufuegen
                moduleDictonary.Add(key);

                //duerfen noch weitere Monitore angelegt werden?
                CanAddAnotherMonitor = (checkForFreeRackFitting() > 0);

                key.PropertyChanged += Key_PropertyChanged;
            }
            else
            {
                // der Key ist bereits vorhanden im Project!
                // Den Key im Project durch den neuen (online Key) an der Postion ersetzen ...
                int index = moduleDictonary.IndexOf(key);
                ModuleKey key2 = moduleDictonary[index];
                key.PropertyChanged -= Key_PropertyChanged;
                refreshProjectKeyWithOnlineKey(key);
                key.PropertyChanged += Key_PropertyChanged;
            }
        }

        /// <summary>
        /// Entfernt Modul aus dem Projekt. Macht Platz im Rack, UI wird wieder angepasst.
        /// </summary>
        /// <param name="key">der Modul-Key</param>
        public void removeModuleFromProject(ModuleKey key)
        {
            if (!moduleDictonary.Contains(key)) return;

            ModuleManager.DeleteModule(key);
            moduleDictonary.Remove(key);
            rackFittingArray[key.RackFitting] = null;

            //duerfen noch weitere Monitore angelegt werden?
            CanAddAnotherMonitor = (checkForFreeRackFitting() > 0);

            key.PropertyChanged -= Key_PropertyChanged;

            if (checkForDummyRackFitting() > 0)
                addModuleToProject(ModuleManager.CreateProjectModule(JalsaLia.M6Modules.Dummy_Modul, 0, 0));

            NotifyPropertyChanged("MonitorRemoved");
        }


        void Key_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == null) return;

            string propertyName = e.PropertyName;
            switch (propertyName)
            {
                case "Selected": //notification comming from RackControler and not from module key
                    if (sender is ModuleKey) RackControler.Instance.HandleSelection(this, (ModuleKey)sender);
                    break;
                case "ChangeKey":
                    if (sender is ModuleKey) changeModuleKey((ModuleKey)sender);
                    break;
                case "Product":
                    if (sender is ModuleKey) NotifyPropertyChanged("Product");
                    break;
                case "Name":
                    if (sender is ModuleKey) NotifyPropertyChanged("Name");
                    break;
                case "KKS_RDS_Name":
                    if (sender is ModuleKey) NotifyPropertyChanged("KKS_RDS_Name");
                    break;
                case "Changed":
                    if ((sender is ModuleKey) && ProjectName!="Default") _projectChanged = true;
                    break;
            }
        }

        /// <summary>
        /// Modul in einem Projekt auswaehlen, gewaehltes wird im Rack auch angezeigt.
        /// </summary>
        /// <param name="selectedKey"></param>
        public void selectOneModule(ModuleKey selectedKey)
        {
            if (!selectedKey.Selected) return;
            foreach (ModuleKey tmpKey in moduleDictonary)
            {
                if (tmpKey != selectedKey) tmpKey.Selected = false;
            }
        }

        

        public void changeSubTypeOfDummyModules(byte subType)
        {
            foreach (ModuleKey tmpKey in moduleDictonary)
            {
                if (tmpKey.ModuleType == JalsaLia.M6Modules.Dummy_Modul)
                {
                    tmpKey.Product.SubType = subType;
                }
            }
        }

		private void findFreeRackFitting(ModuleKey mod)
        {
            //Wenn Rackfitting bereits vergeben ist checken ob noch frei
            if(mod.RackFitting != ModuleKey.UNASIGNED)
            {
                if (rackFittingArray[mod.RackFitting] != null && rackFittingArray[mod.RackFitting].ModuleType != JalsaLia.M6Modules.Dummy_Modul)
                    mod.RackFitting = ModuleKey.UNASIGNED;
                else
                {
                    //eintragen Fitting ist frei
                    ModuleKey dummy = rackFittingArray[mod.RackFitting];
                    rackFittingArray[mod.RackFitting] = mod;
                    
                    if (dummy != null)
                        moduleDictonary.Remove(dummy);
                    

                    return;
                }

            }

            //unbekannt, erst frei Fitting suchen außer das RES-Fitting
            if(mod.RackFitting <= ModuleKey.UNASIGNED)
            {
                for(int i = MIN_FITTING; i <= MAX_FITTING; i++)
                {
                    if(rackFittingArray[i] == null)
                    {
                        rackFittingArray[i] = mod;
                        mod.RackFitting = i;
                        return;
                    }
                    else
                    {
                        //ermittelter fitting ist ein Dummy-Modul, also ist ein Product-Modul einzufügen

                        ModuleKey dummy = rackFittingArray[i];
                        if (dummy.ModuleType == JalsaLia.M6Modules.Dummy_Modul && mod.ModuleType != JalsaLia.M6Modules.Dummy_Modul)
                        {
                            rackFittingArray[i] = mod;
                            mod.RackFitting = i;
                            moduleDictonary.Remove(dummy);
                            return;

                        }
                    }
                }
            }

            throw (new Exception("Keinen Platz im Rack für dieses Modul: " + mod.ToString()));
        }

        /// <summary>
        /// Prueft, ob noch weitere Monitore angelegt werden duerfen (ob noch Platz im Rack ist).
        /// </summary>
        /// <returns>Rackfitting, 0 wenn nichts mehr frei ist.</returns>
        private int checkForFreeRackFitting()
        {
            for (int i = MIN_FITTING; i <= MAX_FITTING; i++)
            {
                if (rackFittingArray[i] == null)
                    return i;

                //Dummy-Modul ist auch frei!
                ModuleKey dummy = rackFittingArray[i];
                if (dummy.ModuleType == JalsaLia.M6Modules.Dummy_Modul)
                    return i;
            }

            return 0;
        }

        /// <summary>
        /// Prueft, ob ein Einschub ohne Modul (auch ohne Dummy-Modul) vorhanden ist.
        /// </summary>
        /// <returns>Rackfittung, 0 wenn kein leerer Einschub vorhanden ist.</returns>
        private int checkForDummyRackFitting()
        {
            for (int i = MIN_FITTING; i <= MAX_FITTING; i++)
            {
                if (rackFittingArray[i] == null)
                    return i;
            }

            return 0;
        }

        /// <summary>
        /// Bewegt Module im Rack nach recht.
        /// </summary>
        /// <param name="_selKey">der Modul-Key mit Infos</param>
        public void MoveRight(ModuleKey _selKey)
        {
            int curr = _selKey.RackFitting;
            int next = curr + 1;

            if (next > MAX_FITTING)
                throw(new Exception("Position im Rack nicht gültig: " + next.ToString() + " !"));

            rackFittingArray[curr] = rackFittingArray[next];
            rackFittingArray[next] = _selKey;
            _selKey.RackFitting = next;
            rackFittingArray[curr].RackFitting = curr;
        }

        /// <summary>
        /// Bewegt Module im Rack nach links.
        /// </summary>
        /// <param name="_selKey">der Modul-Key mit Infos</param>
        public void MoveLeft(ModuleKey _selKey)
        {
            int curr = _selKey.RackFitting;
            int next = curr - 1;

            if (next < MIN_FITTING)
                throw (new Exception("Position im Rack nicht gültig: " + next.ToString() + " !"));

            rackFittingArray[curr] = rackFittingArray[next];
            rackFittingArray[next] = _selKey;
            _selKey.RackFitting = next;
            rackFittingArray[curr].RackFitting = curr;
        }


        /// <summary>
        /// Serialize the project-object to xml.
        /// </summary>
        /// <param name="completeFileName">path and filename to store the xml encoded project</param>
        public void SerializeProject(String completeFileName)
        {

            try
            {

                XmlSerializer serializer = new XmlSerializer(typeof(Project));

                TextWriter WriteFileStream = new StreamWriter(completeFileName);

                //Serialize object to a text file.
                serializer.Serialize(WriteFileStream, this);

                WriteFileStream.Close();

            }
            catch (Exception e)
            {
                Log.Error("Projekt konnte nicht gespeichert werden: " + completeFileName, e);
                throw;
            }
        }

        /// <summary>
        /// Deserialize a project from a xml-file.
        /// </summary>
        /// <param name="completeFileName">path with filename</param>
        public void DeserializeProject(String completeFileName)
        {
            try
            {

                XmlSerializer serializer = new XmlSerializer(typeof(Project));

                // Create an Stream to read from the file.                
                TextReader ReadFileStream = new StreamReader(completeFileName);

                // Deserializes the XML-encoded the string and constructs a Project object.
                Project myProject = (Project)serializer.Deserialize(ReadFileStream);

                //Close the Stream.
                ReadFileStream.Close();

                foreach (ModuleKey key in myProject.ModuleDictonary)
                {
                    //Dummy Modul nicht erzeugen, werden im Projekt eingefuegt
                    if (key.ModuleType != JalsaLia.M6Modules.Dummy_Modul)
                    {
                        createProjectModule(key.SerialNo, key.FwVersion, key.ModuleType, key.RackFitting, key.Address, key.SerializeFileName);
                    }
                }

            }
            catch (Exception e)
            {
                Log.Error("Projekt konnte nicht geladen werden: " + completeFileName, e);
                throw;
            }
        }

        private void createProjectModule(string sn, long fwVersion, M6Modules modType, int fitting, int addr, string serializeFileName = "")
        {
            ModuleKey key = ModuleManager.Instance.getExistingKey(new ModuleKey(sn, modType, fwVersion, addr)) ?? ModuleManager.CreateNewModule(sn, modType, fwVersion, addr);

            key.RackFitting = fitting;
            key.SerializeFileName = serializeFileName;

            addModuleToProject(key);
        }

        /// <summary>
        /// Projektinfos in die Datei schreiben.
        /// </summary>
        /// <param name="fileName">der Datei-Name</param>
        /// <returns>false = Fehler.</returns>
        public bool SaveProject(string fileName)
        {
            //Info's vorhanden?
            if (this.ProjectName.Length == 0) return false;
            if (this.ProjectPath.Length == 0) return false;

            //Verz nicht vorhand, neu anlegen
            if (!Directory.Exists(this.ProjectPath))
            {
                Directory.CreateDirectory(this.ProjectPath);
            }

            //checken ob es das Verz gibt
            if (!Directory.Exists(this.ProjectPath)) return false;

            ProjectFile projFile = new ProjectFile();
            projFile.SaveProjectFile(fileName, this);
            _projectChanged = false;

            return true;

        }

        /// <summary>
        /// checkt, ob Modul im Projekt noch vorhanden ist, weil vielleciht ein anderer Online-Key importiert wurde!
        /// </summary>
        /// <param name="key">das zu checkende Modul</param>
        /// <returns>true = modul ist im Project vorhanden</returns>
        public bool isKeyInProject(ModuleKey key)
        {
            return moduleDictonary.Contains(key);
        }

        /// <summary>
        /// Hinter PropertyChanged angehängte Funktion
        /// </summary>
        /// <param name="currKey">der Modul-Key</param>
        private void changeModuleKey(ModuleKey currKey)
        {

            if (!moduleDictonary.Contains(currKey)) return;

            ModuleKey newKey = currKey;

            //neue SN checken
            string sn = newKey.NewSerialNo;
            if (sn.Length == 0) return;

            newKey.SerialNo = newKey.NewSerialNo;
            newKey.NewSerialNo = "";
        }

        

        private bool refreshProjectKeyWithOnlineKey(ModuleKey key)
        {
            ModuleKey oldkey = null;

            //Modul mit selber SN SUCHEN!
            foreach (ModuleKey tmpKey in this.ModuleDictonary)
            {
                if (tmpKey.SerialNo == key.SerialNo && tmpKey.ModuleType == key.ModuleType)
                {
                    oldkey = tmpKey;
                    break;
                }
            }

            if (oldkey != null)
            {
                int rackFitting = oldkey.RackFitting;
                ModuleDictonary.Remove(oldkey);

                key.RackFitting = rackFitting;
                ModuleDictonary.Add(key);
                rackFittingArray[rackFitting] = key;
            }
            return true;
        }

        #region PropertyChanged-Event

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #region private fields
        private string _projectPath = "";
        private string _projectName = "";
        private JalsaLia.Inventory.RackType _rack = RackList.GetRack(M6Racks.M6_Rack_36PU);
        private BindingList<ModuleKey> moduleDictonary = new BindingList<ModuleKey>();
        private bool _canAddAnotherMonitor = false;
        private bool _projectChanged = false;

        // This array stores monitoring modules.
        private ModuleKey[] rackFittingArray = new ModuleKey[MAX_FITTING + 1];
        #endregion

        #region getter/ setter
        public string ProjectPath
        {
            get
            {
                return _projectPath;

            }

            set
            {
                if (value != _projectPath)
                {
                    _projectPath = value;
                    this.NotifyPropertyChanged("ProjectPath");
                }
            }


        }

        public string ProjectName
        {
            get
            {
                return _projectName;

            }

            set
            {
                if (value != _projectName)
                {
                    _projectName = value;
                    this.NotifyPropertyChanged("ProjectName");
                }
            }
        }

        [XmlIgnore]
        public bool CanAddAnotherMonitor
        {
            get
            {
                return _canAddAnotherMonitor;

            }

            set
            {
                if (value != _canAddAnotherMonitor)
                {
                    _canAddAnotherMonitor = value;
                    this.NotifyPropertyChanged("CanAddMonitor");
                    GalvaRel.Properties.Settings.Default.CanAddAnotherMonitor = _canAddAnotherMonitor;
                }
            }
        }

        public JalsaLia.Inventory.RackType Rack
        {
            get
            {
                return _rack;

            }

            set
            {
                if ((object)value != (object)_rack)
                {
                    _rack = value;
                    this.changeSubTypeOfDummyModules((byte)(_rack.Type == M6Racks.M6_Rack_36PU ? 0 : 1));
                    NotifyPropertyChanged("Rack");
                }
            }
        }

        [XmlIgnore]
        public bool ProjectChanged
        {
            get
            {
                return _projectChanged;
            }
        }

        /// <summary>
        /// Liste der Modul-Keys
        /// </summary>
        public BindingList<ModuleKey> ModuleDictonary
        {
            get { return moduleDictonary; }
        }

        #endregion

        
    }
}
