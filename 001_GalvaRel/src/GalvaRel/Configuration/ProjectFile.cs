using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.IO;
using Ionic.Zip;

using JalsaLia.Modules;

using MultiLang;
using JalsaLia;

namespace GalvaRel.Configuration
{
    /// <summary>
    /// project file handling of ams 6300 configuration software
    /// </summary>
    public class ProjectFile
    {
        private string _projectFileName = "";

        #region Getter & Setter
        /// <summary>
        /// temp project directory
        /// </summary>
        public string TempProjectDirectory { get { return tempProjectDirectory; } }

        /// <summary>
        /// filelist of the project files
        /// </summary>
        public List<string> FileList { get { return fileList; } }

        /// <summary>
        /// project file name
        /// </summary>
        public string ProjectFileName { get { return _projectFileName; } set { _projectFileName = value; } }
        #endregion

        #region private members
        private string tempProjectDirectory = "";
        private List<string> fileList = new List<string>();
        #endregion

        #region public Methods

        /// <summary>
        /// constructor
        /// </summary>
        public ProjectFile()
        {
        }

        /// <summary>
        /// destructor
        /// </summary>
        ~ProjectFile()
        {
            // The finalizer removes any temp directory left by an extraction that was never
            // cleaned up.
            deleteTempDir();
        }

        /// <summary>
        /// save project file 
        /// (save all files in project and create project file (zip))
        /// </summary>
        /// <param name="fileName">file name (with extension)</param>
        /// <param name="currProject">current project</param>
        public void SaveProjectFile(string fileName, Project currProject)
        {
            _projectFileName = fileName;
            // Order matters: files are written to the temp directory first, then zipped, then the
            // directory is removed.
            saveAllFilesInProject(fileName, currProject);
            createProjectZip(fileName);
            deleteTempDir();
        }


        /// <summary>
        /// extract project from zip file with all files into temp directory
        /// </summary>
        /// <param name="fileName">name of the project file (path+filename)</param>
        public void ExtractProjectFile(string fileName)
        {
            _projectFileName = fileName;
            extractProject(fileName);
        }

        /// <summary>
        /// extract project from zip file with all files into temp directory
        /// and get deserialized project filename
        /// </summary>
        /// <param name="fileName">name of the project file (path+filename)</param>
        /// <returns>project file (*.xml) in temp directory</returns>
        public string GetProjectFile(string fileName)
        {
            _projectFileName = fileName;
            string projFile = "";

            extractProject(fileName);

            // The last .xml entry whose name equals the archive name is taken; an empty string
            // means no project description was found.
            foreach (string s in fileList)
            {
                string s1 = Path.GetFileNameWithoutExtension(s);
                string s2 = Path.GetFileNameWithoutExtension(fileName);
                string ext = Path.GetExtension(s);

                // compare file names and check extension only project files are allowed
                if (s1 == s2 && ext == ".xml")
                {
                    projFile = s;
                }
            }

            return projFile;
        }
        #endregion

        #region private Methods

        /// <summary>
        /// create project zip file from all project files in temp directory
        /// </summary>
        /// <param name="fileName">name of the zip file</param>
        private void createProjectZip(string fileName)
        {
            _projectFileName = fileName;
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    foreach (string file_s in fileList)
                    {
                        if (File.Exists(file_s))
                        {
                            // All files are stored at the archive root, so extraction places them
                            // flat in the temp directory.
                            zip.AddFile(file_s, @"\");
                        }
                    }
                    zip.Save(fileName);
                }
            }
            catch (Exception E)
            {
                // Save errors are shown in a message box and rethrown, so the caller does not
                // take the project as saved.
                System.Windows.Forms.MessageBox.Show("Fehler beim Seichern des Projekts!\n" + E.Message);
                throw;
            }
            finally
            {
                deleteTempDir();
            }
        }

        /// <summary>
        /// save all files (modules and project file) in 
        /// currProject into temporary directory
        /// add filenames to filelist
        /// </summary>
        /// <param name="fileName">file name (with extension)</param>
        /// <param name="currProject"></param>
        private void saveAllFilesInProject(string fileName, Project currProject)
        {
            _projectFileName = fileName;
            string file_s = "";
            fileList.Clear();
            // create temp dir
            createTempDir(currProject.ProjectName);

            foreach (ModuleKey key in currProject.ModuleDictonary)
            {
                if (key.Module != null && key.ModuleType != JalsaLia.M6Modules.Dummy_Modul)
                {
                    // create unique filename with temp project path
                    int i = 1;
                    // ensure valid module file name
                    do
                    {
                        // Modules with equal names get numbered suffixes, e.g. "Amp.mcfg",
                        // "Amp(2).mcfg", "Amp(3).mcfg".
                        file_s = key.Name + (i == 1 ? "" : "(" + i + ")") + ".mcfg";
                        // Characters not allowed in Windows file names become underscores so each
                        // module name yields a valid path.
                        file_s = System.Text.RegularExpressions.Regex.Replace(file_s, @"[\\/:*?""<>|]", "_");
                        file_s = Path.Combine(tempProjectDirectory, file_s);
                        i++;
                    } while (fileList.Contains(file_s));
                    // save file name for deserialization
                    key.SerializeFileName = Path.GetFileName(file_s);
                    // change and save file name in module
                    string tmp_file_s = key.Module.ConfigFileName;
                    // The module's file name is swapped only for the save and restored afterwards,
                    // leaving its own path unchanged.
                    key.Module.ConfigFileName = file_s;
                    key.Module.SaveConfiguration();
                    fileList.Add(key.Module.ConfigFileName);
                    key.Module.ConfigFileName = tmp_file_s;
                }
            }

            // save config project list
            file_s = currProject.ProjectName + ".xml";
            file_s = System.Text.RegularExpressions.Regex.Replace(file_s, @"[\\/:*?""<>|]", "_");
            file_s = Path.Combine(tempProjectDirectory, file_s);
            currProject.SerializeProject(file_s);
            fileList.Add(file_s);
        }

        /// <summary>
        /// create temporary project directory
        /// </summary>
        /// <param name="projectName">project name</param>
        private void createTempDir(string projectName)
        {
            // Combine the base folder with your specific folder....
            tempProjectDirectory = Path.Combine(Path.GetTempPath(), projectName + Guid.NewGuid().ToString());

            // Check if folder exists and if not, create it
            if (!Directory.Exists(tempProjectDirectory))
            {
                Directory.CreateDirectory(tempProjectDirectory);
            }
        }

        /// <summary>
        /// delete temporary project directory
        /// </summary>
        private void deleteTempDir()
        {
            if (Directory.Exists(tempProjectDirectory))
            {
                Directory.Delete(tempProjectDirectory, true);
            }
        }

        /// <summary>
        /// extract files in project into
        /// temporary directory and 
        /// add all file names to filelist
        /// </summary>
        /// <param name="fileName">name of the project file (path+filename)</param>
        private void extractProject(string fileName)
        {
            createTempDir(Path.GetFileNameWithoutExtension(fileName));
            fileList.Clear();

            string baseDir = Path.GetFullPath(tempProjectDirectory);
            // The trailing separator keeps the prefix check from accepting a sibling folder such
            // as "Proj1x" for "Proj1".
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }

            using (ZipFile zip = ZipFile.Read(fileName))
            {
                foreach (ZipEntry e in zip)
                {
                    // Each entry's resolved path must stay inside the temp directory; entries such
                    // as "..\x" are rejected before extraction.
                    string targetPath = Path.GetFullPath(Path.Combine(baseDir, e.FileName.TrimStart('/', '\\')));
                    if (!targetPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidDataException("Invalid entry name in project file: " + e.FileName);
                    }
                    e.Extract(tempProjectDirectory, ExtractExistingFileAction.OverwriteSilently);
                    fileList.Add(Path.Combine(tempProjectDirectory, e.FileName));
                }
            }
        }
        #endregion

    }

}
